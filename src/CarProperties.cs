/*
 * Fills in each configured car's prices and unlock state when the scene starts. Awake registers a
 * shared static instance and can unlock every car through a global flag. Start copies coin,
 * payoff, blueprint and IAP values from RALVENIXGameConstants by matching each car's name, then
 * restores unlocks saved in P31Prefs under "CarIsUnlock_" plus the car name. It then reads the
 * Google Play purchase records in IAP.androidPurchasedItems to set the ad-removal and combo flags
 * and to store car unlocks. The loops in Start depend on their order: a purchase written to prefs
 * only reaches the car flags through the re-read loop that comes after it.
 */
using System.Collections.Generic;
using UnityEngine;
using Prime31;
using UnityEngine.UI;

public class CarProperties : MonoBehaviour 
{
    /// <summary>
    /// Car entries as serialized on this component. Each entry's _CarName is the key for both the
    /// constant lookup in Start and the "CarIsUnlock_" pref key, so renaming a car changes both.
    /// </summary>
    public _CarProperties[] Cars;
    /// <summary>
    /// Only the first instance to run Awake is stored here, and later instances never replace it.
    /// Start's pref-restore loop reads _instance.Cars rather than this.Cars, so on a second
    /// instance that loop works on the first instance's cars.
    /// </summary>
    public static CarProperties _instance;


    static Dictionary<string, int> ha;



    /// <summary>
    /// Awake runs before any Start in the scene, so the shared instance is set before other scripts
    /// use it in their own Start.
    /// </summary>
    void Awake()
    {
        if (_instance == null) {
			_instance = this;
		}
        // When this flag is set, every car is marked unlocked and all three unlock methods are
        // cleared, so no purchase path is offered. The unlock is not written to prefs, so it lasts
        // only while the flag stays set.
        if (RALVENIXGameConstants.UnlockEveryCar)
        {
            for (int index = 0; index < Cars.Length; index++)
            {
                Cars[index]._IsCarUnlocked = true;

                Cars[index]._UnlockByCoin = false;
                Cars[index]._UnlockByIAP = false;
                Cars[index]._UnlockByBluePrints = false;
            }
        }
    }


	/// <summary>
	/// The steps run in a fixed order: price values, saved unlocks, ad and combo purchases, car
	/// purchases written to prefs, a second read of the prefs, and finally the combo unlock. Moving
	/// a step can leave a purchase unapplied until the next launch.
	/// </summary>
	void Start () 
    {
		for (int index = 0; index < Cars.Length; index++) 
		{
            // The match is exact and case-sensitive. For example, a car named "BMW_i8" becomes
            // "BMW_i8_coins" and takes the BMW_i8 constants. A name with no matching case keeps
            // the values set on the component.
            switch (Cars[index]._CarName + "_coins")
            {
                case "AstonMartinAMRB_coins":
                    Cars[index].CoinValue = RALVENIXGameConstants.AstonMartinAMRB_coins;
                    Cars[index].CarPayOff = RALVENIXGameConstants.AstonMartinAMRB_Payoff;
                    Cars[index].CarBluePrints = RALVENIXGameConstants.AstonMartinAMRB_bluePrints;
                    Cars[index].carPrice = RALVENIXGameConstants.AstonMartinAMRB_IAP;
                    break;
                case "AstonMartinDP100_coins":
                    Cars[index].CoinValue = RALVENIXGameConstants.AstonMartinDP100_coins;
                    Cars[index].CarPayOff = RALVENIXGameConstants.AstonMartinDP100_Payoff;
                    Cars[index].CarBluePrints = RALVENIXGameConstants.AstonMartinDP100_bluePrints;
                    Cars[index].carPrice = RALVENIXGameConstants.AstonMartinDP100_IAP;
                    break;
                case "BMW_i8_coins":
                    Cars[index].CoinValue = RALVENIXGameConstants.BMW_i8_coins;
                    Cars[index].CarPayOff = RALVENIXGameConstants.BMW_i8_Payoff;
                    Cars[index].CarBluePrints = RALVENIXGameConstants.BMW_i8_bluePrints;
                    Cars[index].carPrice = RALVENIXGameConstants.BMW_i8_IAP;
                    break;
                case "Chevrolet_FNR_coins":
                    Cars[index].CoinValue = RALVENIXGameConstants.Chevrolet_FNR_coins;
                    Cars[index].CarPayOff = RALVENIXGameConstants.Chevrolet_FNR_Payoff;
                    Cars[index].CarBluePrints = RALVENIXGameConstants.Chevrolet_FNR_bluePrints;
                    Cars[index].carPrice = RALVENIXGameConstants.Chevrolet_FNR_IAP;
                    break;
                case "Ferrari512SM_coins":
                    Cars[index].CoinValue = RALVENIXGameConstants.Ferrari512SM_coins;
                    Cars[index].CarPayOff = RALVENIXGameConstants.Ferrari512SM_Payoff;
                    Cars[index].CarBluePrints = RALVENIXGameConstants.Ferrari512SM_bluePrints;
                    Cars[index].carPrice = RALVENIXGameConstants.Ferrari512SM_IAP;
                    break;
                case "HondaFCEV_coins":
                    Cars[index].CoinValue = RALVENIXGameConstants.HondaFCEV_coins;
                    Cars[index].CarPayOff = RALVENIXGameConstants.HondaFCEV_Payoff;
                    Cars[index].CarBluePrints = RALVENIXGameConstants.HondaFCEV_bluePrints;
                    Cars[index].carPrice = RALVENIXGameConstants.HondaFCEV_IAP;
                    break;
                case "Infinity_gran_turismo_coins":
                    Cars[index].CoinValue = RALVENIXGameConstants.Infinity_gran_turismo_coins;
                    Cars[index].CarPayOff = RALVENIXGameConstants.Infinity_gran_turismo_Payoff;
                    Cars[index].CarBluePrints = RALVENIXGameConstants.Infinity_gran_turismo_bluePrints;
                    Cars[index].carPrice = RALVENIXGameConstants.Infinity_gran_turismo_IAP;
                    break;
                case "Lamborghini_egoista_coins":
                    Cars[index].CoinValue = RALVENIXGameConstants.Lamborghini_egoista_coins;
                    Cars[index].CarPayOff = RALVENIXGameConstants.Lamborghini_egoista_Payoff;
                    Cars[index].CarBluePrints = RALVENIXGameConstants.Lamborghini_egoista_bluePrints;
                    Cars[index].carPrice = RALVENIXGameConstants.Lamborghini_egoista_IAP;
                    break;
                case "MercedesBenzVisionTokyo_coins":
                    Cars[index].CoinValue = RALVENIXGameConstants.MercedesBenzVisionTokyo_coins;
                    Cars[index].CarPayOff = RALVENIXGameConstants.MercedesBenzVisionTokyo_Payoff;
                    Cars[index].CarBluePrints = RALVENIXGameConstants.MercedesBenzVisionTokyo_bluePrints;
                    Cars[index].carPrice = RALVENIXGameConstants.MercedesBenzVisionTokyo_IAP;
                    break;
                case "Mersedes_biome_coins":
                    Cars[index].CoinValue = RALVENIXGameConstants.Mersedes_biome_coins;
                    Cars[index].CarPayOff = RALVENIXGameConstants.Mersedes_biome_Payoff;
                    Cars[index].CarBluePrints = RALVENIXGameConstants.Mersedes_biome_bluePrints;
                    Cars[index].carPrice = RALVENIXGameConstants.Mersedes_biome_IAP;
                    break;
                case "Nissan_2020_coins":
                    Cars[index].CoinValue = RALVENIXGameConstants.Nissan_2020_coins;
                    Cars[index].CarPayOff = RALVENIXGameConstants.Nissan_2020_Payoff;
                    Cars[index].CarBluePrints = RALVENIXGameConstants.Nissan_2020_bluePrints;
                    Cars[index].carPrice = RALVENIXGameConstants.Nissan_2020_IAP;
                    break;
                case "Renault_Alpine_Vision_Gran_Turismo_coins":
                    Cars[index].CoinValue = RALVENIXGameConstants.Renault_Alpine_Vision_Gran_Turismo_coins;
                    Cars[index].CarPayOff = RALVENIXGameConstants.Renault_Alpine_Vision_Gran_Turismo_Payoff;
                    Cars[index].CarBluePrints = RALVENIXGameConstants.Renault_Alpine_Vision_Gran_Turismo_bluePrints;
                    Cars[index].carPrice = RALVENIXGameConstants.Renault_Alpine_Vision_Gran_Turismo_IAP;
                    break;
                case "RenaultCoupeC_coins":
                    Cars[index].CoinValue = RALVENIXGameConstants.RenaultCoupeC_coins;
                    Cars[index].CarPayOff = RALVENIXGameConstants.RenaultCoupeC_Payoff;
                    Cars[index].CarBluePrints = RALVENIXGameConstants.RenaultCoupeC_bluePrints;
                    Cars[index].carPrice = RALVENIXGameConstants.RenaultCoupeC_IAP;
                    break;
                case "ToyotaFcv_coins":
                    Cars[index].CoinValue = RALVENIXGameConstants.ToyotaFcv_coins;
                    Cars[index].CarPayOff = RALVENIXGameConstants.ToyotaFcv_Payoff;
                    Cars[index].CarBluePrints = RALVENIXGameConstants.ToyotaFcv_bluePrints;
                    break;
            }
       }

        // Restores unlocks that earlier sessions saved as true. A car with a saved unlock loses
        // its coin, IAP and blueprint unlock options, in the same way Awake clears them.
        for (int index = 0; index < _instance.Cars.Length; index++) 
		{
			if (P31Prefs.getBool("CarIsUnlock_" + _instance.Cars[index]._CarName)) 
			{
				P31Prefs.setBool ("CarIsUnlock_" + _instance.Cars[index]._CarName, true);
				_instance.Cars [index]._IsCarUnlocked = true;
                
                _instance.Cars[index]._UnlockByCoin = false;
                _instance.Cars[index]._UnlockByIAP = false;
                _instance.Cars[index]._UnlockByBluePrints = false;
			}
		}


        // First pass over the store records handles ad removal. Only records in the Purchased
        // state count, so pending or refunded entries are ignored. Both the no-ads product and the
        // combo pack set NoAdsPurchased.
        for (int index = 0; index < IAP.androidPurchasedItems.Count; index++)
        {
            Debug.Log("The purchased item are as follows.... " + IAP.androidPurchasedItems[index].productId);

            if (IAP.androidPurchasedItems[index].purchaseState == GooglePurchase.GooglePurchaseState.Purchased)
            {
                Debug.Log("The purchase state are as follows.... " + IAP.androidPurchasedItems[index].purchaseState);

                if (IAP.androidPurchasedItems[index].productId == RALVENIXGameConstants.IAP_NoAds)
                {
                    RALVENIXGameConstants.NoAdsPurchased = true;

                    // Banner IDs come in phone and tablet forms, picked by DeviceSize.isPhone().
                    // Both the banner and the exit ad are destroyed.
                    MoPub.destroyBanner(DeviceSize.isPhone() ? RALVENIXGameConstants.mopubBannerPhoneID : RALVENIXGameConstants.mopubBannerTabID);
                    MoPub.destroyBanner(DeviceSize.isPhone() ? RALVENIXGameConstants.mopubExitAdPhoneID : RALVENIXGameConstants.mopubExitAdTabID);
                }

                if (IAP.androidPurchasedItems[index].productId == RALVENIXGameConstants.IAP_Combo_MegaPack)
                {
                    Debug.Log("The purchased productId.... " + IAP.androidPurchasedItems[index].productId);
                    
                    // The combo loop at the end of Start reads ComboPurchased, so this pass has to
                    // run before that loop.
                    RALVENIXGameConstants.ComboPurchased = true;
                    RALVENIXGameConstants.NoAdsPurchased = true;
                        
                    MoPub.destroyBanner(DeviceSize.isPhone() ? RALVENIXGameConstants.mopubBannerPhoneID : RALVENIXGameConstants.mopubBannerTabID);
                    MoPub.destroyBanner(DeviceSize.isPhone() ? RALVENIXGameConstants.mopubExitAdPhoneID : RALVENIXGameConstants.mopubExitAdTabID);
                }
            }
        }

        // Second pass maps each car product ID to that car's pref key and calls PlayerPrefs.Save()
        // after every write. Each key string has to equal "CarIsUnlock_" plus a car's _CarName, or
        // the next loop never applies it. For example, IAP_Nissan_2020 writes
        // "CarIsUnlock_Nissan_2020", which matches a car named "Nissan_2020".
        for (int index = 0; index < IAP.androidPurchasedItems.Count; index++)
        {
            print("The purchased item are as follows.... " + IAP.androidPurchasedItems[index].productId);

            if (IAP.androidPurchasedItems[index].purchaseState == GooglePurchase.GooglePurchaseState.Purchased)
            {
                if (IAP.androidPurchasedItems[index].productId == RALVENIXGameConstants.IAP_Nissan_2020)
                {
                    P31Prefs.setBool("CarIsUnlock_Nissan_2020", true);
                    PlayerPrefs.Save();
                }

                if (IAP.androidPurchasedItems[index].productId == RALVENIXGameConstants.IAP_Infinity_Turismo)
                {
                    P31Prefs.setBool("CarIsUnlock_Infinity_gran_turismo", true);
					PlayerPrefs.Save();
                }

                if (IAP.androidPurchasedItems[index].productId == RALVENIXGameConstants.IAP_Chevrolet)
                {
                    P31Prefs.setBool("CarIsUnlock_Chevrolet_FNR", true);
					PlayerPrefs.Save();
                }

                if (IAP.androidPurchasedItems[index].productId == RALVENIXGameConstants.IAP_Vision_Tokyo)
                {
                    P31Prefs.setBool("CarIsUnlock_MercedesBenzVisionTokyo", true);
					PlayerPrefs.Save();

                }

                if (IAP.androidPurchasedItems[index].productId == RALVENIXGameConstants.IAP_Mersedes_Ben)
                {
                    P31Prefs.setBool("CarIsUnlock_Mersedes_biome", true);
					PlayerPrefs.Save();

                }

                if (IAP.androidPurchasedItems[index].productId == RALVENIXGameConstants.IAP_Egoista_Lamborghini)
                {
                    P31Prefs.setBool("CarIsUnlock_Lamborghini_egoista", true);
					PlayerPrefs.Save();

                }

                if (IAP.androidPurchasedItems[index].productId == RALVENIXGameConstants.IAP_AstonMartinAMRB)
                {
                    P31Prefs.setBool("CarIsUnlock_AstonMartinAMRB", true);
					PlayerPrefs.Save();

                }

                if (IAP.androidPurchasedItems[index].productId == RALVENIXGameConstants.IAP_Aston_Martin_DP100)
                {
                    P31Prefs.setBool("CarIsUnlock_AstonMartinDP100", true);
					PlayerPrefs.Save();

                }

                if (IAP.androidPurchasedItems[index].productId == RALVENIXGameConstants.IAP_BMWi8)
                {
                    P31Prefs.setBool("CarIsUnlock_BMW_i8", true);
					PlayerPrefs.Save();

                }

                if (IAP.androidPurchasedItems[index].productId == RALVENIXGameConstants.IAP_Ferrari512SM)
                {
                    P31Prefs.setBool("CarIsUnlock_Ferrari512SM", true);
					PlayerPrefs.Save();

                }

                if (IAP.androidPurchasedItems[index].productId == RALVENIXGameConstants.IAP_HondaFCEV)
                {
                    P31Prefs.setBool("CarIsUnlock_HondaFCEV", true);
					PlayerPrefs.Save();

                }

                if (IAP.androidPurchasedItems[index].productId == RALVENIXGameConstants.IAP_Renault_Coupe_C)
                {
                    P31Prefs.setBool("CarIsUnlock_RenaultCoupeC", true);
					PlayerPrefs.Save();

                }

                if (IAP.androidPurchasedItems[index].productId == RALVENIXGameConstants.IAP_Renault_Gran_Turismo)
                {
                    P31Prefs.setBool("CarIsUnlock_Renault_Alpine_Vision_Gran_Turismo", true);
					PlayerPrefs.Save();

                }



            }
        }


        // Reads the prefs again because the purchase pass above may have added keys after the
        // restore loop had already run. hasKey is checked before getBool, so a car with no stored
        // key stays as configured.
        for(int i=0;i < Cars.Length;i++)
		{
			if(P31Prefs.hasKey("CarIsUnlock_" + Cars[i]._CarName) && P31Prefs.getBool("CarIsUnlock_" + Cars[i]._CarName))
			{
				Cars[i]._IsCarUnlocked = true;

                Cars[i]._UnlockByCoin = false;
                Cars[i]._UnlockByIAP = false;
                Cars[i]._UnlockByBluePrints = false;
            }
		}

        // The combo pack stores an unlock in prefs for every car and marks each one unlocked with
        // its purchase options cleared. The city unlock flags, popup flags and password count are
        // set inside the loop, so they are assigned once per car with the same values each time.
        // If Cars is empty, they are not set at all.
        if (RALVENIXGameConstants.ComboPurchased == true)
        {
            for (int index = 0; index < Cars.Length; index++)
            {
                P31Prefs.setBool("CarIsUnlock_" + this.Cars[index]._CarName, true);
                PlayerPrefs.Save();

                RALVENIXGameConstants.TwinCitiesUnlocked = true;
                RALVENIXGameConstants.IntoTheFutureUnlocked = true;

                RALVENIXGameConstants.TwinCitiesPopupShown = true;
                RALVENIXGameConstants.IntoTheFuturePopupShown = true;

                RALVENIXGameConstants.CollectedPasswordCount = 30;

                this.Cars[index]._IsCarUnlocked = true;

                this.Cars[index]._UnlockByCoin = false;
                this.Cars[index]._UnlockByIAP = false;
                this.Cars[index]._UnlockByBluePrints = false;
            }
        }

	}
}
