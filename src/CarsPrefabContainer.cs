/*
 * Keeps one instance across scene loads: the first instance to run Awake becomes the instance, and
 * any later copy destroys its own GameObject.
 */
using UnityEngine;

public class CarsPrefabContainer : MonoBehaviour {

    public static CarsPrefabContainer instance;
    public GameObject[] allCars;
   void Awake()
    {
        if (instance == null)
        {
            DontDestroyOnLoad(gameObject);
            instance = this;
        }
        else if (instance != this)
        {
            Destroy(gameObject);
        }
    }


}
