/*
 * Spawns one showcase car prefab from Resources/CarsPrefab at this object's position and rotation.
 * On the very first start it uses AstonMartinAMRB and clears the first-start flag. Later starts
 * pick one of fourteen prefabs at random. On non-phone devices the camera anchor moves to a fixed
 * local position, except when the random pick is index 2.
 */
using UnityEngine;

public class RandomizeCars : MonoBehaviour {
	
	public Transform camPos;

    void Start () {
        if (RALVENIXGameConstants.startedFirstTime)
        {
			 if(!DeviceSize.isPhone())
			 {		 
				    camPos.localPosition = new Vector3(-8.53f,2.76f,-13.18f);
			 }
            Instantiate(Resources.Load("CarsPrefab/AstonMartinAMRB"), transform.position, transform.rotation);
            RALVENIXGameConstants.startedFirstTime = false;
        }
        else {
            // Integer Random.Range excludes 14, so the index runs from 0 to 13, and index 13
            // reaches the final else and loads ToyotaFcv.
            int randomCarIndex = Random.Range(0, 14);
            string randomCarLoad = string.Empty;

            if (randomCarIndex == 0)
            {
                randomCarLoad = "AstonMartinAMRB";
            }
            else if (randomCarIndex == 1)
            {
                randomCarLoad = "AstonMartinDP100";
            }
            else if (randomCarIndex == 2)
            {
                randomCarLoad = "BMW_i8";
            }
            else if (randomCarIndex == 3)
            {
                randomCarLoad = "Chevrolet_FNR";
            }
            else if (randomCarIndex == 4)
            {
                randomCarLoad = "Ferrari512SM";
            }
            else if (randomCarIndex == 5)
            {
                randomCarLoad = "HondaFCEV";
            }
            else if (randomCarIndex == 6)
            {
                randomCarLoad = "Infinity_gran_turismo";
            }
            else if (randomCarIndex == 7)
            {
                randomCarLoad = "Lamborghini_egoista";
            }
            else if (randomCarIndex == 8)
            {
                randomCarLoad = "MercedesBenzVisionTokyo";
            }
            else if (randomCarIndex == 9)
            {
                randomCarLoad = "Mersedes_biome";
            }
            else if (randomCarIndex == 10)
            {
                randomCarLoad = "Nissan_2020";
            }
            else if (randomCarIndex == 11)
            {
                randomCarLoad = "Renault_Alpine_Vision_Gran_Turismo";
            }
            else if (randomCarIndex == 12)
            {
                randomCarLoad = "RenaultCoupeC";
            }
            else
            {
                randomCarLoad = "ToyotaFcv";
            }
			if(!DeviceSize.isPhone())
			{
                // For index 2, BMW_i8, the camera keeps its scene-set position even on larger
                // screens.
                if (randomCarIndex != 2)
                {
                    camPos.localPosition = new Vector3(-8.53f, 2.76f, -13.18f);
                }
			}
            // The name must match a Resources path exactly, for example "CarsPrefab/HondaFCEV" for
            // index 5.
            Instantiate(Resources.Load("CarsPrefab/" + randomCarLoad), transform.position, transform.rotation);
        }


	
	}
	// Update is called once per frame
	void Update () {
	
	}
}
