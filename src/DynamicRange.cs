/*
 * Debug keys set the traffic spawner's MaxDistance: W sets 180 and S sets 80.
 */
using UnityEngine;

public class DynamicRange : MonoBehaviour
{
    public TSTrafficSpawner tst;
    void Start()
    {
        tst = GetComponent<TSTrafficSpawner>();
    }
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.W))
        {
            tst.MaxDistance = 180;
        }
        if (Input.GetKeyDown(KeyCode.S))
        {
            tst.MaxDistance = 80;
        }
    }
}
