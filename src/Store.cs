/*
 * Drives the in-game shop screen: on start it shows a banner ad, fills price and coin labels from
 * shared game constants, shows already-bought no-ads and combo items as disabled buttons, and
 * restores the saved slot layout of five offer panels. Each buy button first checks network
 * reachability and logs an analytics event, then hands off to the store plugin. The plugin's
 * callback runs later and credits coins or unlocks content, then refreshes labels. The shared
 * isStoreLoaded flag, raised in OnEnable and lowered in OnDisable, lets BackButton choose between
 * unloading this screen as an additive overlay and loading the level-select scene. Update keeps
 * the coin total and notification blips in step with shared flags every frame.
 */
using System;
using Prime31;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Store : MonoBehaviour
{
    /// <summary>
    /// Holds the first Store that gets enabled; a later instance leaves it pointing at the earlier
    /// one.
    /// </summary>
    public static Store _store;
    /// <summary>
    /// The plain labels show coin amounts as numbers, while the Localized ones and the combo and
    /// no-ads labels show store price strings or Purchased; all are filled once in Start.
    /// </summary>
    public Text rewardedCoinPack, coinPack_1, coinPack_2, coinPack_3, LocalizedCoinPack1, LocalizedCoinPack2, LocalizedCoinPack3, localizedCombo, localizedNoAds;
    public GameObject CarUnlockBlip;
    public Text TotalCoins;
    public Image CarOnGarageBtn;
    public Button ComboButton, noAdsButton;
    public GameObject freeCoinAddedPanel, dailyRewardBlip, dailyRewardButton;
    /// <summary>
    /// The five offer panels whose positions Start restores from saved slot indices into
    /// originalPositions.
    /// </summary>
    public RectTransform budget, mustHave, hotDeal, essential, bargain;

    /// <summary>
    /// Runs each time the component is enabled, so isStoreLoaded is true whenever the store screen
    /// is live.
    /// </summary>
    void OnEnable()
    {
        if (_store == null)
        {
            _store = this;
        }
        RALVENIXGameConstants.isStoreLoaded = true;
    }

    /// <summary>
    /// Lowered on disable or unload so code reading the shared flag sees the store as closed.
    /// </summary>
    void OnDisable()
    {
        RALVENIXGameConstants.isStoreLoaded = false;
    }

    void Start()
    {
        // Picks the phone or tablet banner unit; the same split recurs wherever banners are shown
        // or destroyed in this class.
        if (DeviceSize.isPhone())
        {
            MoPub.showBanner(RALVENIXGameConstants.mopubBannerPhoneID, false);
        }
        else
        {
            MoPub.showBanner(RALVENIXGameConstants.mopubBannerTabID, false);
        }
        // Range with int arguments excludes the upper bound, so this loads a Resources texture
        // named "1" through "5" as the garage button image.
        CarOnGarageBtn.sprite = GetSpriteFromResources((UnityEngine.Random.Range(1, 6)).ToString());
        // Set here for the first frame; Update rewrites it every frame afterwards.
        TotalCoins.text = ScoreManager.GetCoinBalance().ToString();
        rewardedCoinPack.text = RALVENIXGameConstants.RewardVideo_Coins.ToString();
        coinPack_1.text = RALVENIXGameConstants.CoinPack_1.ToString();
        coinPack_2.text = RALVENIXGameConstants.CoinPack_2.ToString();
        coinPack_3.text = RALVENIXGameConstants.CoinPack_3.ToString();
        LocalizedCoinPack1.text = RALVENIXGameConstants.CoinPack1_IAP;
        LocalizedCoinPack2.text = RALVENIXGameConstants.CoinPack2_IAP;
        LocalizedCoinPack3.text = RALVENIXGameConstants.CoinPack3_IAP;
        // Purchased state comes from shared constants, so a previously bought item shows as
        // disabled and labelled Purchased every time the store opens.
        if (RALVENIXGameConstants.NoAdsPurchased)
        {
            noAdsButton.interactable = false;
            localizedNoAds.text = "Purchased";
        }
        else
        {
            noAdsButton.interactable = true;
            localizedNoAds.text = RALVENIXGameConstants.NoAds_IAP;
        }
        if (RALVENIXGameConstants.ComboPurchased)
        {
            localizedCombo.text = "Purchased";
            ComboButton.interactable = false;
        }
        else
        {
            localizedCombo.text = RALVENIXGameConstants.Combo_IAP;
            ComboButton.interactable = true;
        }

        // Either condition hides the daily reward button; nothing in this class shows it again.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            dailyRewardButton.SetActive(false);
        }
        if (RALVENIXGameConstants.DailyRewardsCollectedAll)
        {
            dailyRewardButton.SetActive(false);
        }
        // Five slots 170 units apart on one row at y 45; saved preferences hold an index into this
        // array for each panel.
        originalPositions = new Vector2[5]{
            new Vector2(-340f,45),
            new Vector2(-170f,45),
            new Vector2(0f,45),
            new Vector2(170f,45),
            new Vector2(340f,45)
        };
        // Only the budget key is tested; the other four are read with GetInt, which returns 0 when
        // a key is absent and so places that panel in the leftmost slot. Each stored index must be
        // 0 to 4 or the array access throws.
        if (PlayerPrefs.HasKey("budget"))
        {
            print("essssss" + originalPositions[PlayerPrefs.GetInt("mustHave")]);
            mustHave.anchoredPosition = originalPositions[PlayerPrefs.GetInt("mustHave")];
            hotDeal.anchoredPosition = originalPositions[PlayerPrefs.GetInt("hotDeal")];
            bargain.anchoredPosition = originalPositions[PlayerPrefs.GetInt("bargain")];
            budget.anchoredPosition = originalPositions[PlayerPrefs.GetInt("budget")];
            essential.anchoredPosition = originalPositions[PlayerPrefs.GetInt("essential")];
        }
    }

    /// <summary>
    /// Filled in Start and read only there.
    /// </summary>
    Vector2[] originalPositions;
    /// <summary>
    /// No coins are added in this method; it only raises the shared store-origin flag and starts
    /// the rewarded video when the ad network reports one ready.
    /// </summary>
    public void WatchVideoBtn()
    {
        // Reachability only reports whether a network route exists, not that the ad or store
        // servers answer.
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            if (IronSource.Agent.isRewardedVideoAvailable())
            {
                RALVENIXGameConstants.isRewardFromStore = true;
                RALVENIXAdHelper.ShowRewardedVideo();
            }
            else
            {
                GAHelper.LogEvent("No Video Available.", "Tapped");
                EtceteraAndroid.showAlert("No Video Available.", "Please Try Again Later.", "OK");
            }
        }
        else
        {
            EtceteraAndroid.showAlert("NO INTERNET CONNECTION.", "YOU ARE NOT CONNECTED TO INTERNET. TRY AGAIN LATER.", "OK");
        }
    }

    /// <summary>
    /// Grants CoinPack_1 coins through a consumable purchase; the callback may run well after this
    /// method returns, so the label update happens inside it.
    /// </summary>
    public void BuyCoinPack_1()
    {
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            // The Get events are logged on tap, before the outcome is known; the Buy events below
            // are logged only after success.
            GAHelper.LogEvent("Get IAP Budget", "Tapped");
            GAHelper.LogRichEvent("Get IAP Budget");
            IAP.purchaseConsumableProduct(RALVENIXGameConstants.IAP_PACK_1, (bool didSucceed, string error) =>
            {
                Debug.Log("Purchasing: " + RALVENIXGameConstants.IAP_PACK_1);
                if (!didSucceed)
                {
                    // The condition holds for every error value, whether null, empty or not, so
                    // any failed purchase returns here before coins are granted.
                    if (error != "" || string.IsNullOrEmpty(error))
                    {
                        Debug.Log("Purchase Error: " + error);
                        return;
                    }
                }
                Debug.Log("Purchase Succeed");
                // Adds the pack to the balance read back from storage, e.g. 500 coins plus a
                // 1000-coin pack stores 1500; the label is then refreshed from that stored value.
                P31Prefs.setInt(RALVENIXGameConstants.KEY_COINBALANCE, ScoreManager.GetCoinBalance() + RALVENIXGameConstants.CoinPack_1);
                PlayerPrefs.Save();
                TotalCoins.text = ScoreManager.GetCoinBalance().ToString();
                GAHelper.LogRichEvent("Buy IAP Budget");
                GAHelper.LogEvent("Buy IAP Budget", "GamePlayCount", RALVENIXGameConstants.GamePlayCounter.ToString());
                GAHelper.LogEvent("Buy IAP Budget", "Last unlocked level", RALVENIXGameConstants.ChapterName() + ":" + RALVENIXGameConstants.lastUnlockedLevel);
                // Logged after the credit, so this balance already includes the pack.
                GAHelper.LogEvent("Buy IAP Budget", "Coin Balance", ScoreManager.GetCoinBalance().ToString());
                GAHelper.LogEvent("Buy IAP Budget", "Session-" + RALVENIXGameConstants.SessionCounter.ToString(), "Days -" + DateMaster.instance.returnDays().ToString());
                GAHelper.LogEvent("Buy IAP Budget", "Source", "Store");
                GAHelper.LogEvent("Buy In-App Purchase", "Tapped");
                // Purchased coins are kept as a separate running total beside the spendable
                // balance, added the same way but written after the save above.
                P31Prefs.setInt(RALVENIXGameConstants.KEY_COINBALANCE_PURCHASE, ScoreManager.GetPurchasedCoins() + RALVENIXGameConstants.CoinPack_1);
            });
        }
        else
        {
            EtceteraAndroid.showAlert("NO INTERNET CONNECTION.", "YOU ARE NOT CONNECTED TO INTERNET. TRY AGAIN LATER.", "OK");
        }
    }

    /// <summary>
    /// Same flow as BuyCoinPack_1 for the second pack, except that analytics are logged before the
    /// coins are credited.
    /// </summary>
    public void BuyCoinPack_2()
    {
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            GAHelper.LogEvent("Get IAP Bargain", "Tapped");
            GAHelper.LogRichEvent("Get IAP Bargain");
            IAP.purchaseConsumableProduct(RALVENIXGameConstants.IAP_PACK_2, (bool didSucceed, string error) =>
            {
                Debug.Log("Purchasing: " + RALVENIXGameConstants.IAP_PACK_2);
                if (!didSucceed)
                {
                    if (error != "" || string.IsNullOrEmpty(error))
                    {
                        Debug.Log("Purchase Error: " + error);
                        return;
                    }
                }
                Debug.Log("Purchase Succeed");
                GAHelper.LogRichEvent("Buy IAP Bargain");
                GAHelper.LogEvent("Buy IAP Bargain", "GamePlayCount", RALVENIXGameConstants.GamePlayCounter.ToString());
                GAHelper.LogEvent("Buy IAP Bargain", "Last unlocked level", RALVENIXGameConstants.ChapterName() + ":" + RALVENIXGameConstants.lastUnlockedLevel);
                // Logged before the credit below, so this value is the balance without the pack.
                GAHelper.LogEvent("Buy IAP Bargain", "Coin Balance", ScoreManager.GetCoinBalance().ToString());
                GAHelper.LogEvent("Buy IAP Bargain", "Session-" + RALVENIXGameConstants.SessionCounter.ToString(), "Days -" + DateMaster.instance.returnDays().ToString());
                GAHelper.LogEvent("Buy IAP Bargain", "Source", "Store");
                GAHelper.LogEvent("Buy In-App Purchase", "Tapped");
                // Both totals are written before a single save, then the label reads the new
                // balance.
                P31Prefs.setInt(RALVENIXGameConstants.KEY_COINBALANCE_PURCHASE, ScoreManager.GetPurchasedCoins() + RALVENIXGameConstants.CoinPack_2);
                P31Prefs.setInt(RALVENIXGameConstants.KEY_COINBALANCE, ScoreManager.GetCoinBalance() + RALVENIXGameConstants.CoinPack_2);
                PlayerPrefs.Save();
                TotalCoins.text = ScoreManager.GetCoinBalance().ToString();
            });
        }
        else
        {
            EtceteraAndroid.showAlert("NO INTERNET CONNECTION.", "YOU ARE NOT CONNECTED TO INTERNET. TRY AGAIN LATER.", "OK");
        }
    }

    /// <summary>
    /// Same flow for the third pack; its success path also raises HighestIapPurchased.
    /// </summary>
    public void BuyCoinPack_3()
    {
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            GAHelper.LogEvent("Get IAP Popular", "Tapped");
            GAHelper.LogRichEvent("Get IAP Popular");
            IAP.purchaseConsumableProduct(RALVENIXGameConstants.IAP_PACK_3, (bool didSucceed, string error) =>
            {
                Debug.Log("Purchasing: " + RALVENIXGameConstants.IAP_PACK_3);
                if (!didSucceed)
                {
                    if (error != "" || string.IsNullOrEmpty(error))
                    {
                        Debug.Log("Purchase Error: " + error);
                        return;
                    }
                }
                GAHelper.LogRichEvent("Buy IAP Popular");
                GAHelper.LogEvent("Buy IAP Popular", "GamePlayCount", RALVENIXGameConstants.GamePlayCounter.ToString());
                GAHelper.LogEvent("Buy IAP Popular", "Last unlocked level", RALVENIXGameConstants.ChapterName() + ":" + RALVENIXGameConstants.lastUnlockedLevel);
                GAHelper.LogEvent("Buy IAP Popular", "Coin Balance", ScoreManager.GetCoinBalance().ToString());
                GAHelper.LogEvent("Buy IAP Popular", "Session-" + RALVENIXGameConstants.SessionCounter.ToString(), "Days -" + DateMaster.instance.returnDays().ToString());
                GAHelper.LogEvent("Buy IAP Popular", "Source", "Store");
                GAHelper.LogEvent("Buy In-App Purchase", "Tapped");
                // Of the purchase paths in this class, only this one raises this shared flag.
                RALVENIXGameConstants.HighestIapPurchased = true;
                P31Prefs.setInt(RALVENIXGameConstants.KEY_COINBALANCE, ScoreManager.GetCoinBalance() + RALVENIXGameConstants.CoinPack_3);
                P31Prefs.setInt(RALVENIXGameConstants.KEY_COINBALANCE_PURCHASE, ScoreManager.GetPurchasedCoins() + RALVENIXGameConstants.CoinPack_3);
                PlayerPrefs.Save();
                TotalCoins.text = ScoreManager.GetCoinBalance().ToString();
            });
        }
        else
        {
            EtceteraAndroid.showAlert("NO INTERNET CONNECTION.", "YOU ARE NOT CONNECTED TO INTERNET. TRY AGAIN LATER.", "OK");
        }
    }

    /// <summary>
    /// Non-consumable purchase that removes ads: on success both the banner and exit ad units for
    /// the current device class are destroyed and the button is locked.
    /// </summary>
    public void IAP_NoAds()
    {
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            GAHelper.LogEvent("Get Essential-No Ads", "Source", "Store");
            GAHelper.LogRichEvent("Get IAP Essential-No Ads");
            IAP.purchaseNonconsumableProduct(RALVENIXGameConstants.IAP_NoAds, (bool didSucceed, string error) =>
            {
                Debug.Log("Purchasing: " + RALVENIXGameConstants.IAP_NoAds);
                if (!didSucceed)
                {
                    if (error != "" || string.IsNullOrEmpty(error))
                    {
                        Debug.Log("Purchase Error: " + error);
                        return;
                    }
                }
                // Destroys the units for this device class only, matching the phone or tablet
                // split used in Start.
                if (DeviceSize.isPhone())
                {
                    MoPub.destroyBanner(RALVENIXGameConstants.mopubBannerPhoneID);
                    MoPub.destroyBanner(RALVENIXGameConstants.mopubExitAdPhoneID);
                }
                else
                {
                    MoPub.destroyBanner(RALVENIXGameConstants.mopubBannerTabID);
                    MoPub.destroyBanner(RALVENIXGameConstants.mopubExitAdTabID);
                }
                // Start reads this flag on later visits to keep the button disabled.
                RALVENIXGameConstants.NoAdsPurchased = true;
                localizedNoAds.text = "Purchased";
                noAdsButton.interactable = false;
                GAHelper.LogRichEvent("Buy IAP Essential-No Ads");
                GAHelper.LogEvent("Buy IAP Essential-No Ads", "GamePlayCount", RALVENIXGameConstants.GamePlayCounter.ToString());
                GAHelper.LogEvent("Buy IAP Essential-No Ads", "Last unlocked level", RALVENIXGameConstants.ChapterName() + ":" + RALVENIXGameConstants.lastUnlockedLevel);
                GAHelper.LogEvent("Buy IAP Essential-No Ads", "Coin Balance", ScoreManager.GetCoinBalance().ToString());
                GAHelper.LogEvent("Buy IAP Essential-No Ads", "Session-" + RALVENIXGameConstants.SessionCounter.ToString(), "Days -" + DateMaster.instance.returnDays().ToString());
                GAHelper.LogEvent("Buy IAP Essential-No Ads", "Source", "Store");
                GAHelper.LogEvent("Buy In-App Purchase", "Tapped");
            });
        }
        else
        {
            EtceteraAndroid.showAlert("NO INTERNET CONNECTION.", "YOU ARE NOT CONNECTED TO INTERNET. TRY AGAIN LATER.", "OK");
        }
    }

    /// <summary>
    /// Non-consumable bundle: on success it applies the no-ads result and also unlocks every car,
    /// two chapters and an achievement.
    /// </summary>
    public void IAP_Combo()
    {
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            GAHelper.LogEvent("Get IAP Best Deal (All Car + No Ads)", "Source", "Store");
            GAHelper.LogRichEvent("Get IAP Best Deal (All Car + No Ads)");
            IAP.purchaseNonconsumableProduct(RALVENIXGameConstants.IAP_Combo_MegaPack, (bool didSucceed, string error) =>
            {
                Debug.Log("Purchasing: " + RALVENIXGameConstants.IAP_Combo_MegaPack);
                if (!didSucceed)
                {
                    if (error != "" || string.IsNullOrEmpty(error))
                    {
                        Debug.Log("Purchase Error: " + error);
                        return;
                    }
                }

                if (DeviceSize.isPhone())
                {
                    MoPub.destroyBanner(RALVENIXGameConstants.mopubBannerPhoneID);
                    MoPub.destroyBanner(RALVENIXGameConstants.mopubExitAdPhoneID);
                }
                else
                {
                    MoPub.destroyBanner(RALVENIXGameConstants.mopubBannerTabID);
                    MoPub.destroyBanner(RALVENIXGameConstants.mopubExitAdTabID);
                }
                // Both buttons are locked because the bundle includes no ads.
                ComboButton.interactable = false;
                noAdsButton.interactable = false;
                RALVENIXGameConstants.ComboPurchased = true;
                RALVENIXGameConstants.NoAdsPurchased = true;
                localizedCombo.text = "Purchased";
                localizedNoAds.text = "Purchased";
                GAHelper.LogRichEvent("Buy IAP Best Deal (All Car + No Ads)");
                GAHelper.LogEvent("Buy IAP Best Deal (All Car + No Ads)", "GamePlayCount", RALVENIXGameConstants.GamePlayCounter.ToString());
                GAHelper.LogEvent("Buy IAP Best Deal (All Car + No Ads)", "Last unlocked level", RALVENIXGameConstants.ChapterName() + ":" + RALVENIXGameConstants.lastUnlockedLevel);
                GAHelper.LogEvent("Buy IAP Best Deal (All Car + No Ads)", "Coin Balance", ScoreManager.GetCoinBalance().ToString());
                GAHelper.LogEvent("Buy IAP Best Deal (All Car + No Ads)", "Session-" + RALVENIXGameConstants.SessionCounter.ToString(), "Days -" + DateMaster.instance.returnDays().ToString());
                GAHelper.LogEvent("Buy IAP Best Deal (All Car + No Ads)", "Source", "Store");
                GAHelper.LogEvent("Buy In-App Purchase", "Tapped");

                // Marks both chapters unlocked and their popups as already shown, and sets the
                // collected password count straight to 30.
                GameServicesHelper.UnlockAchievements(RALVENIXGameConstants.ACH_The_Galactic_Collector);
                RALVENIXGameConstants.ComboPurchased = true;
                RALVENIXGameConstants.TwinCitiesUnlocked = true;
                RALVENIXGameConstants.IntoTheFutureUnlocked = true;
                RALVENIXGameConstants.TwinCitiesPopupShown = true;
                RALVENIXGameConstants.IntoTheFuturePopupShown = true;
                RALVENIXGameConstants.CollectedPasswordCount = 30;
                // Each car is marked unlocked with every unlock route cleared, and its unlock is
                // saved under a key built from the car's name.
                for (int i = 0; i < CarProperties._instance.Cars.Length; i++)
                {
                    CarProperties._instance.Cars[i]._IsCarUnlocked = true;
                    CarProperties._instance.Cars[i]._UnlockByIAP = false;
                    CarProperties._instance.Cars[i]._UnlockByCoin = false;
                    CarProperties._instance.Cars[i]._UnlockByBluePrints = false;
                    P31Prefs.setBool("CarIsUnlock_" + CarProperties._instance.Cars[i]._CarName, true);
                    PlayerPrefs.Save();
                    // Started inside the loop, so the garage refresh coroutine is launched once
                    // per car when a garage exists; it runs on this Store, so it stops if the
                    // store object is disabled or destroyed.
                    if (BaseGarage._inst != null)
                    {
                        StartCoroutine(BaseGarage._inst.ReInit());
                    }
                }
            });
        }
        else
        {
            EtceteraAndroid.showAlert("NO INTERNET CONNECTION.", "YOU ARE NOT CONNECTED TO INTERNET. TRY AGAIN LATER.", "OK");
        }
    }

    /// <summary>
    /// Polls shared flags every frame instead of reacting to events.
    /// </summary>
    void Update()
    {
        // The daily reward blip is only switched off here, never on.
        if (!RALVENIXGameConstants.isRewardAvailable)
        {
            dailyRewardBlip.SetActive(false);
        }

        // Mirrors the shared flag each frame, both on and off.
        if (RALVENIXGameConstants.CarUnlockBlip)
        {
            CarUnlockBlip.SetActive(true);
        }
        else
        {
            CarUnlockBlip.SetActive(false);
        }
        TotalCoins.text = ScoreManager.GetCoinBalance().ToString();
    }

    /// <summary>
    /// Loads a Texture2D by name from a Resources folder; a missing or non-texture asset leaves tex
    /// null and the width access throws. The pivot is half the texture size with integer division,
    /// e.g. 256 by 128 gives (128, 64), at 100 pixels per unit.
    /// </summary>
    Sprite GetSpriteFromResources(string name)
    {
        Texture2D tex = Resources.Load(name) as Texture2D;
        return Sprite.Create(tex, new Rect(0.0f, 0.0f, tex.width, tex.height),
                                            new Vector2(tex.width / 2, tex.height / 2), 100f);
    }
    public void GarageBtn()
    {
        // A single-mode load replaces every open scene, including an additively loaded store.
        SceneManager.LoadScene("Garage");
    }
    public void SettingsBtn()
    {
        // Additive, so the store stays loaded beneath the settings screen.
        SceneManager.LoadScene("Settings", LoadSceneMode.Additive);
    }

    /// <summary>
    /// Closes the store: as an overlay it restores the banner for the scene underneath and unloads
    /// itself, otherwise it moves to level select.
    /// </summary>
    public void BackButton()
    {
        if (RALVENIXGameConstants.isStoreLoaded)
        {
            // When the store was loaded additively, the active scene is still the one underneath;
            // the listed menu scenes pass false to showBanner, and any other scene passes true.
            if (SceneManager.GetActiveScene().name == "ChapterSelect" ||
               SceneManager.GetActiveScene().name == "Garage" ||
               SceneManager.GetActiveScene().name == "roadsigns" ||
               SceneManager.GetActiveScene().name == "roadsigns_dusk" ||
               SceneManager.GetActiveScene().name == "LevelSelect" ||
               SceneManager.GetActiveScene().name == "LevelSelect_Challenge")
            {
                if (DeviceSize.isPhone())
                    MoPub.showBanner(RALVENIXGameConstants.mopubBannerPhoneID, false);
                else
                    MoPub.showBanner(RALVENIXGameConstants.mopubBannerTabID, false);
            }
            else
            {
                if (DeviceSize.isPhone())
                    MoPub.showBanner(RALVENIXGameConstants.mopubBannerPhoneID, true);
                else
                    MoPub.showBanner(RALVENIXGameConstants.mopubBannerTabID, true);
            }
            // Unloads by scene name, so the scene holding this store must be named Store.
            SceneManager.UnloadScene("Store");
        }
        else
        {
            // The state is set before the load, so it is already in place when the new scene
            // starts.
            RALVENIXGameConstants.gameState = GameStates.LEVEL_SELECT;
            SceneManager.LoadScene("LevelSelect");
        }
    }

    /// <summary>
    /// Opens the daily reward screen: it reuses an existing rewards interface by showing its
    /// canvas, or loads its scene additively when none exists.
    /// </summary>
    public void DailyRewardButton()
    {
        GAHelper.LogEvent("Daily Reward - Shown", "Source", "Store");
        if (DeviceSize.isPhone())
            MoPub.showBanner(RALVENIXGameConstants.mopubBannerPhoneID, false);
        else
            MoPub.showBanner(RALVENIXGameConstants.mopubBannerTabID, false);

        RALVENIXGameConstants.isRewardFromStore = true;
        if (FindObjectOfType<NiobiumStudios.DailyRewardsInterface>() == null)
        {
            // The same flag is raised on both paths, before the load or after the canvas is shown.
            RALVENIXGameConstants.ShowingDailyRewardsFromFreeGift = true;
            SceneManager.LoadScene("DailyReward", LoadSceneMode.Additive);
        }
        else
        {
            FindObjectOfType<NiobiumStudios.DailyRewardsInterface>().canvas.gameObject.SetActive(true);
            RALVENIXGameConstants.ShowingDailyRewardsFromFreeGift = true;
        }
    }
}
