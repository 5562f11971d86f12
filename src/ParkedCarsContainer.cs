/*
 * Keeps one ParkedCarsContainer alive across scene loads, destroying later copies, and exposes its
 * allCars array through instance.
 */
using UnityEngine;

public class ParkedCarsContainer : MonoBehaviour
{
    public static ParkedCarsContainer instance;
    public GameObject[] allCars;

    void Awake ()
    {
		if (instance == null)
		{
			DontDestroyOnLoad (gameObject);
			instance = this;
		}
		else if (instance != this)
		{
			Destroy (gameObject);
		}
    }
}
