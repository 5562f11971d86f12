/*
 * Runs the end-of-level screen. On Start it counts the play, sends per-mode end events through
 * GAHelper and shows either the city-driving panel or the challenge panel with a win or fail
 * state, earned coins and stars. It also shows the promo image and hides purchase and daily-reward
 * buttons that no longer apply. Most state is read from and written back to the static
 * game-constants class, PlayerPrefs and P31Prefs, so the end screen depends on the level scene
 * having filled those values first. Button handlers then leave the screen by loading other scenes,
 * start purchases or a rewarded video, or open overlays; RewardDoubleCoins depends on the totals
 * that Start has already computed and displayed.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

using System.Collections.Generic;
using System;
using System.IO;
using UnityEngine.SceneManagement;
using Prime31;


public class GameOver : MonoBehaviour
{

    public Text coinBalance;
    public RawImage yoyoRawImage;
    public GameObject nextButton;
    /// <summary>
    /// Three star objects, indexed 0 to 2. Start switches them on or off and then sets their
    /// sprites from the star count, so the array needs at least three entries.
    /// </summary>
    public GameObject[] star;
    public Sprite StarON, StarOff;
    public Text LevelStatusText, ChallengeStatusText;
    public GameObject LevelFailTryAgain, ChallengeFailTryAgain;
    public GameObject LevelBonus, LevelReward, ChallengeBonus, ChallengeReward;
    public Text LevelRewardText, LevelBonusText, ChallengeRewardeText, ChallengeBonusText;
    public GameObject ChallengeAwesome;
    public GameObject FeedbackPanel, CarUnlockBlip;
    public Image CarOnGarageBtn;
    /// <summary>
    /// Target opened by Yoyo. LoadYoYo sets it on every Start, first to a default and then, once
    /// promos are cached, to the stored per-promo URL.
    /// </summary>
    public string yoyoClickURL;
    /// <summary>
    /// Per-car copy of the unlock-popup flags, filled in Awake in the same order as
    /// CarProperties._instance.Cars.
    /// </summary>
    public List<bool> _CarPopUpshown = new List<bool>();
    /// <summary>
    /// Static handle to the active end screen. Awake sets it only when it is null.
    /// </summary>
    public static GameOver _inst;

    public Text ComboPrice;
    public Text noAdsPrice;

    /// <summary>
    /// Objects that are switched off on Start when the free-drive flag is set;
    /// freeDriveButtonsPanel is shown in their place.
    /// </summary>
    public GameObject[] objectsToHideForFreeDrive;
    public GameObject freeDriveButtonsPanel;
    public GameObject ComboButton, noAdsButton;
    public GameObject cityDrivingPanel, challengePanel;


    public Text TotalCoinText;
    /// <summary>
    /// Coins shown as the level total: bonus plus rewarded coins plus the car payoff. It is set in
    /// Start only for a cleared city-driving level, and RewardDoubleCoins credits and then doubles
    /// it.
    /// </summary>
    public int totalCoinsEarned;
    public GameObject doubleCoinButton;
    public GameObject levelTotal;
    public GameObject levelCarUnlockedPanel;
    public GameObject noInternetPopup;
    public Text unlockedCarText;
    public Image unlockedCarImage;
    public Sprite[] carImages;

    /// <summary>
    /// Scratch value for the per-level double-coin video count; the persisted count lives in
    /// PlayerPrefs under a mode- and level-specific key.
    /// </summary>
    public int doubleCoinVideoCount;
    /// <summary>
    /// Lifetime end-screen count, read from PlayerPrefs, incremented and saved back on each Start.
    /// </summary>
    public int noOfGamePlays;
    public GameObject dailyRewardBlip;
    public GameObject dailyRewardButton;

    public GameObject RateUsPanel;
    void Awake()
    {

        // Unity's overloaded equality makes a destroyed earlier instance compare equal to null, so
        // the instance in a freshly loaded end screen takes over the handle.
        if (_inst == null)
        {
            _inst = this;
        }


        // One flag is copied per car. CarProperties._instance must already exist, and
        // isCarUnlockPopUpShown needs at least as many entries as there are cars, or indexing
        // throws. The list is appended to, never cleared, inside Awake.
        for (int i = 0; i < CarProperties._instance.Cars.Length; i++)
        {
            _CarPopUpshown.Add(RALVENIXGameConstants.isCarUnlockPopUpShown[i]);

        }
    }

    void Start()
    {
        // GetInt returns 0 when the key is missing, so the first end screen ever stores 1.
        noOfGamePlays = PlayerPrefs.GetInt(RALVENIXGameConstants.KEY_GAMEPLAYCOUNT);
        noOfGamePlays ++;
        PlayerPrefs.SetInt(RALVENIXGameConstants.KEY_GAMEPLAYCOUNT, noOfGamePlays);
        RALVENIXGameConstants.ComingFromTunnel = false;

        // A milestone event is sent only on every tenth play. Counts up to 60 get their own label,
        // for example 30 gives "GPlays - 30", while 70, 80 and so on are all grouped as "61+".
        if (noOfGamePlays % 10 == 0)
        {
            if (noOfGamePlays > 60)
            {
                GAHelper.LogRichEvent("GPlays - 61+");
            }
            else
            {
                GAHelper.LogRichEvent("GPlays - " + noOfGamePlays);
            }

        }

        // The rewarded-video completion flag is cleared each time the end screen opens, so a
        // completion left over from earlier does not carry over.
        RALVENIXAdHelper.isCompletedRewardVideo = false;

        // Each mode sends its own end events and timing, labelled with the level number where it
        // is used and with the level duration. Challenge mode sends none here.
        if (RALVENIXGameConstants.gameModePF == GameModePF.CITY_DRIVING)
        {
            GAHelper.LogEvent("SC End : " + GameManager.gameManager.thisLevelNumber, "Tapped");
            GAHelper.LogTiming("SC End : " + GameManager.gameManager.thisLevelNumber, RALVENIXGameConstants.GetLevelDuration(), "Time", "1");
        }
        else if (RALVENIXGameConstants.gameModePF == GameModePF.BLUEPRINTS_DRIVING)
        {
            GAHelper.LogEvent("ITF End", "Coins Closing Balance", ScoreManager.GetCoinBalance().ToString(), 1);
            GAHelper.LogTiming("ITF End : " + GameManager.gameManager.thisLevelNumber, RALVENIXGameConstants.GetLevelDuration(), "Time", "1");
            // The revive branch chosen by reviveCounter picks which revive coin price to log: 1
            // logs the first price, 2 the second, and 3 or more the third. A counter of 0 logs
            // nothing.
            if (RALVENIXGameConstants.reviveCounter == 1)
            {
                GAHelper.LogEvent("ITF End", "Revive", RALVENIXGameConstants.Revive_Coins_1.ToString(), 1);
            }
            else if (RALVENIXGameConstants.reviveCounter == 2)
            {
                GAHelper.LogEvent("ITF End", "Revive", RALVENIXGameConstants.Revive_Coins_2.ToString(), 1);
            }
            else if (RALVENIXGameConstants.reviveCounter > 2)
            {
                GAHelper.LogEvent("ITF End", "Revive", RALVENIXGameConstants.Revive_Coins_3.ToString(), 1);
            }

            // A video revive is logged separately from the coin price, so one run can produce both
            // events.
            if (RALVENIXGameConstants.reviveWatchvideo)
            {
                GAHelper.LogEvent("ITF End", "Revive", "Video", 1);
            }
        }
        else if (RALVENIXGameConstants.gameModePF == GameModePF.FREE_DRIVE)
        {
            // Free drive splits its events by the last roamed city: "new" goes under the New
            // labels, and any other value, including empty, goes under the Old labels.
            if (RALVENIXGameConstants.LastRoamCity == "new")
            {

                GAHelper.LogEvent("TC End New", "Coins Closing Balance", ScoreManager.GetCoinBalance().ToString(), 1);
                GAHelper.LogTiming("TC End New : " + GameManager.gameManager.thisLevelNumber, RALVENIXGameConstants.GetLevelDuration(), "Time", "1");
                GAHelper.LogEvent("TC End New", "Coins Earned", RALVENIXGameConstants.coinsEarnedinTwins.ToString(), 1);
                if (RALVENIXGameConstants.reviveCounter == 1)
                {
                    GAHelper.LogEvent("TC End New", "Revive", RALVENIXGameConstants.Revive_Coins_1.ToString(), 1);
                }
                else if (RALVENIXGameConstants.reviveCounter == 2)
                {
                    GAHelper.LogEvent("TC End New", "Revive", RALVENIXGameConstants.Revive_Coins_2.ToString(), 1);
                }
                else if (RALVENIXGameConstants.reviveCounter > 2)
                {
                    GAHelper.LogEvent("TC End New", "Revive", RALVENIXGameConstants.Revive_Coins_3.ToString(), 1);
                }

                if (RALVENIXGameConstants.reviveWatchvideo)
                {
                    GAHelper.LogEvent("TC End New", "Revive", "Video", 1);
                }
            }

            else
            {
                GAHelper.LogEvent("TC End Old", "Coins Closing Balance", ScoreManager.GetCoinBalance().ToString(), 1);
                GAHelper.LogEvent("TC End Old", "Coins Earned", RALVENIXGameConstants.coinsEarnedinTwins.ToString(), 1);
                GAHelper.LogTiming("TC End Old : " + GameManager.gameManager.thisLevelNumber, RALVENIXGameConstants.GetLevelDuration(), "Time", "1");
                if (RALVENIXGameConstants.reviveCounter == 1)
                {
                    GAHelper.LogEvent("TC End Old", "Revive", RALVENIXGameConstants.Revive_Coins_1.ToString(), 1);
                }
                else if (RALVENIXGameConstants.reviveCounter == 2)
                {
                    GAHelper.LogEvent("TC End Old", "Revive", RALVENIXGameConstants.Revive_Coins_2.ToString(), 1);
                }
                else if (RALVENIXGameConstants.reviveCounter > 2)
                {
                    GAHelper.LogEvent("TC End Old", "Revive", RALVENIXGameConstants.Revive_Coins_3.ToString(), 1);
                }

                if (RALVENIXGameConstants.reviveWatchvideo)
                {
                    GAHelper.LogEvent("TC End Old", "Revive", "Video", 1);
                }
            }

        }




        

        // Called on every end screen, so the shown promo advances by one each time the screen
        // opens.
        LoadYoYo();

        // Purchase prices are copied as stored strings before the buttons may be hidden further
        // down.
        ComboPrice.text = RALVENIXGameConstants.Combo_IAP;
        noAdsPrice.text = RALVENIXGameConstants.NoAds_IAP;

        if(RALVENIXGameConstants.isPlayingFreeDrive)
        {

            for(int i = 0; i < objectsToHideForFreeDrive.Length; ++i)
            {
                objectsToHideForFreeDrive[i].SetActive(false);
            }

            freeDriveButtonsPanel.SetActive(true);
        }

        GAHelper.LogEvent("End Screen", "Tapped");
        GAHelper.LogRichEvent("End Screen");

        // The integer Range excludes its upper bound, so this picks one of the Resources textures
        // named "1" to "5" for the garage button.
        CarOnGarageBtn.sprite = GetSpriteFromResources((UnityEngine.Random.Range(1,6)).ToString());

        // Next stays available only if the following level is unlocked, or if this is level 75,
        // where the unlock check is bypassed.
        if (!ScoreManager.isNextLevelUnlocked(GameManager.gameManager.thisLevelNumber) && GameManager.gameManager.thisLevelNumber != 75)
        {
            nextButton.GetComponent<Button>().interactable = false;
        }

        // Free drive and blueprints have no next level, so Next is disabled for them whatever the
        // unlock check gave.
        if (RALVENIXGameConstants.gameModePF == GameModePF.FREE_DRIVE || RALVENIXGameConstants.gameModePF == GameModePF.BLUEPRINTS_DRIVING)
        {
            nextButton.GetComponent<Button>().interactable = false;
        }

        // Level_win_lose is true for a win. The win branch handles only city driving and
        // challenge; a win in free drive or blueprints leaves the panels and stars as they are in
        // the scene.
        if (RALVENIXGameConstants.Level_win_lose)
        {
            if (RALVENIXGameConstants.gameModePF == GameModePF.CITY_DRIVING)
            {
                cityDrivingPanel.gameObject.SetActive(true);
                challengePanel.gameObject.SetActive(false);

                LevelStatusText.text = "LEVEL CLEARED!";
                LevelFailTryAgain.gameObject.SetActive(false);
                ChallengeAwesome.gameObject.SetActive(false);
                Debug.Log("bonusCoinsEarned " + RALVENIXGameConstants.bonusCoinsEarned);
                Debug.Log("rewardedCoinsEarned " + RALVENIXGameConstants.rewardedCoinsEarned);
                if (RALVENIXGameConstants.isLevelRewarded)
                {
                    LevelBonus.gameObject.SetActive(true); LevelReward.gameObject.SetActive(true);
                    ChallengeBonus.gameObject.SetActive(false); ChallengeReward.gameObject.SetActive(false);
                }
                else
                {
                    LevelBonus.gameObject.SetActive(true); LevelReward.gameObject.SetActive(true);
                    ChallengeBonus.gameObject.SetActive(false); ChallengeReward.gameObject.SetActive(false);
                }

                // The bonus display combines bonus and rewarded coins, and the reward display
                // shows the car payoff. For example, 40 bonus, 10 rewarded and 25 payoff show 50
                // and 25 with a total of 75. RewardDoubleCoins later parses both texts back as
                // integers, so they must stay plain numbers.
                LevelBonusText.text = (RALVENIXGameConstants.bonusCoinsEarned + RALVENIXGameConstants.rewardedCoinsEarned).ToString();
                LevelRewardText.text = (RALVENIXGameConstants.carPayoffEarned).ToString();
                totalCoinsEarned = (RALVENIXGameConstants.bonusCoinsEarned + RALVENIXGameConstants.rewardedCoinsEarned) + RALVENIXGameConstants.carPayoffEarned;
                TotalCoinText.text = totalCoinsEarned.ToString();
                GAHelper.LogEvent("Coins Earned Levelwise", RALVENIXGameConstants.ChapterName() + ":" + GameManager.gameManager.thisLevelNumber, (RALVENIXGameConstants.bonusCoinsEarned + RALVENIXGameConstants.rewardedCoinsEarned).ToString(), 1);
                GAHelper.LogEvent("Coins Earned Levelwise", "Car Bonus : " + PlayerPrefs.GetString("CurrentCar"), (RALVENIXGameConstants.carPayoffEarned).ToString(), 1);

                // The star objects are made visible only for a cleared city-driving level; their
                // sprites are chosen below.
                star[0].SetActive(true);
                star[1].SetActive(true);
                star[2].SetActive(true);                 
             
             }
            else if (RALVENIXGameConstants.gameModePF == GameModePF.CHALLENGE)
            {
                cityDrivingPanel.gameObject.SetActive(false);
                challengePanel.gameObject.SetActive(true);
                ChallengeStatusText.text = "CHALLENGE CLEARED!";
                ChallengeFailTryAgain.gameObject.SetActive(false);
                ChallengeAwesome.gameObject.SetActive(true);
                Debug.Log("bonusCoinsEarned " + RALVENIXGameConstants.bonusCoinsEarned);
                Debug.Log("rewardedCoinsEarned " + RALVENIXGameConstants.rewardedCoinsEarned);
                // The challenge bonus line is always shown. The reward line appears only when
                // isChallengeRewarded is set, although both values are written to text below.
                if (RALVENIXGameConstants.isChallengeRewarded)
                {
                    LevelBonus.gameObject.SetActive(false); LevelReward.gameObject.SetActive(false);
                    ChallengeBonus.gameObject.SetActive(true); ChallengeReward.gameObject.SetActive(true);                                        
                }

                else
                {
                    LevelBonus.gameObject.SetActive(false); LevelReward.gameObject.SetActive(false);
                    ChallengeBonus.gameObject.SetActive(true); ChallengeReward.gameObject.SetActive(false);
                }

                ChallengeBonusText.text = RALVENIXGameConstants.bonusCoinsEarned.ToString();
                ChallengeRewardeText.text = (RALVENIXGameConstants.rewardedCoinsEarned).ToString();

                star[0].SetActive(false);
                star[1].SetActive(false);
                star[2].SetActive(false);
            }
        }
        else
        {
            // Every non-challenge mode shares the city-driving fail panel. The totals and
            // double-coin button are hidden, so a failed run offers no doubling.
            if (RALVENIXGameConstants.gameModePF == GameModePF.CITY_DRIVING || RALVENIXGameConstants.gameModePF == GameModePF.FREE_DRIVE || RALVENIXGameConstants.gameModePF == GameModePF.BLUEPRINTS_DRIVING)
            {

                cityDrivingPanel.gameObject.SetActive(true);
                challengePanel.gameObject.SetActive(false);
                LevelStatusText.text = "OH NO, TOO MUCH DAMAGE!";
                LevelFailTryAgain.gameObject.SetActive(true);
                ChallengeAwesome.gameObject.SetActive(false);

                LevelBonus.gameObject.SetActive(false); LevelReward.gameObject.SetActive(false);
                ChallengeBonus.gameObject.SetActive(false); ChallengeReward.gameObject.SetActive(false);

                levelTotal.gameObject.SetActive(false);
                doubleCoinButton.gameObject.SetActive(false);
            }

            else if (RALVENIXGameConstants.gameModePF == GameModePF.CHALLENGE)
            {
                cityDrivingPanel.gameObject.SetActive(false);
                challengePanel.gameObject.SetActive(true);

                ChallengeStatusText.text = "CHALLENGE FAILED!";
                ChallengeFailTryAgain.gameObject.SetActive(true);
                ChallengeAwesome.gameObject.SetActive(false);

                LevelBonus.gameObject.SetActive(false); LevelReward.gameObject.SetActive(false);
                ChallengeBonus.gameObject.SetActive(false); ChallengeReward.gameObject.SetActive(false);                         
            }
            star[0].SetActive(false);
            star[1].SetActive(false);
            star[2].SetActive(false);  
        }


        // The checks are cumulative, so the last one that passes wins. For example, a count of 2
        // passes the first two checks and ends with stars 0 and 1 on and star 2 off. A count of 0
        // or less leaves the sprites as they are in the scene.
        if (RALVENIXGameConstants.currentStarCount >= 1)
        {
            star[0].GetComponent<Image>().sprite = StarON;
            star[1].GetComponent<Image>().sprite = StarOff;
            star[2].GetComponent<Image>().sprite = StarOff;
        }
        if (RALVENIXGameConstants.currentStarCount >= 2)
        {
            star[0].GetComponent<Image>().sprite = StarON;
            star[1].GetComponent<Image>().sprite = StarON;
            star[2].GetComponent<Image>().sprite = StarOff;
        }
        if (RALVENIXGameConstants.currentStarCount >= 3)
        {
            star[0].GetComponent<Image>().sprite = StarON;
            star[1].GetComponent<Image>().sprite = StarON;
            star[2].GetComponent<Image>().sprite = StarON;
        }
        


        // The combo covers no-ads, so owning it hides both purchase buttons.
        if (RALVENIXGameConstants.ComboPurchased)
        {
            ComboButton.SetActive(false);
            noAdsButton.SetActive(false);
        }

        // With more than 12 unlocked cars and no-ads already bought, the combo button is hidden
        // too.
        if(RALVENIXGameConstants.UnlockedCarsCount > 12 && RALVENIXGameConstants.NoAdsPurchased)
        {
            ComboButton.SetActive(false);
        }

        if(RALVENIXGameConstants.NoAdsPurchased)
        {
            noAdsButton.SetActive(false);
        }


        // Runs after the win or fail text is set, so a pedestrian hit replaces whatever
        // LevelStatusText showed.
        if(RALVENIXGameConstants.gameOverByPedestrian)
        {
            LevelStatusText.text = "OUCH!\n YOU HIT A PEDESTRIAN.";
        }

        // The daily-reward button is hidden when offline or when every reward is collected; it is
        // never re-shown here, even if the connection returns.
        if(Application.internetReachability == NetworkReachability.NotReachable)
        {
            dailyRewardButton.SetActive(false);
        }

        if(RALVENIXGameConstants.DailyRewardsCollectedAll)
        {
            dailyRewardButton.SetActive(false);
        }

        // The interstitial check runs last, after the whole screen has been set up.
        RALVENIXAdHelper.CheckForInterstitial();

    }


    // Update is called once per frame
    void Update()
    {
        // The blip is only ever hidden here, never re-shown, so once rewards run out it stays off
        // for the rest of this screen.
        if (!RALVENIXGameConstants.isRewardAvailable)
        {
            dailyRewardBlip.SetActive(false);
        }
        // The balance is refreshed every frame so that coin changes made by callbacks or overlays,
        // such as a purchase or doubling, appear without an explicit refresh.
        coinBalance.text = ScoreManager.GetCoinBalance().ToString();

        if(RALVENIXGameConstants.CarUnlockBlip)
        {
            CarUnlockBlip.SetActive(true);
        }
        else
        {
            CarUnlockBlip.SetActive(false);
        }
    }

    void CheckForRateUsPopup()
    {

        // The popup is considered only while RateUsPopupCount is at most 3 and the player has not
        // rated. Only days 1, 2 and 3 have a case; any other day value shows nothing.
        if(RALVENIXGameConstants.RateUsPopupCount <= 3 && !RALVENIXGameConstants.RateUsDone)
        {
            Debug.Log("ReturnDays " + DateMaster.instance.returnDays());
            // The day value is cast to int, so it truncates. Each day needs at least three
            // recorded three-star results that day, and its own shown flag makes the popup appear
            // at most once per day.
            switch ((int)DateMaster.instance.returnDays())
            {
                case 1:
                    if (RALVENIXGameConstants.RateUs_3_StarCountDay_1 >= 3 && !RALVENIXGameConstants.RateUs_3_StarPopupShownDay_1)
                    {
                        GAHelper.LogEvent("Rate popup - Shown", "Tapped");
                        RateUsPanel.SetActive(true);
                        RALVENIXGameConstants.RateUs_3_StarPopupShownDay_1 = true;
                        RALVENIXGameConstants.RateUsPopupCount++;
                    }
                    break;

                case 2:
                    if (RALVENIXGameConstants.RateUs_3_StarCountDay_2 >= 3 && !RALVENIXGameConstants.RateUs_3_StarPopupShownDay_2)
                    {
                        GAHelper.LogEvent("Rate popup - Shown", "Tapped");
                        RateUsPanel.SetActive(true);
                        RALVENIXGameConstants.RateUs_3_StarPopupShownDay_2 = true;
                        RALVENIXGameConstants.RateUsPopupCount++;
                    }
                    break;

                case 3:
                    if (RALVENIXGameConstants.RateUs_3_StarCountDay_3 >= 3 && !RALVENIXGameConstants.RateUs_3_StarPopupShownDay_3)
                    {
                        GAHelper.LogEvent("Rate popup - Shown", "Tapped");
                        RateUsPanel.SetActive(true);
                        RALVENIXGameConstants.RateUs_3_StarPopupShownDay_3 = true;
                        RALVENIXGameConstants.RateUsPopupCount++;
                    }
                    break;
            }
        }
        // The interstitial is checked only when the rate popup is not open, so the two never
        // appear together.
        if(!RateUsPanel.activeSelf)
        {
            RALVENIXAdHelper.CheckForInterstitial();
        }
    }

    public void OpenStore()
    {
        GAHelper.LogEvent("Open Store", "Source", "End Screen", 1);
        GAHelper.LogRichEvent("Open Store");

        // The store scene loads additively, so the end screen stays loaded underneath it.
        RALVENIXGameConstants.gameState = GameStates.STORE;
        SceneManager.LoadScene("Store", LoadSceneMode.Additive);
    }

    public void OpenLevelSelect()
    {
        GAHelper.LogEvent("Level Select", "Source", "End Screen", 1);

        RALVENIXGameConstants.gameState = GameStates.LEVEL_SELECT;
        // Every non-challenge mode returns to the level-select scene with the mode reset to city
        // driving; challenge goes to its own scene with the mode unchanged. Any other mode sets
        // the state but loads nothing.
        if (RALVENIXGameConstants.gameModePF == GameModePF.CITY_DRIVING || RALVENIXGameConstants.gameModePF == GameModePF.FREE_DRIVE || RALVENIXGameConstants.gameModePF == GameModePF.BLUEPRINTS_DRIVING)
        {
            RALVENIXGameConstants.gameModePF = GameModePF.CITY_DRIVING;
            SceneManager.LoadScene("LevelSelect");

        }
        else if (RALVENIXGameConstants.gameModePF == GameModePF.CHALLENGE)
        {
            SceneManager.LoadScene("LevelSelect_Challenge");

        }
    }

    public void OpenChapterSelect()
    {

        // The chapter name is stored from the mode before the mode is reset to none below; after
        // that reset the mode can no longer tell which chapter was played.
        if(RALVENIXGameConstants.gameModePF == GameModePF.CITY_DRIVING)
        {
            PlayerPrefs.SetString("ChapterName", "Secret Code");
        }

        if (RALVENIXGameConstants.gameModePF == GameModePF.BLUEPRINTS_DRIVING)
        {
            PlayerPrefs.SetString("ChapterName", "Into The Future");
        }

        if (RALVENIXGameConstants.gameModePF == GameModePF.FREE_DRIVE)
        {
            PlayerPrefs.SetString("ChapterName", "Twin Cities");
        }

        GAHelper.LogEvent("Select Home", "Source", "End Screen", 1);
        RALVENIXGameConstants.gameState = GameStates.CHAPTER_SELECT;
        RALVENIXGameConstants.gameModePF = GameModePF.GAME_MODE_NONE;
        SceneManager.LoadScene("ChapterSelect");
    }

    /// <summary>
    /// Replay first records the chapter name and sends replay and start events, then reloads by
    /// mode. Challenge mode sets nothing and loads nothing here.
    /// </summary>
    public void Replay()
    {
        if (RALVENIXGameConstants.gameModePF == GameModePF.CITY_DRIVING)
        {
            PlayerPrefs.SetString("ChapterName", "Secret Code");
        }

        if (RALVENIXGameConstants.gameModePF == GameModePF.BLUEPRINTS_DRIVING)
        {
            PlayerPrefs.SetString("ChapterName", "Into The Future");
        }

        if (RALVENIXGameConstants.gameModePF == GameModePF.FREE_DRIVE)
        {
            PlayerPrefs.SetString("ChapterName", "Twin Cities");
        }

        if (RALVENIXGameConstants.gameModePF == GameModePF.CITY_DRIVING)
        {
            GAHelper.LogEvent("SC Replay : " + GameManager.gameManager.thisLevelNumber, "Source", "End Screen", 1);
            GAHelper.LogEvent("SC Start : " + GameManager.gameManager.thisLevelNumber, "Source", "LevelSelect", 1);
            GAHelper.LogEvent("SC Start : " + GameManager.gameManager.thisLevelNumber, "Opening Coin Balance", ScoreManager.GetCoinBalance().ToString(), 1);
        }
        if (RALVENIXGameConstants.gameModePF == GameModePF.BLUEPRINTS_DRIVING)
        {
            GAHelper.LogEvent("ITF Replay", "Source", "End Screen", 1);
            GAHelper.LogEvent("ITF Start", "Source", "End Screen", 1);
        }
        if (RALVENIXGameConstants.gameModePF == GameModePF.FREE_DRIVE)
        {
            GAHelper.LogEvent("TC Replay", "Source", "End Screen", 1);
            GAHelper.LogEvent("TC Start", "Source", "End Screen", 1);
        }

        if (RALVENIXGameConstants.gameModePF == GameModePF.CITY_DRIVING)
        {
            // For city driving with the free-drive flag, a base scene loads in single mode and
            // Level_free loads additively on top of it. Otherwise LevelDataManager restarts the
            // current level number.
            if(RALVENIXGameConstants.isPlayingFreeDrive)
            {
                int sceneIndex = UnityEngine.Random.Range(0, 1);
                if (sceneIndex == 0)
                {
                    SceneManager.LoadScene("roadsigns");
                }
                else
                {
                    SceneManager.LoadScene("roadsigns_dusk");
                }
                SceneManager.LoadScene("Level_free", LoadSceneMode.Additive);
            }
            else
            {
                LevelDataManager.instance.RestartLevel(GameManager.gameManager.thisLevelNumber);
            }
        }
        else if (RALVENIXGameConstants.gameModePF == GameModePF.FREE_DRIVE)
        {
            OpenFreeDrive();
        }
        else if (RALVENIXGameConstants.gameModePF == GameModePF.BLUEPRINTS_DRIVING)
        {
            OpenBluePrintsDriving();
        }
    }

    public void OpenNextLevel()
    {

        // Forces a garbage collection before the next level loads.
        GC.Collect();
        RALVENIXGameConstants.startLevelNo = GameManager.gameManager.nextLevelNumber;
        // startLevelNo is set before this check and stays set even when it returns. Levels past
        // Grace_plays need a connection; offline, only the popup is shown and nothing loads.
        if (RALVENIXGameConstants.startLevelNo > RALVENIXGameConstants.Grace_plays && Application.internetReachability == NetworkReachability.NotReachable)
        {
            noInternetPopup.SetActive(true);
            Debug.Log("No Internet");
            return;
        }

        // In city driving, level 51 does not exist as a next level, so the player goes back to
        // chapter selection with no start events.
        if(GameManager.gameManager.nextLevelNumber == 51 && RALVENIXGameConstants.gameModePF == GameModePF.CITY_DRIVING)
        {
            SceneManager.LoadScene("ChapterSelect");
            return;
        }

        GAHelper.LogEvent("SC Start : " + GameManager.gameManager.nextLevelNumber, "Source", "End Screen", 1);
        GAHelper.LogEvent("SC Start : " + GameManager.gameManager.nextLevelNumber, "Opening Coin Balance", ScoreManager.GetCoinBalance().ToString(), 1);


        // The start events are sent with the next level number before the load is handed to
        // LevelDataManager.
        LevelDataManager.instance.LoadNextLevel(GameManager.gameManager.nextLevelNumber);
    }

    public void DriveNowUnlockedCar()
    {
        // Uses exactly the same path as Next, including the offline gate and the level-51 return.
        OpenNextLevel();
    }

    public void OpenSettings()
    {
        GAHelper.LogEvent("Select Settings", "Source", "End Screen", 1);

        // Settings loads additively over the end screen.
        SceneManager.LoadScene("Settings", LoadSceneMode.Additive);
    }

    public void LoadYoYo()
    {
        yoyoClickURL = "https://play.google.com/store/apps/details?id=com.example.parkinggame";
        if (RALVENIXYoYocaching.yoyoLoaded)
        {
            // The index rotates through the cached promos. If the stored index is past the last
            // promo (yoyoCount - 1) it wraps to 0. For example, with 3 promos and a stored index
            // of 3, promo 0 is shown and 1 is saved for next time. With a count of 0, every index
            // wraps to 0.
            int i = PlayerPrefs.GetInt("currentyoyocount", 0);
            if (i > (PlayerPrefs.GetInt("yoyoCount", 0) - 1))
            {
                i = 0;
            }

            // A promo whose image failed to download has no file; the image stays as it was.
            if (File.Exists(Application.persistentDataPath + "/yoyoImg_" + i + ".yoyo"))
            {
                byte[] pngShot = File.ReadAllBytes(Application.persistentDataPath + "/yoyoImg_" + i + ".yoyo");
                // The starting size is not kept: LoadImage resizes the texture to the dimensions
                // of the decoded file.
                Texture2D texture = new Texture2D(250, 250, TextureFormat.RGBA32, false);
                texture.LoadImage(pngShot);

                yoyoRawImage.texture = texture;
            }
            // The URL is read for the same index even when no image file exists, and an empty
            // value falls back to the default link.
            yoyoClickURL = PlayerPrefs.GetString("yoyo_click_url" + i);

            if (string.IsNullOrEmpty(yoyoClickURL)) {
                print("kali");
                yoyoClickURL = "https://play.google.com/store/apps/details?id=com.example.parkinggame";
			}
            // The index is advanced and saved after use, so the next end screen shows the
            // following promo.
            i++;
            PlayerPrefs.SetInt("currentyoyocount", i);
        }

    }

    public void RateUs()
    {

        // The rating link opens only when online; offline, an alert is shown instead.
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            Application.OpenURL(RALVENIXGameConstants.RateUsLink);
        }
        else
        {
            EtceteraAndroid.showAlert("NO INTERNET CONNECTION.", "YOU ARE NOT CONNECTED TO INTERNET. TRY AGAIN LATER.", "OK");
        }
    }

    public void IAP_NoAds()
    {

        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            GAHelper.LogEvent("Get Essential-No Ads","Source","GameOver",1);
            GAHelper.LogRichEvent("Get IAP Essential-No Ads");
            // The lambda runs later, when the store replies, by which point the player may have
            // left this screen. On success both the banner and the exit ad are destroyed using the
            // phone or tablet IDs, and the no-ads flag is set.
            IAP.purchaseNonconsumableProduct(RALVENIXGameConstants.IAP_NoAds, (didSucceed, error) =>
            {
                Debug.Log("Purchasing: " + RALVENIXGameConstants.IAP_NoAds);
                if (didSucceed)
                {
                    MoPub.destroyBanner(DeviceSize.isPhone() ? RALVENIXGameConstants.mopubBannerPhoneID : RALVENIXGameConstants.mopubBannerTabID);
                    MoPub.destroyBanner(DeviceSize.isPhone() ? RALVENIXGameConstants.mopubExitAdPhoneID : RALVENIXGameConstants.mopubExitAdTabID);

                    RALVENIXGameConstants.NoAdsPurchased = true;
                    
                    noAdsButton.SetActive(false);
                    GAHelper.LogRichEvent("Buy IAP Essential-No Ads");                    
                    GAHelper.LogEvent("Buy IAP Essential-No Ads", "GamePlayCount", RALVENIXGameConstants.GamePlayCounter.ToString(), 1);
                    GAHelper.LogEvent("Buy IAP Essential-No Ads", "Last unlocked level", RALVENIXGameConstants.ChapterName() + ":" + RALVENIXGameConstants.lastUnlockedLevel, 1);
                    GAHelper.LogEvent("Buy IAP Essential-No Ads", "Coin Balance", ScoreManager.GetCoinBalance().ToString(), 1);
                    GAHelper.LogEvent("Buy IAP Essential-No Ads", "Session-" + RALVENIXGameConstants.SessionCounter, "Days -" + DateMaster.instance.returnDays(), 1);
                    GAHelper.LogEvent("Buy IAP Essential-No Ads", "Source", "End Screen", 1);

                    GAHelper.LogEvent("Buy In-App Purchase", "Tapped");
                }
                else
                {
                    Debug.Log("Purchase Error: " + error);
                }
            });
        }
        else
        {
            EtceteraAndroid.showAlert("NO INTERNET CONNECTION.", "YOU ARE NOT CONNECTED TO INTERNET. TRY AGAIN LATER.", "OK");
        }

    }

    public void IAP_Combo()
    {
        
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            GAHelper.LogEvent("Get IAP Best Deal (All Car + No Ads)","Source","Gameover",1);
            GAHelper.LogRichEvent("Get IAP Best Deal (All Car + No Ads)");
            // On success the combo both sets the combo and no-ads flags and unlocks all content:
            // both chapters, their popups marked as shown, the password count and every car.
            IAP.purchaseNonconsumableProduct(RALVENIXGameConstants.IAP_Combo_MegaPack, (didSucceed, error) =>
            {
                Debug.Log("Purchasing: " + RALVENIXGameConstants.IAP_Combo_MegaPack);
                if (didSucceed)
                {
                    MoPub.destroyBanner(DeviceSize.isPhone() ? RALVENIXGameConstants.mopubBannerPhoneID : RALVENIXGameConstants.mopubBannerTabID);
                    MoPub.destroyBanner(DeviceSize.isPhone() ? RALVENIXGameConstants.mopubExitAdPhoneID : RALVENIXGameConstants.mopubExitAdTabID);
                    RALVENIXGameConstants.ComboPurchased = true;
                    RALVENIXGameConstants.NoAdsPurchased = true;
                    
                    ComboButton.SetActive(false);
                    noAdsButton.SetActive(false);
                    GameServicesHelper.UnlockAchievements(RALVENIXGameConstants.ACH_The_Galactic_Collector);

                    GAHelper.LogRichEvent("Buy IAP Best Deal (All Car + No Ads)");
                    GAHelper.LogEvent("Buy IAP Best Deal (All Car + No Ads)", "GamePlayCount", RALVENIXGameConstants.GamePlayCounter.ToString(), 1);
                    GAHelper.LogEvent("Buy IAP Best Deal (All Car + No Ads)", "Last unlocked level", RALVENIXGameConstants.ChapterName() + ":" + RALVENIXGameConstants.lastUnlockedLevel, 1); ;
                    GAHelper.LogEvent("Buy IAP Best Deal (All Car + No Ads)", "Coin Balance", ScoreManager.GetCoinBalance().ToString(), 1);
                    GAHelper.LogEvent("Buy IAP Best Deal (All Car + No Ads)", "Session-" + RALVENIXGameConstants.SessionCounter, "Days -" + DateMaster.instance.returnDays(), 1);
                    GAHelper.LogEvent("Buy IAP Best Deal (All Car + No Ads)", "Source", "End Sceen", 1);

                    GAHelper.LogEvent("Buy In-App Purchase", "Tapped");

                    RALVENIXGameConstants.ComboPurchased = true;
                    RALVENIXGameConstants.TwinCitiesUnlocked = true;
                    RALVENIXGameConstants.IntoTheFutureUnlocked = true;
                    RALVENIXGameConstants.TwinCitiesPopupShown = true;
                    RALVENIXGameConstants.IntoTheFuturePopupShown = true;
                    RALVENIXGameConstants.CollectedPasswordCount = 30;

                    // Each car is marked unlocked with all of its unlock-method flags cleared. The
                    // unlock is also written per car under "CarIsUnlock_" plus the car name, and
                    // saved inside the loop so that each write is committed straight away.
                    for(int i = 0; i < CarProperties._instance.Cars.Length; ++i)
                    {
                        CarProperties._instance.Cars[i]._IsCarUnlocked = true;
                        CarProperties._instance.Cars[i]._UnlockByIAP = false;
                        CarProperties._instance.Cars[i]._UnlockByCoin = false;
                        CarProperties._instance.Cars[i]._UnlockByBluePrints = false;

                        P31Prefs.setBool("CarIsUnlock_" + CarProperties._instance.Cars[i]._CarName, true);
                        PlayerPrefs.Save();
                    }

                }
                else
                {
                    Debug.Log("Purchase Error: " + error);
                }
            });
        }
        else
        {
            EtceteraAndroid.showAlert("NO INTERNET CONNECTION.", "YOU ARE NOT CONNECTED TO INTERNET. TRY AGAIN LATER.", "OK");
        }
    }

    private Sprite GetSpriteFromResources(string name)
    {
        Texture2D texture;

        // The asset must exist in Resources and be a Texture2D. Otherwise texture is null and
        // Sprite.Create fails.
        texture = Resources.Load(name) as Texture2D;
        return Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(texture.width / 2, texture.height / 2), 100);
    }

    public void FeedbackButton()
    {
        // Feedback opens only when online; offline, an alert is shown.
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            GAHelper.LogEvent("Open Feedback", "Tapped");

            FeedbackPanel.SetActive(true);
        }

        else
        {
            EtceteraAndroid.showAlert("NO INTERNET CONNECTION.", "YOU ARE NOT CONNECTED TO INTERNET. TRY AGAIN LATER.", "OK");
        }
    }

    public void Garage()
    {
        GAHelper.LogEvent("Open Garage", "Source", "Game Over", 1);
        // GarageFromLevelEnd is set before the garage loads, so the garage can tell it was opened
        // from the end screen. It loads in single mode, replacing this screen.
        RALVENIXGameConstants.GarageFromLevelEnd = true;
        SceneManager.LoadScene("Garage");
    }

    /// <summary>
    /// A promo click is logged with image URL, session, day and progress, then yoyoClickURL as set
    /// by LoadYoYo is opened. Offline, only an alert is shown.
    /// </summary>
    public void Yoyo()
    {
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {

            GAHelper.LogEvent("Promo Clicked", "Image URL", PlayerPrefs.GetString("yoyoimageurl"), 1);
            GAHelper.LogEvent("Promo Clicked", "Session", RALVENIXGameConstants.SessionCounter.ToString(), 1);
            GAHelper.LogEvent("Promo Clicked", "Day", DateMaster.instance.returnDays().ToString(), 1);
            GAHelper.LogEvent("Promo Clicked", "Last Unlocked Level", string.Format("Chapter {0}:{1}", RALVENIXGameConstants.ChapterName(), RALVENIXGameConstants.lastUnlockedLevel), 1);


            Application.OpenURL(yoyoClickURL);
        }
        else
        {
            EtceteraAndroid.showAlert("NO INTERNET CONNECTION.", "YOU ARE NOT CONNECTED TO INTERNET. TRY AGAIN LATER.", "OK");
        }

    }

    public void DoubleYourCoins()
    {
        print("Inside DOUBLE COIN*****");
        // The video plays only when online and IronSource reports one available. isDoubleCoin is
        // set just before ShowRewardedVideo. Offline results are logged only for city driving.
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            if (IronSource.Agent.isRewardedVideoAvailable())
            {
                RALVENIXGameConstants.isDoubleCoin = true;
                RALVENIXAdHelper.ShowRewardedVideo();
            }
            else
            {
                GAHelper.LogEvent("Double Coins", "SC :" + GameManager.gameManager.thisLevelNumber, "No Video Available", 1);
                EtceteraAndroid.showAlert("No Video Available.", "Please Try Again Later.", "OK");                
            }
        }
        else
        {
            if(RALVENIXGameConstants.gameModePF == GameModePF.CITY_DRIVING)
            {
                GAHelper.LogEvent("Double Coins", "SC :" + GameManager.gameManager.thisLevelNumber, "No Internet", 1);
            }
            EtceteraAndroid.showAlert("NO INTERNET CONNECTION.", "YOU ARE NOT CONNECTED TO INTERNET. TRY AGAIN LATER.", "OK");
        }
    }

   
    /// <summary>
    /// Hides the button so doubling happens once per screen, sends events by chapter, and counts
    /// videos per level under separate keys for city driving and challenge.
    /// </summary>
    public void RewardDoubleCoins()
    {
        doubleCoinButton.gameObject.SetActive(false);
        if (RALVENIXGameConstants.ChapterName() == "Secret Code")
        {
            GAHelper.LogEvent("Double Coins", "SC : " + GameManager.gameManager.thisLevelNumber);
        }
        else if (RALVENIXGameConstants.ChapterName() == "Into The Future")
        {
            GAHelper.LogEvent("Double Coins", "ITS", string.Format("{0}", RALVENIXGameConstants.ChapterName()), 1);
        }

        GAHelper.LogEvent("Coins Earned Levelwise", RALVENIXGameConstants.ChapterName() + ":" + GameManager.gameManager.thisLevelNumber + " video", totalCoinsEarned.ToString(), 1);

        if(RALVENIXGameConstants.gameModePF == GameModePF.CITY_DRIVING)
        {
            doubleCoinVideoCount = PlayerPrefs.GetInt(RALVENIXGameConstants.KEY_DOUBLECOINVIDEOCOUNT + "Level_1_" + GameManager.gameManager.thisLevelNumber);
            doubleCoinVideoCount++;
            PlayerPrefs.SetInt(RALVENIXGameConstants.KEY_DOUBLECOINVIDEOCOUNT + "Level_1_" + GameManager.gameManager.thisLevelNumber, doubleCoinVideoCount);
        }
        else if(RALVENIXGameConstants.gameModePF == GameModePF.CHALLENGE)
        {
            doubleCoinVideoCount = PlayerPrefs.GetInt(RALVENIXGameConstants.KEY_DOUBLECOINVIDEOCOUNT + "Level_2_" + GameManager.gameManager.thisLevelNumber);
            doubleCoinVideoCount++;
            PlayerPrefs.SetInt(RALVENIXGameConstants.KEY_DOUBLECOINVIDEOCOUNT + "Level_2_" + GameManager.gameManager.thisLevelNumber, doubleCoinVideoCount);
        }

        // The balance is increased by the current total, which is the extra amount that doubles
        // the payout. With a total of 75, the balance gains 75, the texts go from 50 and 25 to 100
        // and 50, and the total shows 150. int.Parse throws if either text is not a plain integer.
        P31Prefs.setInt(RALVENIXGameConstants.KEY_COINBALANCE, ScoreManager.GetCoinBalance()+totalCoinsEarned );
        LevelRewardText.text = (2 * int.Parse(LevelRewardText.text)).ToString();
        LevelBonusText.text = (2 * int.Parse(LevelBonusText.text)).ToString();
        totalCoinsEarned = 2 * (totalCoinsEarned);
        TotalCoinText.text = totalCoinsEarned.ToString();
        coinBalance.text = ScoreManager.GetCoinBalance().ToString();

    }

    public void NoInternetCloseBtn()
    {
        noInternetPopup.SetActive(false);
    }

    public void DailyRewardButton()
    {
        GAHelper.LogEvent("Daily Reward - Shown", "Source", "End Screen", 1);
        MoPub.showBanner(DeviceSize.isPhone() ? RALVENIXGameConstants.mopubBannerPhoneID : RALVENIXGameConstants.mopubBannerTabID, false);
        RALVENIXGameConstants.isRewardFromStore = true;
        // An existing daily-rewards interface is reused by re-enabling its canvas; otherwise the
        // DailyReward scene is loaded additively. Both paths set the flags that mark where the
        // rewards were opened from.
        if (FindObjectOfType<NiobiumStudios.DailyRewardsInterface>() == null)
        {
            RALVENIXGameConstants.ShowingDailyRewardsFromFreeGift = true;
            SceneManager.LoadScene("DailyReward", LoadSceneMode.Additive);
        }
        else
        {
            FindObjectOfType<NiobiumStudios.DailyRewardsInterface>().canvas.gameObject.SetActive(true);
            RALVENIXGameConstants.ShowingDailyRewardsFromFreeGift = true;
        }        
    }

    public void RateUsLater()
    {
        RateUsPanel.SetActive(false);
    }
    /// <summary>
    /// The popup closes and RateUsDone is set only when online, and setting that flag stops
    /// CheckForRateUsPopup from showing the popup again. RateUsLater just closes the panel with no
    /// flags set.
    /// </summary>
    public void RateUsNow()
    {
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            RateUsPanel.SetActive(false);
            RALVENIXGameConstants.RateUsDone = true;
            Application.OpenURL(RALVENIXGameConstants.RateUsLink);
        }
        else
        {
            EtceteraAndroid.showAlert("NO INTERNET CONNECTION.", "YOU ARE NOT CONNECTED TO INTERNET. TRY AGAIN LATER.", "OK");
        }
    }

    /// <summary>
    /// Loading is requested additively first, the mode and state are switched to free drive and
    /// gameplay, and the coroutine then loads the actual scenes.
    /// </summary>
    public void OpenFreeDrive()
    {
        SceneManager.LoadScene("Loading", LoadSceneMode.Additive);
        RALVENIXGameConstants.gameModePF = GameModePF.FREE_DRIVE;
        RALVENIXGameConstants.gameState = GameStates.GAME_PLAY;
        StartCoroutine(StartSceneCoFreeRoam("FreeDriveCity2"));
    }

    IEnumerator StartSceneCoFreeRoam(string levelScene)
    {


        // The short wait gives the additively requested Loading scene time to come in before the
        // single-mode load replaces everything.
        yield return new WaitForSeconds(0.1f);

        // The base scene is picked by LastRoamCity. For any value other than "old" or "new", no
        // base scene loads, and the level and HUD are added on top of whatever is open.
        if (RALVENIXGameConstants.LastRoamCity == "old")
        {
            SceneManager.LoadScene("roadsigns");
        }
        else if (RALVENIXGameConstants.LastRoamCity == "new")
        {
            SceneManager.LoadScene("roadsigns_New");
        }
        // All loads are requested in the same step; Unity applies a LoadScene request on the next
        // frame, so the additive scenes are queued alongside the single-mode one.
        SceneManager.LoadScene(levelScene, LoadSceneMode.Additive);
        SceneManager.LoadScene("HUD", LoadSceneMode.Additive);
    }

    IEnumerator StartSceneCo(string levelScene)
    {

        int tempRandomLevel = UnityEngine.Random.Range(0, 2);

        yield return new WaitForSeconds(0.1f);

        // Blueprints driving always uses the new base scene, with the given level and HUD loaded
        // additively.
        SceneManager.LoadScene("roadsigns_New");
        SceneManager.LoadScene(levelScene, LoadSceneMode.Additive);
        SceneManager.LoadScene("HUD", LoadSceneMode.Additive);
    }

    /// <summary>
    /// Same sequence as free drive, but it switches to blueprints mode and always loads
    /// FreeDriveCity1.
    /// </summary>
    public void OpenBluePrintsDriving()
    {
        SceneManager.LoadScene("Loading", LoadSceneMode.Additive);
        RALVENIXGameConstants.gameModePF = GameModePF.BLUEPRINTS_DRIVING;
        RALVENIXGameConstants.gameState = GameStates.GAME_PLAY;
        StartCoroutine(StartSceneCo("FreeDriveCity1"));
    }
}
