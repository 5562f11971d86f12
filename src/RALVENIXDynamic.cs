/*
 * Fetches a JSON settings document from RALVENIXGameConstants.dynamicDataLink and copies its
 * values over the defaults held in RALVENIXGameConstants, PlayerPrefs and the stored coin balance.
 * Awake keeps the first instance alive across scenes and destroys later copies, and Start launches
 * the LoadDynamicData coroutine. That coroutine waits for the cache system, does nothing without
 * network, then decodes the response into Hashtables. Inside "result", the top-level fields supply
 * the interstitial timer, "extras" supplies prices, payoffs, store order and interim-screen
 * orders, and "prizes" supplies the daily reward lists. Single numbers go through TryParse, so a
 * bad value keeps the current one, while the arrays written to PlayerPrefs expect every key to be
 * present.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;


/// <summary>
/// Persistent singleton that, once per launch, downloads remote settings and copies them into
/// RALVENIXGameConstants and PlayerPrefs.
/// </summary>
public class RALVENIXDynamic : MonoBehaviour
{
	/// <summary>
	/// Holds the first instance. Awake compares against it so that only one downloader survives
	/// scene loads.
	/// </summary>
	private static RALVENIXDynamic instance;

    private void Awake()
    {
        if (instance == null)
        {
            DontDestroyOnLoad(this.gameObject);
            instance = this;
        }

        else if (instance != this)
        {
            // A later copy, for example from reloading the scene that holds this object, is
            // removed while the first instance keeps running.
            Destroy(this.gameObject);   
        }
    }

    void Start()
	{
        // Running the download as a coroutine keeps the wait on the cache and on the web request
        // from blocking frames.
        StartCoroutine(LoadDynamicData());
    }

    IEnumerator LoadDynamicData()
	{
		// Polls once per frame until Unity's cache system reports that it is ready.
		while(!Caching.ready)
		{
			yield return null;
		}

        // With no network the coroutine ends at once and the values already in
        // RALVENIXGameConstants stay in use.
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
			// The request targets the link held in RALVENIXGameConstants, so changing that
			// constant changes the source of every setting below.
			WWW req = new WWW( RALVENIXGameConstants.dynamicDataLink );
			
			// Yielding the WWW object suspends the coroutine until the request finishes, whether
			// it succeeds or fails.
			yield return req;
			
			if ( req.error == null ) 
			{
				// MiniJSON returns JSON objects as Hashtables. The cast expects the body to be a
				// JSON object, and every setting is read through its "result" member.
				Hashtable finalData = (Hashtable) MiniJSON.jsonDecode(req.text);
				Hashtable result = finalData["result"] as Hashtable;

				// Without a "result" object nothing is changed, and the current constants stay in
				// use.
				if (result != null)
				{
				// Each temp starts from the current constant, but TryParse overwrites its out
				// argument, with 0 on failure. What keeps a constant on bad input is the if around
				// each assignment, not this seeding.
				int tempInterstitialTimer = RALVENIXGameConstants.InterstitialTimer;
				int tempDoubleHealth = RALVENIXGameConstants.DoubleHealth;
				int tempPack_1       = RALVENIXGameConstants.CoinPack_1;
				int tempPack_2       = RALVENIXGameConstants.CoinPack_2;
				int tempPack_3       = RALVENIXGameConstants.CoinPack_3;
				int tempTwinCities   = RALVENIXGameConstants.CoinsTwinCities;
				int tempTwinCities2  = RALVENIXGameConstants.TwinCitiesIngameCoins;

				int temptempAstonMartinAMRB_coins = RALVENIXGameConstants.AstonMartinAMRB_coins;
				int tempAstonMartinDP100_coins = RALVENIXGameConstants.AstonMartinDP100_coins;
				int tempBMW_i8_coins = RALVENIXGameConstants.BMW_i8_coins;
				int tempChevrolet_FNR_coins = RALVENIXGameConstants.Chevrolet_FNR_coins;
				int tempFerrari512SM_coins = RALVENIXGameConstants.Ferrari512SM_coins;
				int tempHondaFCEV_coins = RALVENIXGameConstants.HondaFCEV_coins;
				int tempInfinity_gran_turismo_coins = RALVENIXGameConstants.Infinity_gran_turismo_coins;
				int tempLamborghini_egoista_coins = RALVENIXGameConstants.Lamborghini_egoista_coins;
				int tempMercedesBenzVisionTokyo_coins = RALVENIXGameConstants.MercedesBenzVisionTokyo_coins;
				int tempMersedes_biome_coins = RALVENIXGameConstants.Mersedes_biome_coins;
				int tempNissan_2020_coins = RALVENIXGameConstants.Nissan_2020_coins;
				int tempRenault_Alpine_Vision_Gran_Turismo_coins = RALVENIXGameConstants.Renault_Alpine_Vision_Gran_Turismo_coins;
				int tempRenaultCoupeC_coins = RALVENIXGameConstants.RenaultCoupeC_coins;
				int tempToyotaFcv_coins = RALVENIXGameConstants.ToyotaFcv_coins;
				int tempAstonMartinAMRB_Payoff = RALVENIXGameConstants.AstonMartinAMRB_Payoff;
				int tempAstonMartinDP100_Payoff = RALVENIXGameConstants.AstonMartinDP100_Payoff;
				int tempBMW_i8_Payoff = RALVENIXGameConstants.BMW_i8_Payoff;
				int tempChevrolet_FNR_Payoff = RALVENIXGameConstants.Chevrolet_FNR_Payoff;
				int tempFerrari512SM_Payoff = RALVENIXGameConstants.Ferrari512SM_Payoff;
				int tempHondaFCEV_Payoff = RALVENIXGameConstants.HondaFCEV_Payoff;
				int tempInfinity_gran_turismo_Payoff = RALVENIXGameConstants.Infinity_gran_turismo_Payoff;
				int tempLamborghini_egoista_Payoff = RALVENIXGameConstants.Lamborghini_egoista_Payoff;
				int tempMercedesBenzVisionTokyo_Payoff = RALVENIXGameConstants.MercedesBenzVisionTokyo_Payoff;
				int tempMersedes_biome_Payoff = RALVENIXGameConstants.Mersedes_biome_Payoff;
				int tempNissan_2020_Payoff = RALVENIXGameConstants.Nissan_2020_Payoff;
				int tempRenault_Alpine_Vision_Gran_Turismo_Payoff = RALVENIXGameConstants.Renault_Alpine_Vision_Gran_Turismo_Payoff;
				int tempRenaultCoupeC_Payoff = RALVENIXGameConstants.RenaultCoupeC_Payoff;
				int tempToyotaFcv_Payoff = RALVENIXGameConstants.ToyotaFcv_Payoff;
				int tempcolorsliderunlock_coins = RALVENIXGameConstants.colorsliderunlock_coins;
				int tempAdditionalGiveAwayCoins = RALVENIXGameConstants.AdditionalGiveAwayCoins;

				int tempRewardVideo = RALVENIXGameConstants.RewardVideo_Coins;
				int tempFreeDriveUnlock = RALVENIXGameConstants.UnlockFreeDrive_Coins;
				int tempBannerInGame = RALVENIXGameConstants.IsInGameBannerOn;

				int tempRevive1 = RALVENIXGameConstants.Revive_Coins_1;
				int tempRevive2 = RALVENIXGameConstants.Revive_Coins_2;
				int tempRevive3 = RALVENIXGameConstants.Revive_Coins_3;

				int tempFreeDriveColl = RALVENIXGameConstants.FreeDrive_Coin_Collection;
				int tempFreeDriveSpawn = RALVENIXGameConstants.FreeDrive_Coin_Spawn;
				int tempFreeDriveTime = RALVENIXGameConstants.FreeDrive_Destruct_Time;

				// The version is the only float here. It gets its own culture-aware parse below.
				float tempLatestVersion = RALVENIXGameConstants.latest_version;

				int tempGracePlays = RALVENIXGameConstants.Grace_plays;

                if ( result["interstitial_timer"] != null )
				{
					// Example: " 30 " trims to "30" and sets the timer to 30, while "abc" fails
					// and the current timer stays.
					if ( int.TryParse(result["interstitial_timer"].ToString().Trim(), out tempInterstitialTimer))
					{
						RALVENIXGameConstants.InterstitialTimer = tempInterstitialTimer;
					}
				}

				// The extras object holds most settings. When it is absent, none of them are read,
				// including the interim-screen orders.
				Hashtable extras = result["extras"] as Hashtable;
				if (extras != null)
				{
					// the order of screens    //Extras -> Store_order

					Hashtable order = extras["store_order"] as Hashtable;
					if(order != null)
					{
						int storeScreenIndex = 0;

                        for (int i = 0; i < 5; i++)
						{
							// Reads the first five names in originalStoreOrder as keys in
							// store_order and saves each value in PlayerPrefs under that same
							// name. A value that does not parse is saved as 0, since TryParse sets
							// storeScreenIndex to 0 and the result is not checked.
							int.TryParse(	order[	RALVENIXGameConstants.originalStoreOrder[i]	]	.ToString().Trim(),out storeScreenIndex );
							PlayerPrefs.SetInt( RALVENIXGameConstants.originalStoreOrder[i], storeScreenIndex);
							print(RALVENIXGameConstants.originalStoreOrder[i] + " store order =============================== " + storeScreenIndex);
						}
					}
					else
					{
						print("0 order");
					}

					if(extras["latest_version"] != null)
					{
						// The server sends a dotted version (a number or text), so it is written and
						// parsed with the invariant culture whatever decimal separator the device uses.
						if(float.TryParse(System.Convert.ToString(extras["latest_version"], CultureInfo.InvariantCulture).Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out tempLatestVersion))
						{
							RALVENIXGameConstants.latest_version = tempLatestVersion;
						}
					}

					// From here on, each key is read with ToString before parsing, so each one
					// must be present in extras. Only interstitial_timer and latest_version are
					// null-checked first.
					if ( int.TryParse(extras["DoubleHealth"].ToString().Trim(),out tempDoubleHealth))
					{
						RALVENIXGameConstants.DoubleHealth = tempDoubleHealth;
					}

					// Coin packs 1 to 3 are independent: a pack that fails to parse keeps its
					// current value while the others still update.
					if (int.TryParse(extras["coin_pack_1"].ToString().Trim(),out tempPack_1))
					{
						RALVENIXGameConstants.CoinPack_1 = tempPack_1;
						print(RALVENIXGameConstants.CoinPack_1);
					}

					if (int.TryParse(extras["coin_pack_2"].ToString().Trim(),out tempPack_2))
					{
						RALVENIXGameConstants.CoinPack_2 = tempPack_2;
					}					
						
					if (int.TryParse(extras["coin_pack_3"].ToString().Trim(),out tempPack_3))
					{
						RALVENIXGameConstants.CoinPack_3 = tempPack_3;
					}

					if (int.TryParse(extras["CoinsTwinCities"].ToString().Trim(),out tempTwinCities))
					{
						RALVENIXGameConstants.CoinsTwinCities = tempTwinCities;
					}

					if (int.TryParse(extras["twin_cities_ingame_coins"].ToString().Trim(),out tempTwinCities2))
					{
						RALVENIXGameConstants.TwinCitiesIngameCoins = tempTwinCities2;
					}


					// Car prices and payoffs follow one pattern in which the server key matches
					// the constant name. The exception is the payoff keys, which end in lowercase
					// "_payoff" while the constants end in "_Payoff".
					if (int.TryParse(extras["AstonMartinAMRB_coins"].ToString().Trim(),out temptempAstonMartinAMRB_coins))
					{
						RALVENIXGameConstants.AstonMartinAMRB_coins = temptempAstonMartinAMRB_coins;
					}

					if (int.TryParse(extras["AstonMartinDP100_coins"].ToString().Trim(),out tempAstonMartinDP100_coins))
					{
						RALVENIXGameConstants.AstonMartinDP100_coins = tempAstonMartinDP100_coins;
					}

					if (int.TryParse(extras["BMW_i8_coins"].ToString().Trim(),out tempBMW_i8_coins))
					{
						RALVENIXGameConstants.BMW_i8_coins = tempBMW_i8_coins;
					}

					if (int.TryParse(extras["Chevrolet_FNR_coins"].ToString().Trim(),out tempChevrolet_FNR_coins))
					{
						RALVENIXGameConstants.Chevrolet_FNR_coins = tempChevrolet_FNR_coins;
					}

					if (int.TryParse(extras["Ferrari512SM_coins"].ToString().Trim(),out tempFerrari512SM_coins))
					{
						RALVENIXGameConstants.Ferrari512SM_coins = tempFerrari512SM_coins;
					}

					if (int.TryParse(extras["HondaFCEV_coins"].ToString().Trim(),out tempHondaFCEV_coins))
					{
						RALVENIXGameConstants.HondaFCEV_coins = tempHondaFCEV_coins;
					}

					if (int.TryParse(extras["Infinity_gran_turismo_coins"].ToString().Trim(),out tempInfinity_gran_turismo_coins))
					{
						RALVENIXGameConstants.Infinity_gran_turismo_coins = tempInfinity_gran_turismo_coins;
					}

					if (int.TryParse(extras["Lamborghini_egoista_coins"].ToString().Trim(),out tempLamborghini_egoista_coins))
					{
						RALVENIXGameConstants.Lamborghini_egoista_coins = tempLamborghini_egoista_coins;
					}

					if (int.TryParse(extras["MercedesBenzVisionTokyo_coins"].ToString().Trim(),out tempMercedesBenzVisionTokyo_coins))
					{
						RALVENIXGameConstants.MercedesBenzVisionTokyo_coins = tempMercedesBenzVisionTokyo_coins;
					}

					if (int.TryParse(extras["Mersedes_biome_coins"].ToString().Trim(),out tempMersedes_biome_coins))
					{
						RALVENIXGameConstants.Mersedes_biome_coins = tempMersedes_biome_coins;
					}

					if (int.TryParse(extras["Nissan_2020_coins"].ToString().Trim(),out tempNissan_2020_coins))
					{
						RALVENIXGameConstants.Nissan_2020_coins = tempNissan_2020_coins;
					}

					if (int.TryParse(extras["Renault_Alpine_Vision_Gran_Turismo_coins"].ToString().Trim(),out tempRenault_Alpine_Vision_Gran_Turismo_coins))
					{
						RALVENIXGameConstants.Renault_Alpine_Vision_Gran_Turismo_coins = tempRenault_Alpine_Vision_Gran_Turismo_coins;
					}

					if (int.TryParse(extras["RenaultCoupeC_coins"].ToString().Trim(),out tempRenaultCoupeC_coins))
					{
						RALVENIXGameConstants.RenaultCoupeC_coins = tempRenaultCoupeC_coins;
					}

					if (int.TryParse(extras["ToyotaFcv_coins"].ToString().Trim(),out tempToyotaFcv_coins))
					{
						RALVENIXGameConstants.ToyotaFcv_coins = tempToyotaFcv_coins;
					}

					if (int.TryParse(extras["AstonMartinAMRB_payoff"].ToString().Trim(),out tempAstonMartinAMRB_Payoff))
					{
						RALVENIXGameConstants.AstonMartinAMRB_Payoff = tempAstonMartinAMRB_Payoff;
					}

					if (int.TryParse(extras["AstonMartinDP100_payoff"].ToString().Trim(),out tempAstonMartinDP100_Payoff))
					{
						RALVENIXGameConstants.AstonMartinDP100_Payoff = tempAstonMartinDP100_Payoff;
					}

					if (int.TryParse(extras["BMW_i8_payoff"].ToString().Trim(),out tempBMW_i8_Payoff))
					{
						RALVENIXGameConstants.BMW_i8_Payoff = tempBMW_i8_Payoff;
					}

					if (int.TryParse(extras["Chevrolet_FNR_payoff"].ToString().Trim(),out tempChevrolet_FNR_Payoff))
					{
						RALVENIXGameConstants.Chevrolet_FNR_Payoff = tempChevrolet_FNR_Payoff;
					}

					if (int.TryParse(extras["Ferrari512SM_payoff"].ToString().Trim(),out tempFerrari512SM_Payoff))
					{
						RALVENIXGameConstants.Ferrari512SM_Payoff = tempFerrari512SM_Payoff;
					}

					if (int.TryParse(extras["HondaFCEV_payoff"].ToString().Trim(),out tempHondaFCEV_Payoff))
					{
						RALVENIXGameConstants.HondaFCEV_Payoff = tempHondaFCEV_Payoff;
					}

					if (int.TryParse(extras["Infinity_gran_turismo_payoff"].ToString().Trim(),out tempInfinity_gran_turismo_Payoff))
					{
						RALVENIXGameConstants.Infinity_gran_turismo_Payoff = tempInfinity_gran_turismo_Payoff;
					}

					if (int.TryParse(extras["Lamborghini_egoista_payoff"].ToString().Trim(),out tempLamborghini_egoista_Payoff))
					{
						RALVENIXGameConstants.Lamborghini_egoista_Payoff = tempLamborghini_egoista_Payoff;
					}

					if (int.TryParse(extras["MercedesBenzVisionTokyo_payoff"].ToString().Trim(),out tempMercedesBenzVisionTokyo_Payoff))
					{
						RALVENIXGameConstants.MercedesBenzVisionTokyo_Payoff = tempMercedesBenzVisionTokyo_Payoff;
					}

					if (int.TryParse(extras["Mersedes_biome_payoff"].ToString().Trim(),out tempMersedes_biome_Payoff))
					{
						RALVENIXGameConstants.Mersedes_biome_Payoff = tempMersedes_biome_Payoff;
					}

					if (int.TryParse(extras["Nissan_2020_payoff"].ToString().Trim(),out tempNissan_2020_Payoff))
					{
						RALVENIXGameConstants.Nissan_2020_Payoff = tempNissan_2020_Payoff;
					}

					if (int.TryParse(extras["Renault_Alpine_Vision_Gran_Turismo_payoff"].ToString().Trim(),out tempRenault_Alpine_Vision_Gran_Turismo_Payoff))
					{
						RALVENIXGameConstants.Renault_Alpine_Vision_Gran_Turismo_Payoff = tempRenault_Alpine_Vision_Gran_Turismo_Payoff;
					}

					if (int.TryParse(extras["RenaultCoupeC_payoff"].ToString().Trim(),out tempRenaultCoupeC_Payoff))
					{
						RALVENIXGameConstants.RenaultCoupeC_Payoff = tempRenaultCoupeC_Payoff;
					}

					if (int.TryParse(extras["ToyotaFcv_payoff"].ToString().Trim(),out tempToyotaFcv_Payoff))
					{
						RALVENIXGameConstants.ToyotaFcv_Payoff = tempToyotaFcv_Payoff;
					}

					if (int.TryParse(extras["colorsliderunlock_coins"].ToString().Trim(),out tempcolorsliderunlock_coins))
					{
						RALVENIXGameConstants.colorsliderunlock_coins = tempcolorsliderunlock_coins;
					}

					// DefaultCoins_balance only ever raises AdditionalGiveAwayCoins. Example: with
					// a current value of 100, a server value of 150 sets it to 150, while a server
					// value of 80 leaves 100 and grants nothing.
					if (int.TryParse(extras["DefaultCoins_balance"].ToString().Trim(),out tempAdditionalGiveAwayCoins))
					{
						if (RALVENIXGameConstants.AdditionalGiveAwayCoins < tempAdditionalGiveAwayCoins)
						{
							RALVENIXGameConstants.AdditionalGiveAwayCoins = tempAdditionalGiveAwayCoins;

							// The giveaway is added to the stored coin balance only when that
							// balance is 0 or less. Example: a balance of 0 with a giveaway of 150
							// becomes 150, while a balance of 20 stays 20.
							if (Prime31.P31Prefs.getInt(RALVENIXGameConstants.KEY_COINBALANCE, 0) <= 0)
							{
								Prime31.P31Prefs.setInt(RALVENIXGameConstants.KEY_COINBALANCE, Prime31.P31Prefs.getInt(RALVENIXGameConstants.KEY_COINBALANCE, 0) + RALVENIXGameConstants.AdditionalGiveAwayCoins);
								// Writes the stored preferences to disk straight away, rather than
								// waiting for a later save.
								PlayerPrefs.Save();
							}
						}
					}

					// Reward video coins, the in-game banner value and the three revive prices
					// each replace their constant only when their own value parses.
					if (int.TryParse(extras["RewardVideo_coins"].ToString().Trim(),out tempRewardVideo))
					{
						RALVENIXGameConstants.RewardVideo_Coins = tempRewardVideo;
					}

					if (int.TryParse(extras["InGameBanner"].ToString().Trim(),out tempBannerInGame))
					{
						RALVENIXGameConstants.IsInGameBannerOn = tempBannerInGame;
					}

					if (int.TryParse(extras["revive_coins_1"].ToString().Trim(),out tempRevive1))
					{
						RALVENIXGameConstants.Revive_Coins_1 = tempRevive1;
					}

					if (int.TryParse(extras["revive_coins_2"].ToString().Trim(),out tempRevive2))
					{
						RALVENIXGameConstants.Revive_Coins_2 = tempRevive2;
					}

					if (int.TryParse(extras["revive_coins_3"].ToString().Trim(),out tempRevive3))
					{
						RALVENIXGameConstants.Revive_Coins_3 = tempRevive3;
					}

					// The free-drive settings are read in the order collection, destruct time,
					// spawn. Each one is independent of the others.
					if (int.TryParse(extras["freedrive_coin_collection"].ToString().Trim(),out tempFreeDriveColl))
					{
						RALVENIXGameConstants.FreeDrive_Coin_Collection = tempFreeDriveColl;
					}

					if (int.TryParse(extras["freedrive_destruct_time"].ToString().Trim(),out tempFreeDriveTime))
					{
						RALVENIXGameConstants.FreeDrive_Destruct_Time = tempFreeDriveTime;
					}

					if (int.TryParse(extras["free_drive_coin_spawn"].ToString().Trim(),out tempFreeDriveSpawn))
					{
						RALVENIXGameConstants.FreeDrive_Coin_Spawn = tempFreeDriveSpawn;
					}


					#region City Driving Dynamic Level Data URL

					// The URL is stored as the server sends it, with no trimming or parsing.
					string cityDrivingDynamicLevelDataURL = extras["city_driving_dynamic_level_data_URL"].ToString();

					if(cityDrivingDynamicLevelDataURL!=null)
					{
						Debug.Log( "CityDrivingDynamicLevelDataURL **********************" + cityDrivingDynamicLevelDataURL);
						RALVENIXGameConstants.CityDrivingDynamicLevelDataURL=cityDrivingDynamicLevelDataURL;

						Debug.Log( "CityDrivingDynamicLevelDataURL **********************" + RALVENIXGameConstants.CityDrivingDynamicLevelDataURL);
					}

					#endregion


					#region Grace Period

					// A grace_plays value that parses replaces the current count, while
					// grace_message is copied as text without any check on its content.
					bool isGracePeriod  = int.TryParse(extras["grace_plays"].ToString().Trim(),out tempGracePlays);

					if(isGracePeriod)
					{
						RALVENIXGameConstants.Grace_plays =  tempGracePlays;
					}
					
					string gracePopUp = extras["grace_message"].ToString();

					if(gracePopUp!=null)
					{
						RALVENIXGameConstants.Grace_plays_message = gracePopUp;
					}

					#endregion



				#region Intersceen Screen Interupsell

				// This region is part of the extras section and runs only when extras is present.
				int tempinterScreenCarPrice = RALVENIXGameConstants.InterimScreenCarPriceRange;
				// The car price range is seeded from the current value and replaced only when the
				// server value parses.
				if(int.TryParse(extras["interimscreencarpricerange"].ToString().Trim(), out tempinterScreenCarPrice))
				{
					RALVENIXGameConstants.InterimScreenCarPriceRange =  tempinterScreenCarPrice;
				}
				
				Hashtable comboHashOrder =  extras["intermscreencomboupsellorder"] as Hashtable;

				// The array length comes from the local default array, not from the server. The
				// server must therefore send at least that many entries.
				int[] comboArr = new int[RALVENIXGameConstants.intermScreenComboUpsellOrder.Length]; 

				for(int i=0;i<RALVENIXGameConstants.intermScreenComboUpsellOrder.Length;i++)
				{
					// Keys run from iap0 up to length - 1. int.Parse has no fallback, so each
					// value must be present and numeric for the array to be saved.
					int iapOrder = int.Parse(comboHashOrder["iap"+i].ToString());  
					comboArr[i] = iapOrder;
				}
				
				// Saves the whole combo order as one int array under
				// GetintermScreenComboUpsellOrder, replacing any earlier array.
				PlayerPrefsX.SetIntArray("GetintermScreenComboUpsellOrder",comboArr);

				
				Hashtable hashOrder = extras["intermscreengaragecarorder"] as Hashtable;
				
				int[] carsArr = new int[RALVENIXGameConstants.intermScreenGarageCarOrder.Length]; 
				
				// One key a garage car: car0, car1 and so on up to the garage order length - 1.
				for(int j=0;j<RALVENIXGameConstants.intermScreenGarageCarOrder.Length;j++)
				{
					// As with the combo order, each carN value goes through int.Parse, so it must
					// be present and numeric.
					int carOrder = int.Parse(hashOrder["car"+j].ToString());  
					carsArr[j] = carOrder;
				}
				
				// Saved as one int array under GetintermScreenGarageCarOrder, replacing the
				// previous one.
				PlayerPrefsX.SetIntArray("GetintermScreenGarageCarOrder",carsArr);

				#endregion
				}
				}




				// Prizes are read from result independently of extras, so daily rewards update
				// even when extras is missing.
				Hashtable prizes = result["prizes"] as Hashtable;
				if (prizes != null)
				{
                    #region Daily Reward
                    Hashtable dailyRewards = prizes["dailyrewards"] as Hashtable;	
                    // The length comes from the local defaults, so the server must send at least
                    // that many days.
                    string[] rewardsArr = new string[RALVENIXGameConstants.dailyRewards.Length];
                    
                    for(int i = 0; i < RALVENIXGameConstants.dailyRewards.Length; i++)
                    {
                        // The dailyrewards keys are 1-based. For a 7-entry default array, the loop
                        // reads day1 to day7 into indexes 0 to 6.
                        string reward = dailyRewards["day" + (i+1)].ToString();

                        if(reward != null)
                        {
                            rewardsArr[i] = reward;
                        }  
                    }

                    // The string array is saved whole under DailyRewards. The alternate list below
                    // follows the same scheme under DailyRewardsAlternate.
                    PlayerPrefsX.SetStringArray("DailyRewards", rewardsArr);

                    Hashtable dailyRewards_Alternate = prizes["dailyrewards_alternate"] as Hashtable;   
                   
                    // Sized from the alternate default array, which is separate from the main list
                    // and sets its own length.
                    string[] altRewardsArr = new string[RALVENIXGameConstants.dailyRewards_alternate.Length];

                    for (int i = 0; i < RALVENIXGameConstants.dailyRewards_alternate.Length; i++)
                    {
                        string reward = dailyRewards_Alternate["day" + (i + 1)].ToString();

                        if (reward != null)
                        {
                            altRewardsArr[i] = reward;
                        }
                    }
                   
                    PlayerPrefsX.SetStringArray("DailyRewardsAlternate", altRewardsArr);
                    #endregion
				}
			}
			else
			{
				// On a request error only the message is logged and the values already in
				// RALVENIXGameConstants stay in use.
				Debug.Log( req.error );
			}
		}
	}
}
