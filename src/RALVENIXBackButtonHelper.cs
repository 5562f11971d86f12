/*
 * Watches for the back key each frame and performs one closing or navigation step per press. It
 * chooses that step from the shared flags in RALVENIXGameConstants (store, settings, daily
 * rewards, game mode, garage origin) and from the active scene name. The checks run from the
 * innermost overlay outwards: the game-over feedback panel, then the store or daily rewards, then
 * scene popups, and a scene change only when nothing is open. Most branches that close something
 * return at once, so the same press does not also navigate. Scene changes set
 * RALVENIXGameConstants.gameState before loading, and only the first copy of this object is kept.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


/// <summary>
/// Persistent singleton that turns the Android back key (reported as KeyCode.Escape) into one step
/// of closing or going back, decided from the shared flags in RALVENIXGameConstants and the active
/// scene name.
/// </summary>
public class RALVENIXBackButtonHelper : MonoBehaviour
{
	/// <summary>
	/// Holds the first instance. Awake uses it to keep that one and destroy any later copy, such as
	/// one placed in a scene that is loaded again.
	/// </summary>
	private static RALVENIXBackButtonHelper instance = null;

	void Awake()
	{
		// Unity's object bool test is false for null and for a destroyed object, so a destroyed
		// former instance lets this one take over.
		if (instance)
		{
			Destroy (gameObject);
			return;
		}

		instance = this;
		// Keeps the handler alive across scene loads so the back key is handled in every scene.
		DontDestroyOnLoad (gameObject);
	}

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		// GetKeyDown is true only on the frame of the press, so holding the key still performs a
		// single step.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			// if game over screen feedback panel active, just disable it 
			if (GameOver._inst != null && GameOver._inst.FeedbackPanel.activeSelf)
			{
				// This check comes before every other one, so an open feedback panel is closed
				// even if a store, settings or daily reward flag is also set.
				FeedbackScript.feedbackScript.HideFeedBackPanel();
				return;
			}

			// While the store is loaded, an open daily rewards panel is closed first. Otherwise
			// the store runs its own back step, and the flag is cleared here so the next press is
			// routed past the store.
			if (RALVENIXGameConstants.isStoreLoaded)
			{
				if(RALVENIXGameConstants.DailyRewardOpen)
				{
					NiobiumStudios.DailyRewardsInterface.instance.CloseDailyRewards();	
				}
				else{
				Store._store.BackButton();
				RALVENIXGameConstants.isStoreLoaded = false;
				}
			}
			else if(RALVENIXGameConstants.DailyRewardOpen)
			{
				// With the store closed, an open daily rewards panel consumes the press before any
				// scene popup or scene change is considered.
				NiobiumStudios.DailyRewardsInterface.instance.CloseDailyRewards();	
			}
			else
			{
				if (RALVENIXGameConstants.gameModePF == GameModePF.FREE_DRIVE)
				{
					// LoadScene completes in a later frame, so the active scene name read just
					// below is still the old one. The two free-drive steps therefore do not chain
					// on a single press.
					if(SceneManager.GetActiveScene().name == "InfoScreen")
					{
						SceneManager.LoadScene("InterimScreen");
					}

					if(SceneManager.GetActiveScene().name == "InterimScreen")
					{
						SceneManager.LoadScene("GameOver");
					}
				}
				else if (RALVENIXGameConstants.gameModePF == GameModePF.BLUEPRINTS_DRIVING)
				{

				}


				//clost the no internet popup
				if (SceneManager.GetActiveScene().name == "LevelSelect")
				{
					// Closing the popup consumes the press, and the level select scene stays.
					if (LevelSelect.instance.noInternetPopup.activeSelf)
					{
						LevelSelect.instance.noInternetPopup.SetActive (false);
						return;
					}
				}

				if (SceneManager.GetActiveScene().name == "GameOver")
				{
					if (GameOver._inst.noInternetPopup.activeSelf)
					{
						GameOver._inst.noInternetPopup.SetActive (false);
						return;
					}
				}
				
				if (SceneManager.GetActiveScene().name == "GameOver")
				{
					// On GameOver with no popup open, the press is consumed and nothing further
					// happens.
					return;
				}

				if (RALVENIXGameConstants.isStoreLoaded && !RALVENIXGameConstants.SettingsOpen)
				{
					RALVENIXGameConstants.isStoreLoaded = false;

					if (SceneManager.GetActiveScene().name == "ChapterSelect" ||
					    SceneManager.GetActiveScene().name == "Garage" ||
					    SceneManager.GetActiveScene().name == "roadsigns" ||
					    SceneManager.GetActiveScene().name == "roadsigns_dusk" ||
					    SceneManager.GetActiveScene().name == "LevelSelect" ||
					    SceneManager.GetActiveScene().name == "LevelSelect_Challenge")
					{
						// The banner call gets false for the listed menu scenes and true for any
						// other scene. After that, the Store scene is unloaded, which leaves the
						// scene beneath it in place.
						MoPub.showBanner(DeviceSize.isPhone()?RALVENIXGameConstants.mopubBannerPhoneID:RALVENIXGameConstants.mopubBannerTabID, false);
					}
					else
					{
						MoPub.showBanner(DeviceSize.isPhone()?RALVENIXGameConstants.mopubBannerPhoneID:RALVENIXGameConstants.mopubBannerTabID, true);
					}

					SceneManager.UnloadScene ("Store");
				}
				else if (RALVENIXGameConstants.SettingsOpen)
				{
					// The flag is cleared before GoBack so that the next press is not routed to
					// settings again.
					RALVENIXGameConstants.SettingsOpen = false;
					Settings.settings.GoBack();
					
				}
				#region handling back key in all scenes

				#region going from day select to chapter screen
				// if on day select scene, go to intro
				else if (SceneManager.GetActiveScene().name == "ChapterSelect" && !RALVENIXGameConstants.isStoreLoaded)
				{
					// if no internet popup active, just close it, do not go to intro
					if (ChapterSelect._inst.updatePanel.activeSelf)
					{
						// Popups here close one per press, in this order: update panel,
						// no-internet popup, blueprints locked panel, free-drive popups, then the
						// permission popup.
						ChapterSelect._inst.updatePanel.SetActive (false);
						return;
					}

					if (ChapterSelect._inst.noInternetPopup.activeSelf)
					{
						ChapterSelect._inst.noInternetPopup.SetActive (false);
						return;
					}


					if (ChapterSelect._inst.bluePrintsLockedPanel.activeSelf)
					{
						ChapterSelect._inst.bluePrintsLockedPanel.SetActive (false);
						return;
					}
					if (ChapterSelect._inst.FreeDriveLockedPopUp.activeInHierarchy || ChapterSelect._inst.FreeDriveUnLockedPopUp.activeInHierarchy)
					{
						ChapterSelect._inst.FreeDriveLockedPopUp.SetActive (false);
						ChapterSelect._inst.FreeDriveUnLockedPopUp.SetActive (false);
						return;
					}

					if (ChapterSelect._inst.permissionPopup.activeInHierarchy)
					{
						// For the permission popup, the press triggers the permission request
						// instead of hiding the popup.
						ChapterSelect._inst.RequestPermission();
						return;
					}

					if (RALVENIXGameConstants.SettingsOpen)
					{
						RALVENIXGameConstants.SettingsOpen = false;
						Settings.settings.GoBack();
					}
					else
					{
						// With nothing open, chapter select backs out to Intro.
						RALVENIXGameConstants.gameState = GameStates.INTRO;
						SceneManager.LoadScene ("Intro");
					}
				}
				#endregion

				#region going from level select to chapter select
				// if on level select, go to day select
				else if (SceneManager.GetActiveScene().name == "LevelSelect" || SceneManager.GetActiveScene().name == "LevelSelect_Challenge"
				         )
				{
					if (!RALVENIXGameConstants.isStoreLoaded)
					{
						if (RALVENIXGameConstants.SettingsOpen)
						{
							RALVENIXGameConstants.SettingsOpen = false;
							Settings.settings.GoBack();
						}
						else if(RALVENIXGameConstants.DailyRewardOpen)
						{
							NiobiumStudios.DailyRewardsInterface.instance.CloseDailyRewards();	
						}
						else
						{
							// Leaving for chapter select sets the state and also clears the game
							// mode to GAME_MODE_NONE.
							RALVENIXGameConstants.gameState = GameStates.CHAPTER_SELECT;
							RALVENIXGameConstants.gameModePF = GameModePF.GAME_MODE_NONE;
							SceneManager.LoadScene ("ChapterSelect");
						}
					}
				}
				#endregion

				#region go from gameover to level select
				// if on game over, go to level select
				else if (SceneManager.GetActiveScene().name == "GameOver")
				{
					if (RALVENIXGameConstants.isStoreLoaded)
					{
						RALVENIXGameConstants.isStoreLoaded = false;
						SceneManager.UnloadScene ("Store");
					}
					else
					{
						if (GameOver._inst.FeedbackPanel.activeInHierarchy)
						{
							FeedbackScript.feedbackScript.HideFeedBackPanel();
							return;
						}
						RALVENIXGameConstants.gameState = GameStates.LEVEL_SELECT;
						SceneManager.LoadScene ("LevelSelect");
					}
				}
				#endregion

				#region going from garage to level select
				// if on garage scene, go to level select
				else if (SceneManager.GetActiveScene().name == "Garage" && !RALVENIXGameConstants.isStoreLoaded)
				{
					// This branch does not return, so the press that dismisses the car or coin
					// popup also leaves the garage through the checks below.
					if (BaseGarage._inst.CarLockedPopUp.activeInHierarchy || BaseGarage._inst.NotEnoughCoinsSlider.activeInHierarchy)
					{
						BaseGarage._inst.LaterCar();
						BaseGarage._inst.LaterColorSlider();
					}

					// Challenge mode goes to LevelSelect_Challenge and free drive goes to
					// LevelSelect, whatever the origin flags say. The origin flags are only
					// consulted for other modes.
					if (RALVENIXGameConstants.gameModePF == GameModePF.CHALLENGE)
					{
						RALVENIXGameConstants.GarageFromLevelSelect = false;
						RALVENIXGameConstants.gameState = GameStates.LEVEL_SELECT;
						SceneManager.LoadScene ("LevelSelect_Challenge");
						
						return;
					}
					if (RALVENIXGameConstants.gameModePF == GameModePF.FREE_DRIVE)
					{
						RALVENIXGameConstants.GarageFromLevelSelect = false;
						RALVENIXGameConstants.gameState = GameStates.LEVEL_SELECT;
						SceneManager.LoadScene ("LevelSelect");
					}
					else if (RALVENIXGameConstants.GarageFromLevelSelect)
					{
						RALVENIXGameConstants.GarageFromLevelSelect = false;
						RALVENIXGameConstants.gameState = GameStates.LEVEL_SELECT;
						if (RALVENIXGameConstants.gameModePF == GameModePF.FREE_DRIVE)
						{
							SceneManager.LoadScene ("LevelSelect");
						}
						else if (RALVENIXGameConstants.gameModePF == GameModePF.CHALLENGE)
						{
							SceneManager.LoadScene ("LevelSelect_Challenge");
						}
					}
					else if (RALVENIXGameConstants.GarageFromLevelEnd)
					{
						// Both origin flags are cleared so that a later garage visit starts
						// without a stale origin.
						RALVENIXGameConstants.GarageFromLevelSelect = false;
						RALVENIXGameConstants.GarageFromLevelEnd = false;
						
						RALVENIXGameConstants.gameState = GameStates.LEVEL_SELECT;
						
						if (RALVENIXGameConstants.gameModePF == GameModePF.FREE_DRIVE)
						{
							SceneManager.LoadScene ("LevelSelect");
						}
						else if (RALVENIXGameConstants.gameModePF == GameModePF.CHALLENGE)
						{
							SceneManager.LoadScene ("LevelSelect_Challenge");
						}
					}
					else
					{
						// With no matching mode and no origin flag set, the garage falls back to
						// chapter select.
						RALVENIXGameConstants.gameState = GameStates.CHAPTER_SELECT;
						SceneManager.LoadScene ("ChapterSelect");
					}
				}
				#endregion

				#endregion

			}
		}
	}
	
	void OnDestroy()
	{

	}
}
