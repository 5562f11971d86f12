/*
 * Same persistent singleton pattern as the plain container. It also carries the car prefab array
 * and two inspector booleans for other code to read.
 */
using UnityEngine;

public class CarsPrefabContainerBundle : MonoBehaviour {

    public static CarsPrefabContainerBundle instance;
    public bool lockedBuild;
    public bool deleteData;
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

    void Start()
    {
    }
	
	
}
