/*
 * Runs the car garage screen. It builds a list of every car sorted by garage number, shows one car
 * at a time by spawning its prefab, and sets the unlock buttons, blueprint progress, stat bars and
 * colour controls from that car's unlock flags. The shared static index of the shown car is the
 * state that every method reads: Start resolves it, _Next, _Previous and OpenCar move it, and
 * Init, _Next and _Previous redraw the screen for it. A saved key made of "CarIsUnlock_" plus the
 * car name marks a car as owned. After an unlock by coins, store purchase or blueprints, ReInit
 * reads those keys back into the car flags, rebuilds the list and calls Init one frame later.
 * SelectCar and BackToChapterSelectButton leave the screen, picking the next scene from entry
 * flags set before the garage opened.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Prime31;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// One instance is placed in the garage scene. Every panel, text, button and array referenced below
/// must be assigned in the inspector, because the methods use them directly. The list of cars, the
/// shown car's prefab and the on-screen state all live here, while the position of the shown car
/// lives in a shared static field so that it survives scene loads.
/// </summary>
public class BaseGarage : MonoBehaviour
{

    /// <summary>
    /// SelectCar shows this when the next level number is above the free grace plays and the device
    /// has no connection. In that case SelectCar leaves its entry flag set, so a later tap goes
    /// through the same check again.
    /// </summary>
    public GameObject noInternelPanel;

    /// <summary>
    /// Every car prefab instantiated by _PreInitializing, _Next, _Previous and OpenCar is placed at
    /// this transform's position and rotation, replacing the car held in CurrentVisibleCar.
    /// </summary>
    public Transform carSpawnPoint;
    /// <summary>
    /// Receives the shown car's speed followed by "mph". It is rewritten on every car change and by
    /// every Init pass.
    /// </summary>
    public Text CarSpeed;
    public Text CarHealth;
    /// <summary>
    /// Holds the blueprint message ("n BLUEPRINTS TO UNLOCK..." or "FIND n BLUEPRINTS"). Only the
    /// four cars handled by name in the blueprint switches write to it; for any other car it is
    /// hidden.
    /// </summary>
    public Text bluePrintsDisplayText;

	/// <summary>
	/// The price on the store button. Init, _Next and _Previous fill it from the car's carPrice.
	/// OpenCar and the interim-popup path in Init instead read a saved string keyed by car name
	/// plus "_IAP", falling back to a fixed default.
	/// </summary>
	public Text IAPButtonText;
	/// <summary>
	/// Shows the coin cost of the shown car, taken from its CoinValue whenever a coin-unlock layout
	/// is chosen.
	/// </summary>
	public Text CoinButtonText;

    /// <summary>
    /// Only one of these three colour panels is meant to be visible at a time: the preset colour
    /// buttons, the colour slider once it is bought, or the offer to buy the slider. Start, _Next,
    /// _Previous and the colour handlers switch between them.
    /// </summary>
    public GameObject ColorButtonParent;
    public GameObject ColorSliderParent;
    public GameObject ColorSliderPurchase;
    public Button ColorButton_1;
    public Button ColorButton_2;
    public Button ColorButton_3;
    public Button ColorButton_4;
    public Button ColorSliderButton;

    /// <summary>
    /// Colour computed by ColorSliderValueChange from the slider position. Only r, g and b are
    /// written, so its alpha stays at the value set in the inspector.
    /// </summary>
    public Color ColorFromSlider;
    /// <summary>
    /// Its value is saved per car under the car name plus "ColoSliderVal" and read back on each car
    /// change. ColorSliderValueChange maps values from 0 up to above 4 onto a colour path.
    /// </summary>
    public Slider ColorSlider;

    /// <summary>
    /// Works like ColorFromSlider, but it is driven by DemoSlider and only previews a colour on the
    /// car. Nothing is saved.
    /// </summary>
    public Color DemoColorFromSlider;
    public Slider DemoSlider;

	/// <summary>
	/// Store purchase button. It is shown only for cars whose _UnlockByIAP flag is set and that are
	/// still locked; IAPPurchaseButton handles the tap.
	/// </summary>
	public Button IAPButton;
	public Button CoinsButton;
	/// <summary>
	/// The drive button. Its label and sprite are rewritten every frame by Update, and it is shown
	/// only for unlocked cars or once a blueprint car has all its blueprints.
	/// </summary>
	public Button SelectCurrentCar;

	public GameObject unlockByLevel;
	public Text unlockByLevelText;
	/// <summary>
	/// Init, _Next, _Previous and OpenCar set whether these can be used after each move. At the
	/// first car Previous is disabled, and at the last car Next is disabled.
	/// </summary>
	public Button NextButton;
	public Button PreviousButton;
    /// <summary>
    /// Label over the unlock buttons. It is moved to the centred UnlockCarText position for a
    /// single button and offset to the right when both coin and store buttons are offered.
    /// </summary>
    public GameObject unlockCarText;

	/// <summary>
	/// Number of cars, set by _PreInitializing only after its first frame. Until then it is 0, so
	/// the unlock pass in Reiterate_Cars and ReInit covers no cars.
	/// </summary>
	private int CurrentListSize;
	/// <summary>
	/// Countdown for the Reiterate_Cars chain. It starts at the car count, and each pass decrements
	/// it after restarting the chain.
	/// </summary>
	private int counter;


	/// <summary>
	/// Refreshed every frame in Update, and straight after coin spending, from ScoreManager's
	/// balance.
	/// </summary>
	public Text coinBalance;

    /// <summary>
    /// The spawned prefab of the shown car. It is destroyed before each replacement, so this field
    /// always refers to the newest instance.
    /// </summary>
    [HideInInspector]
	public GameObject CurrentVisibleCar;

	/// <summary>
	/// Awake sets this only while it is empty, so the first garage to wake keeps it. Nothing in
	/// this class clears it.
	/// </summary>
	public static BaseGarage _inst;

	/// <summary>
	/// Needs at least six entries, because each stat refresh walks indices 0 to 5 and swaps each
	/// bar's sprite between barON and barOFF.
	/// </summary>
	public GameObject[] healthBars;
	public GameObject[] speedBars;
	/// <summary>
	/// Receives the car's CarPayOff value followed by " Coins".
	/// </summary>
	public Text CarPayOff;
	public Sprite barON;
	public Sprite barOFF;
	public GameObject[] selectCar;
	/// <summary>
	/// Indexed in garage order, one sprite per car. The sprite for the shown car goes to
	/// popupCarImage on start and on each step with _Next or _Previous.
	/// </summary>
	public Sprite[] carImages;
	/// <summary>
	/// Opened by CoinPurchaseButton when the balance is short. LaterCar closes it, or DisablePopup
	/// closes it 0.4 seconds after the store is opened from it.
	/// </summary>
	public GameObject CarLockedPopUp;

	/// <summary>
	/// Shows the 1-based position of the shown car. Update writes it every frame from carnumb.
	/// </summary>
	public Text CarNumber;
	private int carnumb;
	public Image popupCarImage;

	/// <summary>
	/// Panel holding the blueprint icons and number markers. It is shown for blueprint cars and
	/// hidden once they are unlocked.
	/// </summary>
	public GameObject bluePrintsObject;
	/// <summary>
	/// Icons for collected blueprints: icons 0 up to collected minus 1 are lit. The array needs at
	/// least as many entries as the largest collected count, or the lighting loops would index past
	/// its end.
	/// </summary>
	public GameObject[] blueprints;
	/// <summary>
	/// Number markers beside the blueprint icons. Three of the named blueprint cars show all of
	/// them, and the fourth hides all of them.
	/// </summary>
	public GameObject[] disablebluePrintNumbers;

	/// <summary>
	/// Holds every car from CarProperties, sorted by _CarNumbInGarage ascending, and is rebuilt
	/// from scratch on each pass. Start turns garage number n into index n - 1, so numbers must run
	/// 1, 2, 3 without gaps for that index to land on the same car. For example, numbers 1, 2 and 4
	/// would map the third car to index 3, past the end of a three-entry list.
	/// </summary>
	public List<_CarProperties> LocalGarageOrder = new List<_CarProperties>();

    /// <summary>
    /// Two-button layout: the store button sits at the right (x 72) and the coins button at the
    /// left (x -72), both 155 below the anchor. A Vector2 given to a Vector3 gets z 0.
    /// </summary>
    private Vector3 IAPButtonPosition = new Vector2(72, -155);
    private Vector3 CoinButtonPosition = new Vector3(-72,-155);

    /// <summary>
    /// A coins button alone is centred at x 0 and sits slightly lower at -164. UnlockCarText is the
    /// centred label position, while the two-button layouts in Init, _Next and _Previous move the
    /// label to x 103.8 instead.
    /// </summary>
    private Vector2 CoinsCenterPos = new Vector2(0, -164);
    private Vector2 UnlockCarText = new Vector2(0, 43f);


    /// <summary>
    /// Update puts WhiteSelected on the drive button when the shown car is the one being driven,
    /// and YellowUnselected otherwise.
    /// </summary>
    public Sprite WhiteSelected;
    public Sprite YellowUnselected;
    /// <summary>
    /// _Next, _Previous and OpenCar show it only when both the coins and store buttons are offered,
    /// and hide it for single-button layouts. Init leaves it as it was.
    /// </summary>
    public GameObject OrText;
	/// <summary>
	/// Popup shown by ColorSliderPurchaseButton when the balance is below the slider price.
	/// LaterColorSlider and ColorSliderStore close it.
	/// </summary>
	public GameObject NotEnoughCoinsSlider;
	public Text ComboPrice;
	/// <summary>
	/// Receives the shortfall message that CoinPurchaseButton writes before opening CarLockedPopUp.
	/// </summary>
	public Text carCost;
    public Text ColorSliderDynamic;
    /// <summary>
    /// Offer for the combined purchase. It is hidden in Start when already bought or under the
    /// unlock-count rule, and by IAP_Combo after a successful purchase.
    /// </summary>
    public GameObject ComboButton;
    /// <summary>
    /// Two alternative backgrounds. Start activates bg1 on phones and bg2 on other devices, so
    /// exactly one is visible.
    /// </summary>
    public Image bg1,bg2;

    /// <summary>
    /// Awake runs before Start, so the static instance and the hidden icons are in place before the
    /// first car is drawn.
    /// </summary>
    private void Awake(){
    
        if (_inst == null){

            _inst = this;
        }

        // Time.timeScale is global and keeps whatever value the previous scene left. Setting it to
        // 1 here keeps the Invoke delay used by CarPopUpStore, which counts scaled time, running.
        Time.timeScale = 1;

        // All blueprint icons start hidden. Init, _Next and _Previous hide them again before
        // lighting the ones for the shown car.
        foreach (GameObject bpic in blueprints) {
			
			bpic.SetActive (false);
		}

	}

	// Use this for initialization
	void Start () {

		// Shows the coin balance at once. Update then keeps it current every frame.
		coinBalance.text = ScoreManager.GetCoinBalance ().ToString ();

        ComboPrice.text = RALVENIXGameConstants.Combo_IAP;

        // Picks the first car to show. Normally this is the saved driven car; when the unlock blip
        // flag is set, it is the car the blip names instead. Garage numbers are 1-based, so garage
        // number 3 becomes index 2. If no saved driven car exists the garage opens on index 0, and
        // if no name matches, the index keeps whatever value the static held before.
        if (PlayerPrefs.HasKey("CurrentCar")){
			
			if (!RALVENIXGameConstants.CarUnlockBlip) {

				for (int i = 0; i < CarProperties._instance.Cars.Length; i++) {			

					if (PlayerPrefs.GetString ("CurrentCar") == CarProperties._instance.Cars [i]._CarName) {

						RALVENIXGameConstants.Last_Current_Index = CarProperties._instance.Cars[i]._CarNumbInGarage - 1;
					}
				}

			} else if (RALVENIXGameConstants.CarUnlockBlip) {
			
				for (int i = 0; i < CarProperties._instance.Cars.Length; i++) {			

					if (RALVENIXGameConstants.blipCarName == CarProperties._instance.Cars [i]._CarName) {
                        
						RALVENIXGameConstants.Last_Current_Index = CarProperties._instance.Cars[i]._CarNumbInGarage - 1;
					}
				}
				// The blip flag is consumed here, so the next visit to the garage goes back to the
				// saved driven car.
				RALVENIXGameConstants.CarUnlockBlip = false;

			}

		} else {

			RALVENIXGameConstants.Last_Current_Index = 0;
		}

		// StartCoroutine runs _PreInitializing at once up to its first yield. LocalGarageOrder is
		// therefore already filled and sorted when the lines below index it; the prefab spawn and
		// Init come one frame later.
		StartCoroutine (_PreInitializing ());

        

        Debug.Log("count : "+LocalGarageOrder.Count);
        Debug.Log ("last current val : " + RALVENIXGameConstants.Last_Current_Index);
        Debug.Log ("Coin Val : " + PlayerPrefs.GetInt (RALVENIXGameConstants.KEY_COINBALANCE));
		// Once the colour picker is bought, the slider panel replaces both the preset buttons and
		// the purchase offer.
		if (RALVENIXGameConstants.IsColorPickerPurchased) {
			ColorButtonParent.SetActive (false);
			ColorSliderPurchase.SetActive (false);
			ColorSliderParent.SetActive (true);
		}

		// Restores the saved slider position for this car. PlayerPrefs.GetFloat returns 0 for a
		// car with no saved value, which is the red end of the slider mapping.
		ColorSlider.value = PlayerPrefs.GetFloat(LocalGarageOrder[RALVENIXGameConstants.Last_Current_Index]._CarName + "ColoSliderVal");

        // Shows the coin price of the colour slider on its purchase offer.
        ColorSliderDynamic.text = RALVENIXGameConstants.colorsliderunlock_coins.ToString();


        // The combo offer is shown unless it was bought. The check that follows can hide it again.
        if(RALVENIXGameConstants.ComboPurchased){

            ComboButton.SetActive(false);

        }else{

			ComboButton.SetActive (true);
        }

        // Also hidden when more than 12 cars are unlocked and the no-ads purchase is owned, even
        // if the combo itself was not bought. With 13 unlocked cars and no-ads owned it is hidden;
        // with 12 it stays as set above.
        if (RALVENIXGameConstants.UnlockedCarsCount > 12 && RALVENIXGameConstants.NoAdsPurchased)
        {

            ComboButton.SetActive(false);

        }

        // DeviceSize.isPhone chooses the background: bg1 on phones, bg2 on everything else.
        if (!DeviceSize.isPhone())
        {

            bg1.gameObject.SetActive(false);
            bg2.gameObject.SetActive(true);

        }
        else
        {
            
            bg2.gameObject.SetActive(false);
            bg1.gameObject.SetActive(true);

        }

    }

	/// <summary>
	/// Builds the sorted list and applies the first saved unlock synchronously, then waits one
	/// frame before spawning the shown car and calling Init. Start depends on the part before the
	/// yield having run.
	/// </summary>
	IEnumerator _PreInitializing(){

        Debug.Log("PRE INIT");
		// Copies every car into the list, then sorts by garage number. LINQ's OrderBy is stable,
		// so cars sharing a number keep their CarProperties order.
		for (int i = 0; i < CarProperties._instance.Cars.Length; i++) {

			LocalGarageOrder.Add (CarProperties._instance.Cars [i]);
		}
		LocalGarageOrder =LocalGarageOrder.OrderBy (x => x._CarNumbInGarage).ToList ();

		// Updates only the first car whose saved unlock key is true, then starts Reiterate_Cars
		// and leaves the loop; the later passes of that chain apply the keys of the other cars. If
		// no car has a key set, the chain is not started and the flags keep their CarProperties
		// values.
		for (int i = 0; i < CarProperties._instance.Cars.Length; i++) {

			// hasKey is checked first, so a car with no saved key is treated as locked without
			// reading a value.
			if (P31Prefs.hasKey ("CarIsUnlock_" + CarProperties._instance.Cars [i]._CarName) && P31Prefs.getBool ("CarIsUnlock_" + CarProperties._instance.Cars [i]._CarName)) {
			
				// An unlocked car has all its unlock-by flags cleared, so in Init, _Next and
				// _Previous only the unlocked branch can match it.
				CarProperties._instance.Cars [i]._IsCarUnlocked = true;
				CarProperties._instance.Cars [i]._UnlockByCoin = false;
				CarProperties._instance.Cars [i]._UnlockByIAP  = false;
				CarProperties._instance.Cars [i]._UnlockByLevel = false;
				CarProperties._instance.Cars [i]._UnlockByBluePrints = false;
                StartCoroutine(Reiterate_Cars());
				break;
			}


		}

		// The prefab is spawned and Init runs only after this end-of-frame wait, once the list and
		// any started Reiterate_Cars pass have run their synchronous part.
		yield return new WaitForEndOfFrame ();
		 
		// CurrentListSize and counter get the car count only now. Before this point the unlock
		// loops in Reiterate_Cars and ReInit see a size of 0.
		CurrentListSize = CarProperties._instance.Cars.Length;
		counter = CurrentListSize;
			Destroy(CurrentVisibleCar);
            // Loads the prefab from Resources under "CarsPrefab/" plus the car name, so every car
            // needs a prefab whose name equals its _CarName.
            CurrentVisibleCar = Instantiate(Resources.Load("CarsPrefab/" + LocalGarageOrder[RALVENIXGameConstants.Last_Current_Index]._CarName.ToString()), carSpawnPoint.position, carSpawnPoint.rotation) as GameObject;
		// carImages shares the list's garage order, so the same index picks this car's sprite.
		popupCarImage.sprite = carImages [RALVENIXGameConstants.Last_Current_Index];

		Init();
	}
        

        /// <summary>
        /// One pass re-reads the saved unlock keys into the car flags, rebuilds and re-sorts the
        /// list, waits one frame, optionally restarts itself and then calls Init. Because the list
        /// is cleared and rebuilt, anything indexing it must run after the rebuild.
        /// </summary>
        IEnumerator Reiterate_Cars(){

		
		// Clearing first keeps the list at exactly one entry per car after the rebuild below,
		// however many passes run.
		LocalGarageOrder.Clear ();
		// Only the first CurrentListSize cars have their keys applied. That count is 0 on a pass
		// started before _PreInitializing's first frame ends.
		for (int k = 0; k < CurrentListSize; k++) {
			
			if (P31Prefs.hasKey ("CarIsUnlock_" + CarProperties._instance.Cars [k]._CarName) && P31Prefs.getBool ("CarIsUnlock_" + CarProperties._instance.Cars [k]._CarName)) {
			
				CarProperties._instance.Cars [k]._IsCarUnlocked = true;
				CarProperties._instance.Cars [k]._UnlockByCoin = false;
				CarProperties._instance.Cars [k]._UnlockByIAP  = false;
				CarProperties._instance.Cars [k]._UnlockByLevel = false;
				CarProperties._instance.Cars [k]._UnlockByBluePrints = false;
			}
		}

		for (int i = 0; i < CarProperties._instance.Cars.Length; i++) {

			LocalGarageOrder.Add (CarProperties._instance.Cars [i]);
		}

		LocalGarageOrder =LocalGarageOrder.OrderBy (x => x._CarNumbInGarage).ToList ();

		
		yield return new WaitForEndOfFrame ();

		
		// Each pass restarts the chain while counter is zero or more, then decrements it, so the
		// chain stops once counter goes negative. Every pass, including the last, calls Init.
		if (counter >= 0 ) {

			StartCoroutine (Reiterate_Cars ());
			counter--;
		} 
		Init ();
	}

    /// <summary>
    /// Runs one pass of key re-reading and list rebuilding, then calls Init a frame later. Every
    /// unlock in this class saves its key before starting this, because this is what turns the
    /// saved key into the car's unlocked flag.
    /// </summary>
    public IEnumerator ReInit()
    {


        LocalGarageOrder.Clear();
        // Covers the first CurrentListSize cars, which is every car once _PreInitializing has
        // passed its first frame.
        for (int k = 0; k < CurrentListSize; k++)
        {

            if (P31Prefs.hasKey("CarIsUnlock_" + CarProperties._instance.Cars[k]._CarName) && P31Prefs.getBool("CarIsUnlock_" + CarProperties._instance.Cars[k]._CarName))
            {

                CarProperties._instance.Cars[k]._IsCarUnlocked = true;
                CarProperties._instance.Cars[k]._UnlockByCoin = false;
                CarProperties._instance.Cars[k]._UnlockByIAP = false;
                CarProperties._instance.Cars[k]._UnlockByLevel = false;
                CarProperties._instance.Cars[k]._UnlockByBluePrints = false;
            }
        }

        for (int i = 0; i < CarProperties._instance.Cars.Length; i++)
        {

            LocalGarageOrder.Add(CarProperties._instance.Cars[i]);
        }

        // The list is rebuilt from CarProperties on every call, so the flags written just above
        // are the ones the rebuilt list shows.
        LocalGarageOrder = LocalGarageOrder.OrderBy(x => x._CarNumbInGarage).ToList();

        // Init runs only after the end of the frame, once the rebuilt list is in place.
        yield return new WaitForEndOfFrame ();
        Init();
    }

    /// <summary>
    /// Redraws the panel for the car at the shared index. It chooses one layout from the
    /// combination of blueprint, coin, store and unlocked flags; a combination with no branch, such
    /// as a car that unlocks only by level, leaves the buttons as they were. Afterwards it always
    /// sets the health bars, the speed and pay-off texts and the navigation buttons.
    /// </summary>
    void Init(){

		// Icons from the previous car are cleared before any are lit for this one.
		foreach (GameObject bpic in blueprints) {

			bpic.SetActive (false);
		}
		// First layout: unlockable only by blueprints and still locked, so no purchase button and
		// no drive button are shown.
		if (LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._UnlockByBluePrints &&
			!LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._UnlockByCoin &&
			!LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._UnlockByIAP &&
			!LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._IsCarUnlocked) {
                            
			CoinsButton.gameObject.SetActive (false); 
			IAPButton.gameObject.SetActive (false); 
			SelectCurrentCar.gameObject.SetActive (false);
			bluePrintsObject.gameObject.SetActive (true);

			// Only the four cars named in the cases have blueprint counters. Any other car that
			// matches this branch shows the panel without its text being updated.
			switch (LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._CarName) {

			case "BMW_i8":

				bluePrintsDisplayText.gameObject.SetActive (true);
				// The message shows remaining = required minus collected. With 6 required and 2
				// collected it reads "4 BLUEPRINTS TO UNLOCK, FIND IN BOTH CITIES"; with exactly 1
				// remaining, the singular message below replaces it.
				bluePrintsDisplayText.text = (RALVENIXGameConstants.BMW_i8_bluePrints - RALVENIXGameConstants.Collected_BMW_i8_bluePrints).ToString () + " BLUEPRINTS TO UNLOCK, FIND IN BOTH CITIES";

				if (RALVENIXGameConstants.BMW_i8_bluePrints - RALVENIXGameConstants.Collected_BMW_i8_bluePrints == 1) {


					bluePrintsDisplayText.text = "1 MORE BLUEPRINT TO UNLOCK";

				}

				// Lights one icon per collected blueprint: 2 collected lights icons 0 and 1.
				if (RALVENIXGameConstants.Collected_BMW_i8_bluePrints > 0) {

					for (int i = 0; i < RALVENIXGameConstants.Collected_BMW_i8_bluePrints; i++) {

						blueprints [i].SetActive (true);
					}
				}

				foreach (GameObject dbn in disablebluePrintNumbers) {

					dbn.SetActive (true);

				}

				// When collected reaches required, the unlock key is saved and the drive button
				// replaces the blueprint panel. ReInit then reads the key back and sets the car's
				// unlocked flag before the next Init.
				if (RALVENIXGameConstants.Collected_BMW_i8_bluePrints >= RALVENIXGameConstants.BMW_i8_bluePrints) {

					P31Prefs.setBool ("CarIsUnlock_" + LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._CarName, true);

					bluePrintsObject.SetActive (false);
					bluePrintsDisplayText.gameObject.SetActive (false);
					SelectCurrentCar.gameObject.SetActive (true);


                    StartCoroutine(ReInit());
				}

				break;

			// Same steps as the case above, using this car's own required and collected counters.
			case "Lamborghini_egoista":

				bluePrintsDisplayText.gameObject.SetActive (true);
				bluePrintsDisplayText.text = (RALVENIXGameConstants.Lamborghini_egoista_bluePrints - RALVENIXGameConstants.Collected_Lamborghini_egoista_bluePrints).ToString () + " BLUEPRINTS TO UNLOCK, FIND IN BOTH CITIES";

				if (RALVENIXGameConstants.Lamborghini_egoista_bluePrints - RALVENIXGameConstants.Collected_Lamborghini_egoista_bluePrints == 1) {


					bluePrintsDisplayText.text = "1 MORE BLUEPRINT TO UNLOCK";

				}

				if (RALVENIXGameConstants.Collected_Lamborghini_egoista_bluePrints > 0) {

					for (int i = 0; i < RALVENIXGameConstants.Collected_Lamborghini_egoista_bluePrints; i++) {

						blueprints [i].SetActive (true);
					}
				}

				foreach (GameObject dbn in disablebluePrintNumbers) {

					dbn.SetActive (true);

				}

				if (RALVENIXGameConstants.Collected_Lamborghini_egoista_bluePrints >= RALVENIXGameConstants.Lamborghini_egoista_bluePrints) {

					P31Prefs.setBool ("CarIsUnlock_" + LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._CarName, true);

					bluePrintsObject.SetActive (false);
					bluePrintsDisplayText.gameObject.SetActive (false);
					SelectCurrentCar.gameObject.SetActive (true);

                    StartCoroutine(ReInit());
				}

				break;

			// Same steps again, with this car's counters.
			case "Mersedes_biome":

				bluePrintsDisplayText.gameObject.SetActive (true);
				bluePrintsDisplayText.text = (RALVENIXGameConstants.Mersedes_biome_bluePrints - RALVENIXGameConstants.Collected_Mersedes_biome_bluePrints).ToString () + " BLUEPRINTS TO UNLOCK, FIND IN BOTH CITIES";

				if (RALVENIXGameConstants.Mersedes_biome_bluePrints - RALVENIXGameConstants.Collected_Mersedes_biome_bluePrints == 1) {


					bluePrintsDisplayText.text = "1 MORE BLUEPRINT TO UNLOCK";

				}

				if (RALVENIXGameConstants.Collected_Mersedes_biome_bluePrints > 0) {

					for (int i = 0; i < RALVENIXGameConstants.Collected_Mersedes_biome_bluePrints; i++) {

						blueprints [i].SetActive (true);
					}
				}

				foreach (GameObject dbn in disablebluePrintNumbers) {

					dbn.SetActive (true);

				}

				if (RALVENIXGameConstants.Collected_Mersedes_biome_bluePrints >= RALVENIXGameConstants.Mersedes_biome_bluePrints) {

					P31Prefs.setBool ("CarIsUnlock_" + LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._CarName, true);

					bluePrintsObject.SetActive (false);
					bluePrintsDisplayText.gameObject.SetActive (false);
					SelectCurrentCar.gameObject.SetActive (true);

                    StartCoroutine(ReInit());
				}

				break;

			// Uses a different message wording and hides every number marker instead of showing
			// them.
			case "Renault_Alpine_Vision_Gran_Turismo":

				bluePrintsDisplayText.gameObject.SetActive (true);
				bluePrintsDisplayText.text = (RALVENIXGameConstants.Renault_Alpine_Vision_Gran_Turismo_bluePrints - RALVENIXGameConstants.Collected_Renault_Alpine_Vision_Gran_Turismo_bluePrints).ToString () + " BLUEPRINTS REQUIRED TO UNLOCK THIS CAR";

				if (RALVENIXGameConstants.Renault_Alpine_Vision_Gran_Turismo_bluePrints - RALVENIXGameConstants.Collected_Renault_Alpine_Vision_Gran_Turismo_bluePrints == 1) {


					bluePrintsDisplayText.text = "1 MORE BLUEPRINT TO UNLOCK";

				}

				if (RALVENIXGameConstants.Collected_Renault_Alpine_Vision_Gran_Turismo_bluePrints > 0) {

					for (int i = 0; i < RALVENIXGameConstants.Collected_Renault_Alpine_Vision_Gran_Turismo_bluePrints; i++) {

						blueprints [i].SetActive (true);
					}
				}

				foreach (GameObject dbn in disablebluePrintNumbers) {

					// The number markers are hidden for this car, while the other three named cars
					// show them.
					dbn.SetActive (false);

				}

				if (RALVENIXGameConstants.Collected_Renault_Alpine_Vision_Gran_Turismo_bluePrints >= RALVENIXGameConstants.Renault_Alpine_Vision_Gran_Turismo_bluePrints) {

					P31Prefs.setBool ("CarIsUnlock_" + LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._CarName, true);

					bluePrintsObject.SetActive (false);
					bluePrintsDisplayText.gameObject.SetActive (false);
					SelectCurrentCar.gameObject.SetActive (true);


                    StartCoroutine(ReInit());
				}

				break;
			} // End of switch case

		} else if (LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._UnlockByBluePrints &&
			!LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._UnlockByCoin &&
			LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._UnlockByIAP &&
			!LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._IsCarUnlocked) {

			// Second layout: blueprints or a store purchase. The store button appears beside the
			// blueprint progress, priced from carPrice, and the same per-car blueprint switch
			// follows.
			CoinsButton.gameObject.SetActive (false); 
			IAPButton.gameObject.SetActive (true); 
			SelectCurrentCar.gameObject.SetActive (false);
			bluePrintsObject.gameObject.SetActive (true);
			// carPrice is shown as it is stored; no formatting is applied.
			string unlock_Cost = LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].carPrice;
            IAPButtonText.text = unlock_Cost;

			switch (LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._CarName) {

			// Same blueprint steps as the first layout; reaching the required count here also
			// unlocks without a purchase.
			case "BMW_i8":

				bluePrintsDisplayText.gameObject.SetActive (true);
				bluePrintsDisplayText.text = (RALVENIXGameConstants.BMW_i8_bluePrints - RALVENIXGameConstants.Collected_BMW_i8_bluePrints).ToString () + " BLUEPRINTS TO UNLOCK, FIND IN BOTH CITIES";

				if (RALVENIXGameConstants.BMW_i8_bluePrints - RALVENIXGameConstants.Collected_BMW_i8_bluePrints == 1) {


					bluePrintsDisplayText.text = "1 MORE BLUEPRINT TO UNLOCK";

				}

				if (RALVENIXGameConstants.Collected_BMW_i8_bluePrints > 0) {

					for (int i = 0; i < RALVENIXGameConstants.Collected_BMW_i8_bluePrints; i++) {

						blueprints [i].SetActive (true);
					}
				}

				foreach (GameObject dbn in disablebluePrintNumbers) {

					dbn.SetActive (true);

				}

				if (RALVENIXGameConstants.Collected_BMW_i8_bluePrints >= RALVENIXGameConstants.BMW_i8_bluePrints) {

					P31Prefs.setBool ("CarIsUnlock_" + LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._CarName, true);

					bluePrintsObject.SetActive (false);
					bluePrintsDisplayText.gameObject.SetActive (false);
					SelectCurrentCar.gameObject.SetActive (true);


                    StartCoroutine(ReInit());
				}

				break;

			case "Lamborghini_egoista":

				bluePrintsDisplayText.gameObject.SetActive (true);
				bluePrintsDisplayText.text = (RALVENIXGameConstants.Lamborghini_egoista_bluePrints - RALVENIXGameConstants.Collected_Lamborghini_egoista_bluePrints).ToString () + " BLUEPRINTS TO UNLOCK, FIND IN BOTH CITIES";

				if (RALVENIXGameConstants.Lamborghini_egoista_bluePrints - RALVENIXGameConstants.Collected_Lamborghini_egoista_bluePrints == 1) {


					bluePrintsDisplayText.text = "1 MORE BLUEPRINT TO UNLOCK";

				}

				if (RALVENIXGameConstants.Collected_Lamborghini_egoista_bluePrints > 0) {

					for (int i = 0; i < RALVENIXGameConstants.Collected_Lamborghini_egoista_bluePrints; i++) {

						blueprints [i].SetActive (true);
					}
				}

				foreach (GameObject dbn in disablebluePrintNumbers) {

					dbn.SetActive (true);

				}

				if (RALVENIXGameConstants.Collected_Lamborghini_egoista_bluePrints >= RALVENIXGameConstants.Lamborghini_egoista_bluePrints) {

					P31Prefs.setBool ("CarIsUnlock_" + LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._CarName, true);

					bluePrintsObject.SetActive (false);
					bluePrintsDisplayText.gameObject.SetActive (false);
					SelectCurrentCar.gameObject.SetActive (true);


                    StartCoroutine(ReInit());
				}

				break;

			case "Mersedes_biome":

				bluePrintsDisplayText.gameObject.SetActive (true);
				bluePrintsDisplayText.text = (RALVENIXGameConstants.Mersedes_biome_bluePrints - RALVENIXGameConstants.Collected_Mersedes_biome_bluePrints).ToString () + " BLUEPRINTS TO UNLOCK, FIND IN BOTH CITIES";

				if (RALVENIXGameConstants.Mersedes_biome_bluePrints - RALVENIXGameConstants.Collected_Mersedes_biome_bluePrints == 1) {


					bluePrintsDisplayText.text = "1 MORE BLUEPRINT TO UNLOCK";

				}

				if (RALVENIXGameConstants.Collected_Mersedes_biome_bluePrints > 0) {

					for (int i = 0; i < RALVENIXGameConstants.Collected_Mersedes_biome_bluePrints; i++) {

						blueprints [i].SetActive (true);
					}
				}

				foreach (GameObject dbn in disablebluePrintNumbers) {

					dbn.SetActive (true);

				}

				if (RALVENIXGameConstants.Collected_Mersedes_biome_bluePrints >= RALVENIXGameConstants.Mersedes_biome_bluePrints) {

					P31Prefs.setBool ("CarIsUnlock_" + LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._CarName, true);

					bluePrintsObject.SetActive (false);
					bluePrintsDisplayText.gameObject.SetActive (false);
					SelectCurrentCar.gameObject.SetActive (true);


                    StartCoroutine(ReInit());
				}

				break;

			// Same as this car's case in the first layout: different wording, and the number
			// markers are hidden.
			case "Renault_Alpine_Vision_Gran_Turismo":

				bluePrintsDisplayText.gameObject.SetActive (true);

				bluePrintsDisplayText.text = (RALVENIXGameConstants.Renault_Alpine_Vision_Gran_Turismo_bluePrints - RALVENIXGameConstants.Collected_Renault_Alpine_Vision_Gran_Turismo_bluePrints).ToString () + " BLUEPRINTS REQUIRED TO UNLOCK THIS CAR";

				if (RALVENIXGameConstants.Renault_Alpine_Vision_Gran_Turismo_bluePrints - RALVENIXGameConstants.Collected_Renault_Alpine_Vision_Gran_Turismo_bluePrints == 1) {


					bluePrintsDisplayText.text = "1 MORE BLUEPRINT TO UNLOCK";

				}

				if (RALVENIXGameConstants.Collected_Renault_Alpine_Vision_Gran_Turismo_bluePrints > 0) {

					for (int i = 0; i < RALVENIXGameConstants.Collected_Renault_Alpine_Vision_Gran_Turismo_bluePrints; i++) {

						blueprints [i].SetActive (true);
					}
				}

				foreach (GameObject dbn in disablebluePrintNumbers) {

					dbn.SetActive (false);

				}

				if (RALVENIXGameConstants.Collected_Renault_Alpine_Vision_Gran_Turismo_bluePrints >= RALVENIXGameConstants.Renault_Alpine_Vision_Gran_Turismo_bluePrints) {

					P31Prefs.setBool ("CarIsUnlock_" + LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._CarName, true);

					bluePrintsObject.SetActive (false);
					bluePrintsDisplayText.gameObject.SetActive (false);
					SelectCurrentCar.gameObject.SetActive (true);

                    StartCoroutine(ReInit());
				}

				break;
			} // End of switch case

		} else if (!LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._UnlockByBluePrints &&
			LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._UnlockByCoin &&
			!LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._UnlockByIAP &&
			!LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._IsCarUnlocked) {

			// Third layout: coins only. The coins button and its label are centred, and the cost
			// comes from CoinValue.
			bluePrintsObject.gameObject.SetActive (false);
			CoinsButton.gameObject.SetActive (true); IAPButton.gameObject.SetActive (false); bluePrintsDisplayText.gameObject.SetActive (false); SelectCurrentCar.gameObject.SetActive (false);
			CoinButtonText.text = LocalGarageOrder[RALVENIXGameConstants.Last_Current_Index].CoinValue.ToString ();
			CoinsButton.GetComponent<RectTransform> ().anchoredPosition = CoinsCenterPos;
			unlockCarText.GetComponent<RectTransform> ().anchoredPosition = UnlockCarText;

		} else if (!LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._UnlockByBluePrints &&
			!LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._UnlockByCoin &&
			LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._UnlockByIAP &&
			!LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._IsCarUnlocked) {

			// Fourth layout: store purchase only. In this method the single store button is placed
			// at CoinButtonPosition, the left slot.
			bluePrintsObject.gameObject.SetActive (false);
			CoinsButton.gameObject.SetActive (false); 
			IAPButton.gameObject.SetActive (true); 
			bluePrintsDisplayText.gameObject.SetActive (false); 
			SelectCurrentCar.gameObject.SetActive (false); 
			string unlock_Cost = LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].carPrice;
            IAPButtonText.text = unlock_Cost;
			print (PlayerPrefs.GetString (unlock_Cost));
			IAPButton.GetComponent<RectTransform> ().anchoredPosition = CoinButtonPosition;

		} else if (!LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._UnlockByBluePrints &&
			LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._UnlockByCoin &&
			LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._UnlockByIAP &&
			!LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._IsCarUnlocked) {

			// Fifth layout: coins or store. Both buttons sit side by side and the label is moved
			// right to x 103.8.
			bluePrintsObject.gameObject.SetActive (false);
			CoinsButton.gameObject.SetActive (true); 
			IAPButton.gameObject.SetActive (true); 
			bluePrintsDisplayText.gameObject.SetActive (false); 
			SelectCurrentCar.gameObject.SetActive (false);

			CoinButtonText.text = LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].CoinValue.ToString ();
			string unlock_Cost = LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].carPrice;
            IAPButtonText.text = unlock_Cost;

			print (PlayerPrefs.GetString (unlock_Cost));

			unlockCarText.GetComponent<RectTransform>().anchoredPosition = new Vector2(103.8f, 43f);
			IAPButton.GetComponent<RectTransform> ().anchoredPosition = IAPButtonPosition;
			CoinsButton.GetComponent<RectTransform> ().anchoredPosition = CoinButtonPosition;

		} else if (LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._IsCarUnlocked) {

			// Unlocked car: only the drive button is shown. For the four named blueprint cars, the
			// blueprint progress is still shown as a "FIND n BLUEPRINTS" prompt.
			bluePrintsObject.gameObject.SetActive (false);
			CoinsButton.gameObject.SetActive (false); IAPButton.gameObject.SetActive (false); bluePrintsDisplayText.gameObject.SetActive (false); SelectCurrentCar.gameObject.SetActive (true);
			switch (LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._CarName) {

			case "BMW_i8":

				// With 6 required and 6 collected this text would read "FIND 0 BLUEPRINTS", but
				// the check further down hides it in that case.
				bluePrintsDisplayText.text = "FIND " + (RALVENIXGameConstants.BMW_i8_bluePrints - RALVENIXGameConstants.Collected_BMW_i8_bluePrints).ToString () + " BLUEPRINTS";

				if (RALVENIXGameConstants.BMW_i8_bluePrints - RALVENIXGameConstants.Collected_BMW_i8_bluePrints == 1) {


					bluePrintsDisplayText.text = "FIND 1 BLUEPRINT";

				}

				if (RALVENIXGameConstants.Collected_BMW_i8_bluePrints > 0) {

					for (int i = 0; i < RALVENIXGameConstants.Collected_BMW_i8_bluePrints; i++) {

						blueprints [i].SetActive (true);
					}
				}

				foreach (GameObject dbn in disablebluePrintNumbers) {

					dbn.SetActive (true);

				}


				// Re-shown here because the branch start hid the text and the panel; this happens
				// only for the named cars.
				bluePrintsDisplayText.gameObject.SetActive (true);
				bluePrintsObject.gameObject.SetActive (true);


				// With every blueprint collected, the key is written again and ReInit is started,
				// and ReInit calls Init once more a frame later.
				if (RALVENIXGameConstants.Collected_BMW_i8_bluePrints >= RALVENIXGameConstants.BMW_i8_bluePrints) {

					P31Prefs.setBool ("CarIsUnlock_" + LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._CarName, true);

					bluePrintsObject.SetActive (false);
					bluePrintsDisplayText.gameObject.SetActive (false);
					SelectCurrentCar.gameObject.SetActive (true);


                    StartCoroutine(ReInit());

				}

				break;

			case "Lamborghini_egoista":

				bluePrintsDisplayText.text = "FIND " + (RALVENIXGameConstants.Lamborghini_egoista_bluePrints - RALVENIXGameConstants.Collected_Lamborghini_egoista_bluePrints).ToString () + " BLUEPRINTS";

				if (RALVENIXGameConstants.Lamborghini_egoista_bluePrints - RALVENIXGameConstants.Collected_Lamborghini_egoista_bluePrints == 1) {


					bluePrintsDisplayText.text = "FIND 1 BLUEPRINT";

				}

				if (RALVENIXGameConstants.Collected_Lamborghini_egoista_bluePrints > 0) {

					for (int i = 0; i < RALVENIXGameConstants.Collected_Lamborghini_egoista_bluePrints; i++) {

						blueprints [i].SetActive (true);
					}
				}

				foreach (GameObject dbn in disablebluePrintNumbers) {

					dbn.SetActive (true);

				}


				bluePrintsDisplayText.gameObject.SetActive (true);
				bluePrintsObject.gameObject.SetActive (true);


				if (RALVENIXGameConstants.Collected_Lamborghini_egoista_bluePrints >= RALVENIXGameConstants.Lamborghini_egoista_bluePrints) {

					P31Prefs.setBool ("CarIsUnlock_" + LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._CarName, true);

					bluePrintsObject.SetActive (false);
					bluePrintsDisplayText.gameObject.SetActive (false);
					SelectCurrentCar.gameObject.SetActive (true);


                    StartCoroutine(ReInit());

				}

				break;

			case "Mersedes_biome":

				bluePrintsDisplayText.text = "FIND " + (RALVENIXGameConstants.Mersedes_biome_bluePrints - RALVENIXGameConstants.Collected_Mersedes_biome_bluePrints).ToString () + " BLUEPRINTS";

				if (RALVENIXGameConstants.Mersedes_biome_bluePrints - RALVENIXGameConstants.Collected_Mersedes_biome_bluePrints == 1) {


					bluePrintsDisplayText.text = "FIND 1 BLUEPRINT";

				}

				if (RALVENIXGameConstants.Collected_Mersedes_biome_bluePrints > 0) {

					for (int i = 0; i < RALVENIXGameConstants.Collected_Mersedes_biome_bluePrints; i++) {

						blueprints [i].SetActive (true);
					}
				}

				foreach (GameObject dbn in disablebluePrintNumbers) {

					dbn.SetActive (true);

				}


				bluePrintsDisplayText.gameObject.SetActive (true);
				bluePrintsObject.gameObject.SetActive (true);


				if (RALVENIXGameConstants.Collected_Mersedes_biome_bluePrints >= RALVENIXGameConstants.Mersedes_biome_bluePrints) {

					P31Prefs.setBool ("CarIsUnlock_" + LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._CarName, true);

					bluePrintsObject.SetActive (false);
					bluePrintsDisplayText.gameObject.SetActive (false);
					SelectCurrentCar.gameObject.SetActive (true);


                    StartCoroutine(ReInit());

				}

				break;

			case "Renault_Alpine_Vision_Gran_Turismo":

				bluePrintsDisplayText.text = "FIND " + (RALVENIXGameConstants.Renault_Alpine_Vision_Gran_Turismo_bluePrints - RALVENIXGameConstants.Collected_Renault_Alpine_Vision_Gran_Turismo_bluePrints).ToString () + " BLUEPRINTS";

				if (RALVENIXGameConstants.Renault_Alpine_Vision_Gran_Turismo_bluePrints - RALVENIXGameConstants.Collected_Renault_Alpine_Vision_Gran_Turismo_bluePrints == 1) {


					bluePrintsDisplayText.text = "FIND 1 BLUEPRINT";

				}

				if (RALVENIXGameConstants.Collected_Renault_Alpine_Vision_Gran_Turismo_bluePrints > 0) {

					for (int i = 0; i < RALVENIXGameConstants.Collected_Renault_Alpine_Vision_Gran_Turismo_bluePrints; i++) {

						blueprints [i].SetActive (true);
					}
				}

				foreach (GameObject dbn in disablebluePrintNumbers) {

					dbn.SetActive (false);

				}


				bluePrintsDisplayText.gameObject.SetActive (true);
				bluePrintsObject.gameObject.SetActive (true);


				if (RALVENIXGameConstants.Collected_Renault_Alpine_Vision_Gran_Turismo_bluePrints >= RALVENIXGameConstants.Renault_Alpine_Vision_Gran_Turismo_bluePrints) {
                        
					P31Prefs.setBool ("CarIsUnlock_" + LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._CarName, true);

					bluePrintsObject.SetActive (false);
					bluePrintsDisplayText.gameObject.SetActive (false);
					SelectCurrentCar.gameObject.SetActive (true);


                    StartCoroutine(ReInit());

				}

				break;
			} // End of switch case

		}

		// Six health bars: with _Health 4, bars 0 to 3 get barON and bars 4 and 5 get barOFF. A
		// value of 6 or more fills them all, and 0 or less leaves them all off.
		for (int i = 0; i < 6; i++) {
			
			if (i < LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._Health) {
				
				healthBars [i].GetComponent<Image> ().sprite = barON;

			} else {

				healthBars [i].GetComponent<Image> ().sprite = barOFF;
			}

		}
		// Speed and pay-off are written for every layout, including combinations that matched no
		// branch above.
		CarSpeed.text = LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._Speed.ToString () + "mph";
		CarPayOff.text = LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].CarPayOff.ToString () + " Coins";

        // At index 0 Previous is disabled; at the last index Next is disabled. For a middle index
        // neither button is touched, so each keeps the state set by the last move.
        if (RALVENIXGameConstants.Last_Current_Index == 0)
        {
            PreviousButton.interactable = false;
            NextButton.interactable = true;
        }
        else if (RALVENIXGameConstants.Last_Current_Index >= LocalGarageOrder.Count - 1)
        {
            NextButton.interactable = false;
            PreviousButton.interactable = true;
        }
        else if (RALVENIXGameConstants.Last_Current_Index == 0)
        {
            PreviousButton.interactable = false; NextButton.interactable = true;
        }



		// After arriving from the interim screen popup, the store price comes from the string
		// saved under the car name plus "_IAP", or "$ 3.99" when none is saved. The flag is
		// cleared, so only this one Init uses that source.
		if (InterimScreen.comingFromInterimScreenPopup) {

			string IAPPriceKey = LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._CarName+"_IAP";
            IAPButtonText.text = PlayerPrefs.GetString (IAPPriceKey, "$ 3.99");
			InterimScreen.comingFromInterimScreenPopup = false;

		}

	}

    /// <summary>
    /// Each frame, sets the drive button from whether the shown car is the saved driven car, then
    /// refreshes the car number and the coin balance.
    /// </summary>
    void Update() {
    
		// All three must hold for "DRIVING": the saved name equals the shown car, the car is
		// unlocked, and the garage was not opened from the unlock popup. When opened from that
		// popup the button always reads "DRIVE", and SelectCar then continues to the next level.
		if (PlayerPrefs.GetString ("CurrentCar") == LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._CarName &&
			LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._IsCarUnlocked && !RALVENIXGameConstants.comingFromCarUnlockPopUp) {

			// The label's size and the sprite change together with the text: 28 with the white
			// sprite for the driven car, 35 with the yellow sprite otherwise.
			SelectCurrentCar.GetComponentInChildren<Text> (true).text = "DRIVING";
			SelectCurrentCar.GetComponentInChildren<Text> (true).fontSize = 28;
			SelectCurrentCar.GetComponent<Image>().sprite = WhiteSelected;
			// selectCar is indexed in garage order and needs one marker per car. Only the driven
			// car's marker is on; a car shown but not driven has its marker off.
			selectCar[RALVENIXGameConstants.Last_Current_Index].SetActive (true);
		} else {

			SelectCurrentCar.GetComponentInChildren<Text> (true).text = "DRIVE";
			SelectCurrentCar.GetComponentInChildren<Text> (true).fontSize = 35;
			SelectCurrentCar.GetComponent<Image>().sprite = YellowUnselected;
			selectCar[RALVENIXGameConstants.Last_Current_Index].SetActive (false);
		}

			// Shown 1-based: index 0 displays "1".
			carnumb = RALVENIXGameConstants.Last_Current_Index + 1;
			CarNumber.text = carnumb.ToString ();

		// Read every frame, so coins spent or bought in the store scene, which loads on top of
		// this one, show up without a callback.
		coinBalance.text = ScoreManager.GetCoinBalance ().ToString ();


    }

    /// <summary>
    /// Steps to the next car and redraws the panel with the same layout rules as Init. The caller
    /// must keep the index below the last position; the Next button is disabled at the last car for
    /// that reason.
    /// </summary>
    public void _Next(){

        // The index is incremented before anything reads it, so every lookup below already uses
        // the new car.
        RALVENIXGameConstants.Last_Current_Index++;
		Debug.Log ("last index next : " + RALVENIXGameConstants.Last_Current_Index);
        foreach (GameObject bpic in blueprints) {

			bpic.SetActive (false);
		}
		// The old car instance is destroyed before the new prefab is spawned at the same point.
		Destroy(CurrentVisibleCar);

        CurrentVisibleCar = Instantiate(Resources.Load("CarsPrefab/"+LocalGarageOrder[RALVENIXGameConstants.Last_Current_Index]._CarName.ToString()), carSpawnPoint.position, carSpawnPoint.rotation) as GameObject;
		popupCarImage.sprite = carImages [RALVENIXGameConstants.Last_Current_Index];
		
        // Pay-off is set before the layout branches.
        CarPayOff.text = LocalGarageOrder[RALVENIXGameConstants.Last_Current_Index].CarPayOff.ToString () + " Coins";
		if (RALVENIXGameConstants.Last_Current_Index < LocalGarageOrder.Count) {
			// Same branch structure as Init, with three differences: the coins-only and store-only
			// layouts hide OrText, the two-button layout shows it, and the store-only layout uses
			// the right-hand slot.
			if (LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._UnlockByBluePrints &&
				!LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._UnlockByCoin &&
				!LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._UnlockByIAP &&
				!LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._IsCarUnlocked) {

				CoinsButton.gameObject.SetActive (false);
				IAPButton.gameObject.SetActive (false);
				SelectCurrentCar.gameObject.SetActive (false);
				// Blueprints only and locked: no purchase or drive button, only the progress
				// panel.
				bluePrintsObject.gameObject.SetActive (true);

				switch (LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._CarName) {

				case "BMW_i8":

					bluePrintsDisplayText.gameObject.SetActive (true);
					// Remaining count worked the same way as in Init: required minus collected,
					// with a singular message at exactly 1.
					bluePrintsDisplayText.text = (RALVENIXGameConstants.BMW_i8_bluePrints - RALVENIXGameConstants.Collected_BMW_i8_bluePrints).ToString () + " BLUEPRINTS TO UNLOCK, FIND IN BOTH CITIES";

					if (RALVENIXGameConstants.BMW_i8_bluePrints - RALVENIXGameConstants.Collected_BMW_i8_bluePrints == 1) {


						bluePrintsDisplayText.text = "1 MORE BLUEPRINT TO UNLOCK";

					}

					if (RALVENIXGameConstants.Collected_BMW_i8_bluePrints > 0) {

						for (int i = 0; i < RALVENIXGameConstants.Collected_BMW_i8_bluePrints; i++) {

							blueprints [i].SetActive (true);
						}
					}

					foreach (GameObject dbn in disablebluePrintNumbers) {

						dbn.SetActive (true);

					}

					// Reaching the required count saves the key and starts ReInit, which unlocks
					// the car in the list a frame later.
					if (RALVENIXGameConstants.Collected_BMW_i8_bluePrints >= RALVENIXGameConstants.BMW_i8_bluePrints) {

						P31Prefs.setBool ("CarIsUnlock_" + LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._CarName, true);

						bluePrintsObject.SetActive (false);
						bluePrintsDisplayText.gameObject.SetActive (false);
						SelectCurrentCar.gameObject.SetActive (true);


                        StartCoroutine(ReInit());
					}

					break;

				case "Lamborghini_egoista":

					bluePrintsDisplayText.gameObject.SetActive (true);
					bluePrintsDisplayText.text = (RALVENIXGameConstants.Lamborghini_egoista_bluePrints - RALVENIXGameConstants.Collected_Lamborghini_egoista_bluePrints).ToString () + " BLUEPRINTS TO UNLOCK, FIND IN BOTH CITIES";

					if (RALVENIXGameConstants.Lamborghini_egoista_bluePrints - RALVENIXGameConstants.Collected_Lamborghini_egoista_bluePrints == 1) {


						bluePrintsDisplayText.text = "1 MORE BLUEPRINT TO UNLOCK";

					}

					if (RALVENIXGameConstants.Collected_Lamborghini_egoista_bluePrints > 0) {

						for (int i = 0; i < RALVENIXGameConstants.Collected_Lamborghini_egoista_bluePrints; i++) {

							blueprints [i].SetActive (true);
						}
					}

					foreach (GameObject dbn in disablebluePrintNumbers) {

						dbn.SetActive (true);

					}

					if (RALVENIXGameConstants.Collected_Lamborghini_egoista_bluePrints >= RALVENIXGameConstants.Lamborghini_egoista_bluePrints) {

						P31Prefs.setBool ("CarIsUnlock_" + LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._CarName, true);

						bluePrintsObject.SetActive (false);
						bluePrintsDisplayText.gameObject.SetActive (false);
						SelectCurrentCar.gameObject.SetActive (true);


                        StartCoroutine(ReInit());
					}

					break;

				case "Mersedes_biome":

					bluePrintsDisplayText.gameObject.SetActive (true);
					bluePrintsDisplayText.text = (RALVENIXGameConstants.Mersedes_biome_bluePrints - RALVENIXGameConstants.Collected_Mersedes_biome_bluePrints).ToString () + " BLUEPRINTS TO UNLOCK, FIND IN BOTH CITIES";

					if (RALVENIXGameConstants.Mersedes_biome_bluePrints - RALVENIXGameConstants.Collected_Mersedes_biome_bluePrints == 1) {


						bluePrintsDisplayText.text = "1 MORE BLUEPRINT TO UNLOCK";

					}

					if (RALVENIXGameConstants.Collected_Mersedes_biome_bluePrints > 0) {

						for (int i = 0; i < RALVENIXGameConstants.Collected_Mersedes_biome_bluePrints; i++) {

							blueprints [i].SetActive (true);
						}
					}

					foreach (GameObject dbn in disablebluePrintNumbers) {

						dbn.SetActive (true);

					}

					if (RALVENIXGameConstants.Collected_Mersedes_biome_bluePrints >= RALVENIXGameConstants.Mersedes_biome_bluePrints) {

						P31Prefs.setBool ("CarIsUnlock_" + LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._CarName, true);

						bluePrintsObject.SetActive (false);
						bluePrintsDisplayText.gameObject.SetActive (false);
						SelectCurrentCar.gameObject.SetActive (true);


                        StartCoroutine(ReInit());
					}

					break;

				case "Renault_Alpine_Vision_Gran_Turismo":

					bluePrintsDisplayText.gameObject.SetActive (true);
					// This car keeps its own wording and hides the number markers.
					bluePrintsDisplayText.text = (RALVENIXGameConstants.Renault_Alpine_Vision_Gran_Turismo_bluePrints - RALVENIXGameConstants.Collected_Renault_Alpine_Vision_Gran_Turismo_bluePrints).ToString () + " BLUEPRINTS REQUIRED TO UNLOCK THIS CAR";

					if (RALVENIXGameConstants.Renault_Alpine_Vision_Gran_Turismo_bluePrints - RALVENIXGameConstants.Collected_Renault_Alpine_Vision_Gran_Turismo_bluePrints == 1) {


						bluePrintsDisplayText.text = "1 MORE BLUEPRINT TO UNLOCK";

					}

					if (RALVENIXGameConstants.Collected_Renault_Alpine_Vision_Gran_Turismo_bluePrints > 0) {

						for (int i = 0; i < RALVENIXGameConstants.Collected_Renault_Alpine_Vision_Gran_Turismo_bluePrints; i++) {

							blueprints [i].SetActive (true);
						}
					}

					foreach (GameObject dbn in disablebluePrintNumbers) {

						dbn.SetActive (false);

					}

					if (RALVENIXGameConstants.Collected_Renault_Alpine_Vision_Gran_Turismo_bluePrints >= RALVENIXGameConstants.Renault_Alpine_Vision_Gran_Turismo_bluePrints) {

						P31Prefs.setBool ("CarIsUnlock_" + LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._CarName, true);

						bluePrintsObject.SetActive (false);
						bluePrintsDisplayText.gameObject.SetActive (false);
						SelectCurrentCar.gameObject.SetActive (true);


                        StartCoroutine(ReInit());
					}

					break;
				} // End of switch case

			} else if (LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._UnlockByBluePrints &&
				!LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._UnlockByCoin &&
				LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._UnlockByIAP &&
				!LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._IsCarUnlocked) {

				// Blueprints or store: the store button beside the blueprint panel, priced from
				// carPrice.
				CoinsButton.gameObject.SetActive (false); 
				IAPButton.gameObject.SetActive (true); 
				SelectCurrentCar.gameObject.SetActive (false);
				bluePrintsObject.gameObject.SetActive (true);
				string unlock_Cost = LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].carPrice;
                IAPButtonText.text = unlock_Cost;


				switch (LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._CarName) {

				case "BMW_i8":

					bluePrintsDisplayText.gameObject.SetActive (true);
					bluePrintsDisplayText.text = (RALVENIXGameConstants.BMW_i8_bluePrints - RALVENIXGameConstants.Collected_BMW_i8_bluePrints).ToString () + " BLUEPRINTS TO UNLOCK, FIND IN BOTH CITIES";

					if (RALVENIXGameConstants.BMW_i8_bluePrints - RALVENIXGameConstants.Collected_BMW_i8_bluePrints == 1) {


						bluePrintsDisplayText.text = "1 MORE BLUEPRINT TO UNLOCK";

					}

					if (RALVENIXGameConstants.Collected_BMW_i8_bluePrints > 0) {

						for (int i = 0; i < RALVENIXGameConstants.Collected_BMW_i8_bluePrints; i++) {

							blueprints [i].SetActive (true);
						}
					}

					foreach (GameObject dbn in disablebluePrintNumbers) {

						dbn.SetActive (true);

					}

					if (RALVENIXGameConstants.Collected_BMW_i8_bluePrints >= RALVENIXGameConstants.BMW_i8_bluePrints) {

						P31Prefs.setBool ("CarIsUnlock_" + LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._CarName, true);

						bluePrintsObject.SetActive (false);
						bluePrintsDisplayText.gameObject.SetActive (false);
						SelectCurrentCar.gameObject.SetActive (true);


                        StartCoroutine(ReInit());
					}

					break;

				case "Lamborghini_egoista":

					bluePrintsDisplayText.gameObject.SetActive (true);
					bluePrintsDisplayText.text = (RALVENIXGameConstants.Lamborghini_egoista_bluePrints - RALVENIXGameConstants.Collected_Lamborghini_egoista_bluePrints).ToString () + " BLUEPRINTS TO UNLOCK, FIND IN BOTH CITIES";

					if (RALVENIXGameConstants.Lamborghini_egoista_bluePrints - RALVENIXGameConstants.Collected_Lamborghini_egoista_bluePrints == 1) {


						bluePrintsDisplayText.text = "1 MORE BLUEPRINT TO UNLOCK";

					}

					if (RALVENIXGameConstants.Collected_Lamborghini_egoista_bluePrints > 0) {

						for (int i = 0; i < RALVENIXGameConstants.Collected_Lamborghini_egoista_bluePrints; i++) {

							blueprints [i].SetActive (true);
						}
					}

					foreach (GameObject dbn in disablebluePrintNumbers) {

						dbn.SetActive (true);

					}

					if (RALVENIXGameConstants.Collected_Lamborghini_egoista_bluePrints >= RALVENIXGameConstants.Lamborghini_egoista_bluePrints) {

						P31Prefs.setBool ("CarIsUnlock_" + LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._CarName, true);

						bluePrintsObject.SetActive (false);
						bluePrintsDisplayText.gameObject.SetActive (false);
						SelectCurrentCar.gameObject.SetActive (true);


                        StartCoroutine(ReInit());
					}

					break;

				case "Mersedes_biome":

					bluePrintsDisplayText.gameObject.SetActive (true);
					bluePrintsDisplayText.text = (RALVENIXGameConstants.Mersedes_biome_bluePrints - RALVENIXGameConstants.Collected_Mersedes_biome_bluePrints).ToString () + " BLUEPRINTS TO UNLOCK, FIND IN BOTH CITIES";

					if (RALVENIXGameConstants.Mersedes_biome_bluePrints - RALVENIXGameConstants.Collected_Mersedes_biome_bluePrints == 1) {


						bluePrintsDisplayText.text = "1 MORE BLUEPRINT TO UNLOCK";

					}

					if (RALVENIXGameConstants.Collected_Mersedes_biome_bluePrints > 0) {

						for (int i = 0; i < RALVENIXGameConstants.Collected_Mersedes_biome_bluePrints; i++) {

							blueprints [i].SetActive (true);
						}
					}

					foreach (GameObject dbn in disablebluePrintNumbers) {

						dbn.SetActive (true);

					}

					if (RALVENIXGameConstants.Collected_Mersedes_biome_bluePrints >= RALVENIXGameConstants.Mersedes_biome_bluePrints) {

						P31Prefs.setBool ("CarIsUnlock_" + LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._CarName, true);

						bluePrintsObject.SetActive (false);
						bluePrintsDisplayText.gameObject.SetActive (false);
						SelectCurrentCar.gameObject.SetActive (true);


                        StartCoroutine(ReInit());
					}

					break;

				case "Renault_Alpine_Vision_Gran_Turismo":

					bluePrintsDisplayText.gameObject.SetActive (true);
					bluePrintsDisplayText.text = (RALVENIXGameConstants.Renault_Alpine_Vision_Gran_Turismo_bluePrints - RALVENIXGameConstants.Collected_Renault_Alpine_Vision_Gran_Turismo_bluePrints).ToString () + " BLUEPRINTS REQUIRED TO UNLOCK THIS CAR";

					if (RALVENIXGameConstants.Renault_Alpine_Vision_Gran_Turismo_bluePrints - RALVENIXGameConstants.Collected_Renault_Alpine_Vision_Gran_Turismo_bluePrints == 1) {


						bluePrintsDisplayText.text = "1 MORE BLUEPRINT TO UNLOCK";

					}

					if (RALVENIXGameConstants.Collected_Renault_Alpine_Vision_Gran_Turismo_bluePrints > 0) {

						for (int i = 0; i < RALVENIXGameConstants.Collected_Renault_Alpine_Vision_Gran_Turismo_bluePrints; i++) {

							blueprints [i].SetActive (true);
						}
					}

					foreach (GameObject dbn in disablebluePrintNumbers) {

						dbn.SetActive (false);

					}

					if (RALVENIXGameConstants.Collected_Renault_Alpine_Vision_Gran_Turismo_bluePrints >= RALVENIXGameConstants.Renault_Alpine_Vision_Gran_Turismo_bluePrints) {

						P31Prefs.setBool ("CarIsUnlock_" + LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._CarName, true);

						bluePrintsObject.SetActive (false);
						bluePrintsDisplayText.gameObject.SetActive (false);
						SelectCurrentCar.gameObject.SetActive (true);


                        StartCoroutine(ReInit());
					}

					break;
				} // End of switch case

			} else if (!LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._UnlockByBluePrints &&
				LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._UnlockByCoin &&
				!LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._UnlockByIAP &&
				!LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._IsCarUnlocked) {

				// Coins only: the button and label are centred and the "or" text is hidden.
				bluePrintsObject.gameObject.SetActive (false);
				CoinsButton.gameObject.SetActive (true); IAPButton.gameObject.SetActive (false); bluePrintsDisplayText.gameObject.SetActive (false); SelectCurrentCar.gameObject.SetActive (false);
				CoinButtonText.text = LocalGarageOrder[RALVENIXGameConstants.Last_Current_Index].CoinValue.ToString ();
				CoinsButton.GetComponent<RectTransform> ().anchoredPosition = CoinsCenterPos;
				unlockCarText.GetComponent<RectTransform>().anchoredPosition = UnlockCarText;
				OrText.SetActive (false);

			} else if (!LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._UnlockByBluePrints &&
				!LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._UnlockByCoin &&
				LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._UnlockByIAP &&
				!LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._IsCarUnlocked) {

				bluePrintsObject.gameObject.SetActive (false);
				CoinsButton.gameObject.SetActive (false); 
				IAPButton.gameObject.SetActive (true); 
				bluePrintsDisplayText.gameObject.SetActive (false); 
				SelectCurrentCar.gameObject.SetActive (false); 
				string unlock_Cost = LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].carPrice;
                IAPButtonText.text = unlock_Cost;
				print (PlayerPrefs.GetString (unlock_Cost));
				// Store only: unlike Init, the single store button is placed in the right-hand
				// slot at IAPButtonPosition.
				IAPButton.GetComponent<RectTransform> ().anchoredPosition = IAPButtonPosition;
				OrText.SetActive (false);

			} else if (!LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._UnlockByBluePrints &&
				LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._UnlockByCoin &&
				LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._UnlockByIAP &&
				!LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._IsCarUnlocked) {

				// Coins or store: both buttons side by side with the "or" text shown between them.
				bluePrintsObject.gameObject.SetActive (false);
				CoinsButton.gameObject.SetActive (true); 
				IAPButton.gameObject.SetActive (true); 
				bluePrintsDisplayText.gameObject.SetActive (false); 
				SelectCurrentCar.gameObject.SetActive (false);

				CoinButtonText.text = LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].CoinValue.ToString ();
				string unlock_Cost = LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].carPrice;
                IAPButtonText.text = unlock_Cost;
				print (PlayerPrefs.GetString (unlock_Cost));

				unlockCarText.GetComponent<RectTransform>().anchoredPosition = new Vector2(103.8f, 43f);
				IAPButton.GetComponent<RectTransform> ().anchoredPosition = IAPButtonPosition;
				CoinsButton.GetComponent<RectTransform> ().anchoredPosition = CoinButtonPosition;
				OrText.SetActive (true);

			} else if (LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._IsCarUnlocked) {
				
				// Unlocked: the panel is hidden first, and only the named-car cases below show it
				// again with a "FIND" prompt.
				CoinsButton.gameObject.SetActive (false); IAPButton.gameObject.SetActive (false); bluePrintsDisplayText.gameObject.SetActive (false); SelectCurrentCar.gameObject.SetActive (true);
				bluePrintsObject.gameObject.SetActive (false);

				switch (LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._CarName) {

				case "BMW_i8":

					bluePrintsDisplayText.text = "FIND " + (RALVENIXGameConstants.BMW_i8_bluePrints - RALVENIXGameConstants.Collected_BMW_i8_bluePrints).ToString () + " BLUEPRINTS";

					if (RALVENIXGameConstants.BMW_i8_bluePrints - RALVENIXGameConstants.Collected_BMW_i8_bluePrints == 1) {


						bluePrintsDisplayText.text = "FIND 1 BLUEPRINT";

					}

					if (RALVENIXGameConstants.Collected_BMW_i8_bluePrints > 0) {

						for (int i = 0; i < RALVENIXGameConstants.Collected_BMW_i8_bluePrints; i++) {

							blueprints [i].SetActive (true);
						}
					}

					foreach (GameObject dbn in disablebluePrintNumbers) {

						dbn.SetActive (true);

					}
					bluePrintsDisplayText.gameObject.SetActive (true);
					bluePrintsObject.gameObject.SetActive (true);



					if (RALVENIXGameConstants.Collected_BMW_i8_bluePrints >= RALVENIXGameConstants.BMW_i8_bluePrints) {

						P31Prefs.setBool ("CarIsUnlock_" + LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._CarName, true);

						bluePrintsObject.SetActive (false);
						bluePrintsDisplayText.gameObject.SetActive (false);
						SelectCurrentCar.gameObject.SetActive (true);


                        StartCoroutine(ReInit());

					}

					break;

				case "Lamborghini_egoista":

					bluePrintsDisplayText.text = "FIND " + (RALVENIXGameConstants.Lamborghini_egoista_bluePrints - RALVENIXGameConstants.Collected_Lamborghini_egoista_bluePrints).ToString () + " BLUEPRINTS";

					if (RALVENIXGameConstants.Lamborghini_egoista_bluePrints - RALVENIXGameConstants.Collected_Lamborghini_egoista_bluePrints == 1) {


						bluePrintsDisplayText.text = "FIND 1 BLUEPRINT";

					}

					if (RALVENIXGameConstants.Collected_Lamborghini_egoista_bluePrints > 0) {

						for (int i = 0; i < RALVENIXGameConstants.Collected_Lamborghini_egoista_bluePrints; i++) {

							blueprints [i].SetActive (true);
						}
					}

					foreach (GameObject dbn in disablebluePrintNumbers) {

						dbn.SetActive (true);

					}
					bluePrintsDisplayText.gameObject.SetActive (true);
					bluePrintsObject.gameObject.SetActive (true);



					if (RALVENIXGameConstants.Collected_Lamborghini_egoista_bluePrints >= RALVENIXGameConstants.Lamborghini_egoista_bluePrints) {

						P31Prefs.setBool ("CarIsUnlock_" + LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._CarName, true);

						bluePrintsObject.SetActive (false);
						bluePrintsDisplayText.gameObject.SetActive (false);
						SelectCurrentCar.gameObject.SetActive (true);


                        StartCoroutine(ReInit());

					}

					break;

				case "Mersedes_biome":

					bluePrintsDisplayText.text = "FIND " + (RALVENIXGameConstants.Mersedes_biome_bluePrints - RALVENIXGameConstants.Collected_Mersedes_biome_bluePrints).ToString () + " BLUEPRINTS";

					if (RALVENIXGameConstants.Mersedes_biome_bluePrints - RALVENIXGameConstants.Collected_Mersedes_biome_bluePrints == 1) {


						bluePrintsDisplayText.text = "FIND 1 BLUEPRINT";

					}

					if (RALVENIXGameConstants.Collected_Mersedes_biome_bluePrints > 0) {

						for (int i = 0; i < RALVENIXGameConstants.Collected_Mersedes_biome_bluePrints; i++) {

							blueprints [i].SetActive (true);
						}
					}

					foreach (GameObject dbn in disablebluePrintNumbers) {

						dbn.SetActive (true);

					}
					bluePrintsDisplayText.gameObject.SetActive (true);
					bluePrintsObject.gameObject.SetActive (true);



					if (RALVENIXGameConstants.Collected_Mersedes_biome_bluePrints >= RALVENIXGameConstants.Mersedes_biome_bluePrints) {

						P31Prefs.setBool ("CarIsUnlock_" + LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._CarName, true);

						bluePrintsObject.SetActive (false);
						bluePrintsDisplayText.gameObject.SetActive (false);
						SelectCurrentCar.gameObject.SetActive (true);


                        StartCoroutine(ReInit());

					}

					break;

				case "Renault_Alpine_Vision_Gran_Turismo":

					bluePrintsDisplayText.text = "FIND " + (RALVENIXGameConstants.Renault_Alpine_Vision_Gran_Turismo_bluePrints - RALVENIXGameConstants.Collected_Renault_Alpine_Vision_Gran_Turismo_bluePrints).ToString () + " BLUEPRINTS";

					if (RALVENIXGameConstants.Renault_Alpine_Vision_Gran_Turismo_bluePrints - RALVENIXGameConstants.Collected_Renault_Alpine_Vision_Gran_Turismo_bluePrints == 1) {


						bluePrintsDisplayText.text = "FIND 1 BLUEPRINT";

					}

					if (RALVENIXGameConstants.Collected_Renault_Alpine_Vision_Gran_Turismo_bluePrints > 0) {

						for (int i = 0; i < RALVENIXGameConstants.Collected_Renault_Alpine_Vision_Gran_Turismo_bluePrints; i++) {

							blueprints [i].SetActive (true);
						}
					}

					foreach (GameObject dbn in disablebluePrintNumbers) {

						dbn.SetActive (false);

					}


					bluePrintsDisplayText.gameObject.SetActive (true);
					bluePrintsObject.gameObject.SetActive (true);


					if (RALVENIXGameConstants.Collected_Renault_Alpine_Vision_Gran_Turismo_bluePrints >= RALVENIXGameConstants.Renault_Alpine_Vision_Gran_Turismo_bluePrints) {
                        
						P31Prefs.setBool ("CarIsUnlock_" + LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._CarName, true);

						bluePrintsObject.SetActive (false);
						bluePrintsDisplayText.gameObject.SetActive (false);
						SelectCurrentCar.gameObject.SetActive (true);
                        

                        StartCoroutine(ReInit());

					}

					break;
				} // End of switch case

			}

			// Same six-bar fill as Init: bars below _Health get barON.
			for (int i = 0; i < 6; i++) {
			
				if (i < LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._Health) {
				
					healthBars [i].GetComponent<Image> ().sprite = barON;

				} else {

					healthBars [i].GetComponent<Image> ().sprite = barOFF;
				}

			}
		
			CarSpeed.text = LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._Speed.ToString () + "mph";
		}


		// After a step forward, reaching the last car disables Next and enables Previous. Any
		// other index above 0 enables Previous and leaves Next as it was.
		if (RALVENIXGameConstants.Last_Current_Index >= LocalGarageOrder.Count - 1) {
			NextButton.interactable = false;
			PreviousButton.interactable = true;
		} else if (RALVENIXGameConstants.Last_Current_Index > 0) {
			PreviousButton.interactable = true;
		} else {
			NextButton.interactable = true;
		}

		// Applies the colour picker state and then restores this car's saved slider position, 0
		// when none is saved.
		if (RALVENIXGameConstants.IsColorPickerPurchased) {
			ColorButtonParent.SetActive (false);
			ColorSliderPurchase.SetActive (false);
			ColorSliderParent.SetActive (true);
		}

		ColorSlider.value = PlayerPrefs.GetFloat(LocalGarageOrder[RALVENIXGameConstants.Last_Current_Index]._CarName + "ColoSliderVal");

    }

    /// <summary>
    /// Steps to the previous car with the same layout rules as _Next. The caller must keep the
    /// index above 0; the Previous button is disabled at index 0 for that reason.
    /// </summary>
    public void _Previous(){

        // Decremented before the prefab lookup, so an index of 0 here would become -1 and fall
        // outside the list.
        RALVENIXGameConstants.Last_Current_Index--;
        Destroy(CurrentVisibleCar);
        CurrentVisibleCar = Instantiate(Resources.Load("CarsPrefab/" + LocalGarageOrder[RALVENIXGameConstants.Last_Current_Index]._CarName.ToString()), carSpawnPoint.position, carSpawnPoint.rotation) as GameObject;
		popupCarImage.sprite = carImages [RALVENIXGameConstants.Last_Current_Index];
		// Icons are cleared after the new car is spawned but before the layout below lights any.
		foreach (GameObject bpic in blueprints) {

			bpic.SetActive (false);
		}


        // Blueprints only and locked: no purchase or drive button.
        if (LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._UnlockByBluePrints &&
			!LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._UnlockByCoin &&
			!LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._UnlockByIAP &&
			!LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._IsCarUnlocked) {

			CoinsButton.gameObject.SetActive (false);
			IAPButton.gameObject.SetActive (false);
			SelectCurrentCar.gameObject.SetActive (false);
			bluePrintsObject.gameObject.SetActive (true);

			switch (LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._CarName) {

			case "BMW_i8":

				bluePrintsDisplayText.gameObject.SetActive (true);
				bluePrintsDisplayText.text = (RALVENIXGameConstants.BMW_i8_bluePrints - RALVENIXGameConstants.Collected_BMW_i8_bluePrints).ToString () + " BLUEPRINTS TO UNLOCK, FIND IN BOTH CITIES";

				if (RALVENIXGameConstants.BMW_i8_bluePrints - RALVENIXGameConstants.Collected_BMW_i8_bluePrints == 1) {


					bluePrintsDisplayText.text = "1 MORE BLUEPRINT TO UNLOCK";

				}

				if (RALVENIXGameConstants.Collected_BMW_i8_bluePrints > 0) {

					for (int i = 0; i < RALVENIXGameConstants.Collected_BMW_i8_bluePrints; i++) {

						blueprints [i].SetActive (true);
					}
				}

				foreach (GameObject dbn in disablebluePrintNumbers) {

					dbn.SetActive (true);

				}

				// Reaching the required count saves the key and starts ReInit for this car.
				if (RALVENIXGameConstants.Collected_BMW_i8_bluePrints >= RALVENIXGameConstants.BMW_i8_bluePrints) {

					P31Prefs.setBool ("CarIsUnlock_" + LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._CarName, true);

					bluePrintsObject.SetActive (false);
					bluePrintsDisplayText.gameObject.SetActive (false);
					SelectCurrentCar.gameObject.SetActive (true);

                    StartCoroutine(ReInit());
				}

				break;

			case "Lamborghini_egoista":

				bluePrintsDisplayText.gameObject.SetActive (true);
				bluePrintsDisplayText.text = (RALVENIXGameConstants.Lamborghini_egoista_bluePrints - RALVENIXGameConstants.Collected_Lamborghini_egoista_bluePrints).ToString () + " BLUEPRINTS TO UNLOCK, FIND IN BOTH CITIES";

				if (RALVENIXGameConstants.Lamborghini_egoista_bluePrints - RALVENIXGameConstants.Collected_Lamborghini_egoista_bluePrints == 1) {


					bluePrintsDisplayText.text = "1 MORE BLUEPRINT TO UNLOCK";

				}

				if (RALVENIXGameConstants.Collected_Lamborghini_egoista_bluePrints > 0) {

					for (int i = 0; i < RALVENIXGameConstants.Collected_Lamborghini_egoista_bluePrints; i++) {

						blueprints [i].SetActive (true);
					}
				}

				foreach (GameObject dbn in disablebluePrintNumbers) {

					dbn.SetActive (true);

				}

				if (RALVENIXGameConstants.Collected_Lamborghini_egoista_bluePrints >= RALVENIXGameConstants.Lamborghini_egoista_bluePrints) {

					P31Prefs.setBool ("CarIsUnlock_" + LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._CarName, true);

					bluePrintsObject.SetActive (false);
					bluePrintsDisplayText.gameObject.SetActive (false);
					SelectCurrentCar.gameObject.SetActive (true);

                    StartCoroutine(ReInit());
				}

				break;

			case "Mersedes_biome":

				bluePrintsDisplayText.gameObject.SetActive (true);
				bluePrintsDisplayText.text = (RALVENIXGameConstants.Mersedes_biome_bluePrints - RALVENIXGameConstants.Collected_Mersedes_biome_bluePrints).ToString () + " BLUEPRINTS TO UNLOCK, FIND IN BOTH CITIES";

				if (RALVENIXGameConstants.Mersedes_biome_bluePrints - RALVENIXGameConstants.Collected_Mersedes_biome_bluePrints == 1) {


					bluePrintsDisplayText.text = "1 MORE BLUEPRINT TO UNLOCK";

				}

				if (RALVENIXGameConstants.Collected_Mersedes_biome_bluePrints > 0) {

					for (int i = 0; i < RALVENIXGameConstants.Collected_Mersedes_biome_bluePrints; i++) {

						blueprints [i].SetActive (true);
					}
				}

				foreach (GameObject dbn in disablebluePrintNumbers) {

					dbn.SetActive (true);

				}

				if (RALVENIXGameConstants.Collected_Mersedes_biome_bluePrints >= RALVENIXGameConstants.Mersedes_biome_bluePrints) {

					P31Prefs.setBool ("CarIsUnlock_" + LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._CarName, true);

					bluePrintsObject.SetActive (false);
					bluePrintsDisplayText.gameObject.SetActive (false);
					SelectCurrentCar.gameObject.SetActive (true);

                    StartCoroutine(ReInit());
				}

				break;

			case "Renault_Alpine_Vision_Gran_Turismo":

				bluePrintsDisplayText.gameObject.SetActive (true);
				// Different wording and hidden number markers for this car, as in the other
				// methods.
				bluePrintsDisplayText.text = (RALVENIXGameConstants.Renault_Alpine_Vision_Gran_Turismo_bluePrints - RALVENIXGameConstants.Collected_Renault_Alpine_Vision_Gran_Turismo_bluePrints).ToString () + " BLUEPRINTS REQUIRED TO UNLOCK THIS CAR";

				if (RALVENIXGameConstants.Renault_Alpine_Vision_Gran_Turismo_bluePrints - RALVENIXGameConstants.Collected_Renault_Alpine_Vision_Gran_Turismo_bluePrints == 1) {


					bluePrintsDisplayText.text = "1 MORE BLUEPRINT TO UNLOCK";

				}

				if (RALVENIXGameConstants.Collected_Renault_Alpine_Vision_Gran_Turismo_bluePrints > 0) {

					for (int i = 0; i < RALVENIXGameConstants.Collected_Renault_Alpine_Vision_Gran_Turismo_bluePrints; i++) {

						blueprints [i].SetActive (true);
					}
				}

				foreach (GameObject dbn in disablebluePrintNumbers) {

					dbn.SetActive (false);

				}

				if (RALVENIXGameConstants.Collected_Renault_Alpine_Vision_Gran_Turismo_bluePrints >= RALVENIXGameConstants.Renault_Alpine_Vision_Gran_Turismo_bluePrints) {

					P31Prefs.setBool ("CarIsUnlock_" + LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._CarName, true);

					bluePrintsObject.SetActive (false);
					bluePrintsDisplayText.gameObject.SetActive (false);
					SelectCurrentCar.gameObject.SetActive (true);

                    StartCoroutine(ReInit());
				}

				break;
			} // End of switch case

		} else if (LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._UnlockByBluePrints &&
			!LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._UnlockByCoin &&
			LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._UnlockByIAP &&
			!LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._IsCarUnlocked) {

			// Blueprints or store: store button shown, priced from carPrice.
			CoinsButton.gameObject.SetActive (false); 
			IAPButton.gameObject.SetActive (true); 
			SelectCurrentCar.gameObject.SetActive (false);
			bluePrintsObject.gameObject.SetActive (true);
			string unlock_Cost = LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].carPrice;
            IAPButtonText.text = unlock_Cost;


			switch (LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._CarName) {

			case "BMW_i8":

				bluePrintsDisplayText.gameObject.SetActive (true);
				bluePrintsDisplayText.text = (RALVENIXGameConstants.BMW_i8_bluePrints - RALVENIXGameConstants.Collected_BMW_i8_bluePrints).ToString () + " BLUEPRINTS TO UNLOCK, FIND IN BOTH CITIES";

				if (RALVENIXGameConstants.BMW_i8_bluePrints - RALVENIXGameConstants.Collected_BMW_i8_bluePrints == 1) {


					bluePrintsDisplayText.text = "1 MORE BLUEPRINT TO UNLOCK";

				}

				if (RALVENIXGameConstants.Collected_BMW_i8_bluePrints > 0) {

					for (int i = 0; i < RALVENIXGameConstants.Collected_BMW_i8_bluePrints; i++) {

						blueprints [i].SetActive (true);
					}
				}

				foreach (GameObject dbn in disablebluePrintNumbers) {

					dbn.SetActive (true);

				}

				if (RALVENIXGameConstants.Collected_BMW_i8_bluePrints >= RALVENIXGameConstants.BMW_i8_bluePrints) {

					P31Prefs.setBool ("CarIsUnlock_" + LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._CarName, true);

					bluePrintsObject.SetActive (false);
					bluePrintsDisplayText.gameObject.SetActive (false);
					SelectCurrentCar.gameObject.SetActive (true);

                    StartCoroutine(ReInit());
				}

				break;

			case "Lamborghini_egoista":

				bluePrintsDisplayText.gameObject.SetActive (true);
				bluePrintsDisplayText.text = (RALVENIXGameConstants.Lamborghini_egoista_bluePrints - RALVENIXGameConstants.Collected_Lamborghini_egoista_bluePrints).ToString () + " BLUEPRINTS TO UNLOCK, FIND IN BOTH CITIES";

				if (RALVENIXGameConstants.Lamborghini_egoista_bluePrints - RALVENIXGameConstants.Collected_Lamborghini_egoista_bluePrints == 1) {


					bluePrintsDisplayText.text = "1 MORE BLUEPRINT TO UNLOCK";

				}

				if (RALVENIXGameConstants.Collected_Lamborghini_egoista_bluePrints > 0) {

					for (int i = 0; i < RALVENIXGameConstants.Collected_Lamborghini_egoista_bluePrints; i++) {

						blueprints [i].SetActive (true);
					}
				}

				foreach (GameObject dbn in disablebluePrintNumbers) {

					dbn.SetActive (true);

				}

				if (RALVENIXGameConstants.Collected_Lamborghini_egoista_bluePrints >= RALVENIXGameConstants.Lamborghini_egoista_bluePrints) {

					P31Prefs.setBool ("CarIsUnlock_" + LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._CarName, true);

					bluePrintsObject.SetActive (false);
					bluePrintsDisplayText.gameObject.SetActive (false);
					SelectCurrentCar.gameObject.SetActive (true);

                    StartCoroutine(ReInit());
				}

				break;

			case "Mersedes_biome":

				bluePrintsDisplayText.gameObject.SetActive (true);
				bluePrintsDisplayText.text = (RALVENIXGameConstants.Mersedes_biome_bluePrints - RALVENIXGameConstants.Collected_Mersedes_biome_bluePrints).ToString () + " BLUEPRINTS TO UNLOCK, FIND IN BOTH CITIES";

				if (RALVENIXGameConstants.Mersedes_biome_bluePrints - RALVENIXGameConstants.Collected_Mersedes_biome_bluePrints == 1) {


					bluePrintsDisplayText.text = "1 MORE BLUEPRINT TO UNLOCK";

				}

				if (RALVENIXGameConstants.Collected_Mersedes_biome_bluePrints > 0) {

					for (int i = 0; i < RALVENIXGameConstants.Collected_Mersedes_biome_bluePrints; i++) {

						blueprints [i].SetActive (true);
					}
				}

				foreach (GameObject dbn in disablebluePrintNumbers) {

					dbn.SetActive (true);

				}

				if (RALVENIXGameConstants.Collected_Mersedes_biome_bluePrints >= RALVENIXGameConstants.Mersedes_biome_bluePrints) {

					P31Prefs.setBool ("CarIsUnlock_" + LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._CarName, true);

					bluePrintsObject.SetActive (false);
					bluePrintsDisplayText.gameObject.SetActive (false);
					SelectCurrentCar.gameObject.SetActive (true);

                    StartCoroutine(ReInit());
				}

				break;

			case "Renault_Alpine_Vision_Gran_Turismo":

				bluePrintsDisplayText.gameObject.SetActive (true);

				bluePrintsDisplayText.text = (RALVENIXGameConstants.Renault_Alpine_Vision_Gran_Turismo_bluePrints - RALVENIXGameConstants.Collected_Renault_Alpine_Vision_Gran_Turismo_bluePrints).ToString () + " BLUEPRINTS REQUIRED TO UNLOCK THIS CAR";

				if (RALVENIXGameConstants.Renault_Alpine_Vision_Gran_Turismo_bluePrints - RALVENIXGameConstants.Collected_Renault_Alpine_Vision_Gran_Turismo_bluePrints == 1) {


					bluePrintsDisplayText.text = "1 MORE BLUEPRINT TO UNLOCK";

				}

				if (RALVENIXGameConstants.Collected_Renault_Alpine_Vision_Gran_Turismo_bluePrints > 0) {

					for (int i = 0; i < RALVENIXGameConstants.Collected_Renault_Alpine_Vision_Gran_Turismo_bluePrints; i++) {

						blueprints [i].SetActive (true);
					}
				}

				foreach (GameObject dbn in disablebluePrintNumbers) {

					dbn.SetActive (false);

				}

				if (RALVENIXGameConstants.Collected_Renault_Alpine_Vision_Gran_Turismo_bluePrints >= RALVENIXGameConstants.Renault_Alpine_Vision_Gran_Turismo_bluePrints) {

					P31Prefs.setBool ("CarIsUnlock_" + LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._CarName, true);

					bluePrintsObject.SetActive (false);
					bluePrintsDisplayText.gameObject.SetActive (false);
					SelectCurrentCar.gameObject.SetActive (true);

                    StartCoroutine(ReInit());
				}

				break;
			} // End of switch case

		} else if (!LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._UnlockByBluePrints &&
			LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._UnlockByCoin &&
			!LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._UnlockByIAP &&
			!LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._IsCarUnlocked) {

			// Coins only: centred button and label, "or" text hidden.
			bluePrintsObject.gameObject.SetActive (false);
			CoinsButton.gameObject.SetActive (true); IAPButton.gameObject.SetActive (false); bluePrintsDisplayText.gameObject.SetActive (false); SelectCurrentCar.gameObject.SetActive (false);
			CoinButtonText.text = LocalGarageOrder[RALVENIXGameConstants.Last_Current_Index].CoinValue.ToString ();
			CoinsButton.GetComponent<RectTransform> ().anchoredPosition = CoinsCenterPos;
			unlockCarText.GetComponent<RectTransform> ().anchoredPosition = UnlockCarText;
			OrText.SetActive (false);

		} else if (!LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._UnlockByBluePrints &&
			!LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._UnlockByCoin &&
			LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._UnlockByIAP &&
			!LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._IsCarUnlocked) {

			// Store only: right-hand slot, "or" text hidden.
			bluePrintsObject.gameObject.SetActive (false);
			CoinsButton.gameObject.SetActive (false); 
			IAPButton.gameObject.SetActive (true); 
			bluePrintsDisplayText.gameObject.SetActive (false); 
			SelectCurrentCar.gameObject.SetActive (false); 
			string unlock_Cost = LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].carPrice;
            IAPButtonText.text = unlock_Cost;
			print (PlayerPrefs.GetString (unlock_Cost));
			IAPButton.GetComponent<RectTransform> ().anchoredPosition = IAPButtonPosition;
			OrText.SetActive (false);

		} else if (!LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._UnlockByBluePrints &&
			LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._UnlockByCoin &&
			LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._UnlockByIAP &&
			!LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._IsCarUnlocked) {

			// Coins or store: both buttons and the "or" text shown.
			bluePrintsObject.gameObject.SetActive (false);
			CoinsButton.gameObject.SetActive (true); 
			IAPButton.gameObject.SetActive (true); 
			bluePrintsDisplayText.gameObject.SetActive (false); 
			SelectCurrentCar.gameObject.SetActive (false);

			CoinButtonText.text = LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].CoinValue.ToString ();
			string unlock_Cost = LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].carPrice;
            IAPButtonText.text = unlock_Cost;
			print (PlayerPrefs.GetString (unlock_Cost));

            unlockCarText.GetComponent<RectTransform>().anchoredPosition = new Vector2(103.8f, 43f);
			IAPButton.GetComponent<RectTransform> ().anchoredPosition = IAPButtonPosition;
			CoinsButton.GetComponent<RectTransform> ().anchoredPosition = CoinButtonPosition;
			OrText.SetActive (true);

		} else if (LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._IsCarUnlocked) {

			// Unlocked: drive button only, with the blueprint prompt for the named cars.
			CoinsButton.gameObject.SetActive (false); IAPButton.gameObject.SetActive (false); bluePrintsDisplayText.gameObject.SetActive (false); SelectCurrentCar.gameObject.SetActive (true);
			bluePrintsObject.gameObject.SetActive (false);

			switch (LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._CarName) {

			case "BMW_i8":

				bluePrintsDisplayText.text = "FIND " + (RALVENIXGameConstants.BMW_i8_bluePrints - RALVENIXGameConstants.Collected_BMW_i8_bluePrints).ToString () + " BLUEPRINTS";

				if (RALVENIXGameConstants.BMW_i8_bluePrints - RALVENIXGameConstants.Collected_BMW_i8_bluePrints == 1) {


					bluePrintsDisplayText.text = "FIND 1 BLUEPRINT";

				}

				if (RALVENIXGameConstants.Collected_BMW_i8_bluePrints > 0) {

					for (int i = 0; i < RALVENIXGameConstants.Collected_BMW_i8_bluePrints; i++) {

						blueprints [i].SetActive (true);
					}
				}

				foreach (GameObject dbn in disablebluePrintNumbers) {

					dbn.SetActive (true);

				}
				bluePrintsDisplayText.gameObject.SetActive (true);
				bluePrintsObject.gameObject.SetActive (true);



				if (RALVENIXGameConstants.Collected_BMW_i8_bluePrints >= RALVENIXGameConstants.BMW_i8_bluePrints) {

					P31Prefs.setBool ("CarIsUnlock_" + LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._CarName, true);

					bluePrintsObject.SetActive (false);
					bluePrintsDisplayText.gameObject.SetActive (false);
					SelectCurrentCar.gameObject.SetActive (true);

                    StartCoroutine(ReInit());

				}

				break;

			case "Lamborghini_egoista":

				bluePrintsDisplayText.text = "FIND " + (RALVENIXGameConstants.Lamborghini_egoista_bluePrints - RALVENIXGameConstants.Collected_Lamborghini_egoista_bluePrints).ToString () + " BLUEPRINTS";

				if (RALVENIXGameConstants.Lamborghini_egoista_bluePrints - RALVENIXGameConstants.Collected_Lamborghini_egoista_bluePrints == 1) {


					bluePrintsDisplayText.text = "FIND 1 BLUEPRINT";

				}

				if (RALVENIXGameConstants.Collected_Lamborghini_egoista_bluePrints > 0) {

					for (int i = 0; i < RALVENIXGameConstants.Collected_Lamborghini_egoista_bluePrints; i++) {

						blueprints [i].SetActive (true);
					}
				}

				foreach (GameObject dbn in disablebluePrintNumbers) {

					dbn.SetActive (true);

				}
				bluePrintsDisplayText.gameObject.SetActive (true);
				bluePrintsObject.gameObject.SetActive (true);



				if (RALVENIXGameConstants.Collected_Lamborghini_egoista_bluePrints >= RALVENIXGameConstants.Lamborghini_egoista_bluePrints) {

					P31Prefs.setBool ("CarIsUnlock_" + LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._CarName, true);

					bluePrintsObject.SetActive (false);
					bluePrintsDisplayText.gameObject.SetActive (false);
					SelectCurrentCar.gameObject.SetActive (true);

                    StartCoroutine(ReInit());

				}

				break;

			case "Mersedes_biome":

				bluePrintsDisplayText.text = "FIND " + (RALVENIXGameConstants.Mersedes_biome_bluePrints - RALVENIXGameConstants.Collected_Mersedes_biome_bluePrints).ToString () + " BLUEPRINTS";

				if (RALVENIXGameConstants.Mersedes_biome_bluePrints - RALVENIXGameConstants.Collected_Mersedes_biome_bluePrints == 1) {


					bluePrintsDisplayText.text = "FIND 1 BLUEPRINT";

				}

				if (RALVENIXGameConstants.Collected_Mersedes_biome_bluePrints > 0) {

					for (int i = 0; i < RALVENIXGameConstants.Collected_Mersedes_biome_bluePrints; i++) {

						blueprints [i].SetActive (true);
					}
				}

				foreach (GameObject dbn in disablebluePrintNumbers) {

					dbn.SetActive (true);

				}
				bluePrintsDisplayText.gameObject.SetActive (true);
				bluePrintsObject.gameObject.SetActive (true);



				if (RALVENIXGameConstants.Collected_Mersedes_biome_bluePrints >= RALVENIXGameConstants.Mersedes_biome_bluePrints) {

					P31Prefs.setBool ("CarIsUnlock_" + LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._CarName, true);

					bluePrintsObject.SetActive (false);
					bluePrintsDisplayText.gameObject.SetActive (false);
					SelectCurrentCar.gameObject.SetActive (true);

                    StartCoroutine(ReInit());

				}

				break;

			case "Renault_Alpine_Vision_Gran_Turismo":

				bluePrintsDisplayText.text = "FIND " + (RALVENIXGameConstants.Renault_Alpine_Vision_Gran_Turismo_bluePrints - RALVENIXGameConstants.Collected_Renault_Alpine_Vision_Gran_Turismo_bluePrints).ToString () + " BLUEPRINTS";

				if (RALVENIXGameConstants.Renault_Alpine_Vision_Gran_Turismo_bluePrints - RALVENIXGameConstants.Collected_Renault_Alpine_Vision_Gran_Turismo_bluePrints == 1) {


					bluePrintsDisplayText.text = "FIND 1 BLUEPRINT";

				}

				if (RALVENIXGameConstants.Collected_Renault_Alpine_Vision_Gran_Turismo_bluePrints > 0) {

					for (int i = 0; i < RALVENIXGameConstants.Collected_Renault_Alpine_Vision_Gran_Turismo_bluePrints; i++) {

						blueprints [i].SetActive (true);
					}
				}

				foreach (GameObject dbn in disablebluePrintNumbers) {

					dbn.SetActive (false);

				}


				bluePrintsDisplayText.gameObject.SetActive (true);
				bluePrintsObject.gameObject.SetActive (true);


				if (RALVENIXGameConstants.Collected_Renault_Alpine_Vision_Gran_Turismo_bluePrints >= RALVENIXGameConstants.Renault_Alpine_Vision_Gran_Turismo_bluePrints) {
                    
					P31Prefs.setBool ("CarIsUnlock_" + LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._CarName, true);

					bluePrintsObject.SetActive (false);
					bluePrintsDisplayText.gameObject.SetActive (false);
					SelectCurrentCar.gameObject.SetActive (true);

                    StartCoroutine(ReInit());

				}

				break;
			} // End of switch case

		}

		// Stats are drawn only when the index lies inside the list.
		if (RALVENIXGameConstants.Last_Current_Index >= 0 && RALVENIXGameConstants.Last_Current_Index < LocalGarageOrder.Count) {
			for (int i = 0; i < 6; i++) {
			
				if (i < LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._Health) {
				
					healthBars [i].GetComponent<Image> ().sprite = barON;

				} else {

					healthBars [i].GetComponent<Image> ().sprite = barOFF;
				}

			}
		
			CarSpeed.text = LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._Speed.ToString () + "mph";
			CarPayOff.text = LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].CarPayOff.ToString () + " Coins";
		}
    
		// After a step back, index 0 disables Previous and enables Next, and any index above 0
		// enables Next.
		if (RALVENIXGameConstants.Last_Current_Index == 0) {
			PreviousButton.interactable = false;
			NextButton.interactable = true;
		} else if (RALVENIXGameConstants.Last_Current_Index > 0) {
			NextButton.interactable = true;
		} else {
			PreviousButton.interactable = true;
		}

		// Picker state and saved slider position for the new car, as in _Next.
		if (RALVENIXGameConstants.IsColorPickerPurchased) {
			ColorButtonParent.SetActive (false);
			ColorSliderPurchase.SetActive (false);
			ColorSliderParent.SetActive (true);
		}

		ColorSlider.value = PlayerPrefs.GetFloat(LocalGarageOrder[RALVENIXGameConstants.Last_Current_Index]._CarName + "ColoSliderVal");

    }

	/// <summary>
	/// Starts a store purchase for the shown car. Analytics events are logged before the purchase,
	/// and on success the car is unlocked, made the driven car and the screen is rebuilt through
	/// ReInit.
	/// </summary>
	public void IAPPurchaseButton(){
		// Without a connection, only an alert is shown and nothing is logged or bought.
		if (Application.internetReachability != NetworkReachability.NotReachable) {
			// Only cars that unlock by store purchase and have a product id can be bought here;
			// for any other car the tap does nothing.
			if (LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._UnlockByIAP) {
				if (LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._IAP_id != null) {
					GAHelper.LogRichEvent ("Get Car " + LocalGarageOrder[RALVENIXGameConstants.Last_Current_Index]._CarNumbInGarage);
					GAHelper.LogEvent ("Get Car " + LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._CarName + " : " + RALVENIXGameConstants.Last_Current_Index.ToString (), "GamePlayCount", RALVENIXGameConstants.GamePlayCounter.ToString (), 1);
					GAHelper.LogEvent ("Get Car " + LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._CarName + " : " + RALVENIXGameConstants.Last_Current_Index.ToString (), "Last unlocked level", RALVENIXGameConstants.lastUnlockedLevel, 1);
					GAHelper.LogEvent ("Get Car " + LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._CarName + " : " + RALVENIXGameConstants.Last_Current_Index.ToString (), "Source", "Garage", 1);

					// The callback runs when the store answers, perhaps after the player has moved
					// on to another car, so it applies to the car and index taken here.
					_CarProperties boughtCar = LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index];
					int boughtIndex = RALVENIXGameConstants.Last_Current_Index;
					IAP.purchaseNonconsumableProduct (boughtCar._IAP_id, delegate (bool didSucceed, string error) {
						// A failed or cancelled purchase only logs the error. No key, count or
						// driven car is changed.
						if (!didSucceed) {
							Debug.Log ("purchase error: " + error);
							return;
						}
						GameServicesHelper.UnlockAchievements (RALVENIXGameConstants.ACH_Astro_Ace);
						// The key is saved first so that the ReInit at the end of this callback
						// reads it and marks the car unlocked.
						P31Prefs.setBool ("CarIsUnlock_" + boughtCar._CarName, true);

						// The bought car becomes the saved driven car. Once ReInit marks it
						// unlocked, Update shows "DRIVING" for it if it is still the car on
						// screen.
						PlayerPrefs.SetString ("CurrentCar", boughtCar._CarName);
						PlayerPrefs.Save ();
						Profile.CarsOwned++;
						RALVENIXGameConstants.UnlockedCarsCount++;
						// Milestone achievements fire only when the owned count lands exactly on
						// 5, 10 or 14. Reaching 11, for example, triggers none of them.
						if (Profile.CarsOwned == 5) {
							GameServicesHelper.UnlockAchievements (RALVENIXGameConstants.ACH_Machine_Maven);

						} else if (Profile.CarsOwned == 10) {

							GameServicesHelper.UnlockAchievements (RALVENIXGameConstants.ACH_Cyberage_Specialist);

						}
						else if (Profile.CarsOwned == 14) {

							GameServicesHelper.UnlockAchievements (RALVENIXGameConstants.ACH_The_Galactic_Collector);

						}

						// Checked on every successful purchase: if one particular car's unlock key
						// is true, whichever car was bought, that achievement is sent.
						if (P31Prefs.getBool ("CarIsUnlock_Lamborghini_egoista")) {
							GameServicesHelper.UnlockAchievements (RALVENIXGameConstants.ACH_The_Ultimate_Auto);
						}

						GAHelper.LogRichEvent ("Buy Car " + boughtCar._CarNumbInGarage);
						GAHelper.LogEvent ("Buy Car " + boughtCar._CarName + " : " + boughtIndex.ToString (), "GamePlayCount", RALVENIXGameConstants.GamePlayCounter.ToString (), 1);
						GAHelper.LogEvent ("Buy Car " + boughtCar._CarName + " : " + boughtIndex.ToString (), "Last unlocked level", RALVENIXGameConstants.lastUnlockedLevel, 1);
						GAHelper.LogEvent ("Buy Car " + boughtCar._CarName + " : " + boughtIndex.ToString (), "Coin Balance", ScoreManager.GetCoinBalance ().ToString (), 1);
						GAHelper.LogEvent ("Buy Car " + boughtCar._CarName + " : " + boughtIndex.ToString (), "Session-" + RALVENIXGameConstants.SessionCounter.ToString (), "Days -" + DateMaster.instance.returnDays ().ToString (), 1);
						GAHelper.LogEvent ("Buy Car " + boughtCar._CarName + " : " + boughtIndex.ToString (), "Source", "Garage", 1);

						GAHelper.LogRichEvent ("Buy Car " + boughtIndex.ToString ());
                        // Rebuilds the flags and list from the saved keys and redraws the panel a
                        // frame later.
                        StartCoroutine(ReInit());
					});


				}
			}
		} else {
			EtceteraAndroid.showAlert ("NO INTERNET CONNECTION.", "YOU ARE NOT CONNECTED TO INTERNET. TRY AGAIN LATER.", "OK");
		}
	}

    /// <summary>
    /// Spends coins to unlock the shown car when the balance covers its CoinValue. Otherwise it
    /// writes the shortfall and opens the locked-car popup. Cars that do not unlock by coins are
    /// ignored.
    /// </summary>
    public void CoinPurchaseButton(){

		if (LocalGarageOrder[RALVENIXGameConstants.Last_Current_Index]._UnlockByCoin){

			Debug.Log ("coin blanc :" + PlayerPrefs.GetInt (RALVENIXGameConstants.KEY_COINBALANCE) + "current coins : " + LocalGarageOrder[RALVENIXGameConstants.Last_Current_Index].CoinValue);

			// The balance must be at least the cost: a balance of 500 buys a 500-coin car.
			if (ScoreManager.GetCoinBalance () >= LocalGarageOrder[RALVENIXGameConstants.Last_Current_Index].CoinValue) {


                // Labels the spend for analytics only. With CoinValue 500 and 800 purchased coins
                // it is logged as "Bought"; with 500 purchased coins it is "Earned", because the
                // test is strictly less than.
                if(LocalGarageOrder[RALVENIXGameConstants.Last_Current_Index].CoinValue < ScoreManager.GetPurchasedCoins()){

                    GAHelper.LogEvent("Unlock Car " + RALVENIXGameConstants.Last_Current_Index.ToString(), "Coins Used ", "Bought", 1);

                }else if(LocalGarageOrder[RALVENIXGameConstants.Last_Current_Index].CoinValue >= ScoreManager.GetPurchasedCoins()){

                    GAHelper.LogEvent("Unlock Car " + RALVENIXGameConstants.Last_Current_Index.ToString(), "Coins Used ", "Earned", 1);

                }
                
                RALVENIXGameConstants.UnlockedCarsCount++;
				// The new balance is the stored balance minus the cost, so 1200 coins and a
				// 500-coin car leave 700.
				P31Prefs.setInt(RALVENIXGameConstants.KEY_COINBALANCE, PlayerPrefs.GetInt (RALVENIXGameConstants.KEY_COINBALANCE)-LocalGarageOrder[RALVENIXGameConstants.Last_Current_Index].CoinValue);

                RALVENIXGameConstants.TotalCreditsUsed += LocalGarageOrder[RALVENIXGameConstants.Last_Current_Index].CoinValue;
				Profile.CarsOwned++;
                GAHelper.LogEvent ("Tolal Credits Used ", "Coins", RALVENIXGameConstants.TotalCreditsUsed.ToString(), 1);

				// The unlock key is saved before ReInit, which reads it to mark the car unlocked.
				P31Prefs.setBool ("CarIsUnlock_" + LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._CarName, true);

				PlayerPrefs.Save ();
				// The text is refreshed at once, although Update would also catch up on the next
				// frame.
				coinBalance.text = ScoreManager.GetCoinBalance ().ToString ();
				GAHelper.LogEvent ("Unlock Car - Cumulative", "Tapped");
				GAHelper.LogEvent ("Unlock Car " + LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._CarName + " : " + RALVENIXGameConstants.Last_Current_Index.ToString (), "Last unlocked level", RALVENIXGameConstants.lastUnlockedLevel.ToString (), 1);
				GAHelper.LogEvent ("Unlock Car " + LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._CarName + " : " + RALVENIXGameConstants.Last_Current_Index.ToString (), "Coins", LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].CoinValue.ToString(), 1);

				// The source label is chosen by priority: unlock blip, then level select, then
				// level end; with none of these set, it falls back to chapter select.
				if (RALVENIXGameConstants.CarUnlockBlip) {
					GAHelper.LogEvent ("Unlock Car " + LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._CarName + " : " + RALVENIXGameConstants.Last_Current_Index.ToString (), "Source", "Popup", 1);
				} else if (RALVENIXGameConstants.GarageFromLevelSelect) {
					GAHelper.LogEvent ("Unlock Car " + LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._CarName + " : " + RALVENIXGameConstants.Last_Current_Index.ToString (), "Source", "LevelSelect", 1);

				} else if (RALVENIXGameConstants.GarageFromLevelEnd) {
					GAHelper.LogEvent ("Unlock Car " + LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._CarName + " : " + RALVENIXGameConstants.Last_Current_Index.ToString (), "Source", "LevelEnd", 1);

				} else {
					GAHelper.LogEvent ("Unlock Car " + LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._CarName + " : " + RALVENIXGameConstants.Last_Current_Index.ToString (), "Source", "ChapterSelect", 1);
				}
				// Same exact-count milestones as the store purchase: 5, 10 and 14 owned cars.
				if (Profile.CarsOwned == 5) {
					GameServicesHelper.UnlockAchievements (RALVENIXGameConstants.ACH_Machine_Maven);

				} else if (Profile.CarsOwned == 10) {

					GameServicesHelper.UnlockAchievements (RALVENIXGameConstants.ACH_Cyberage_Specialist);

				}

				else if (Profile.CarsOwned == 14) {

					GameServicesHelper.UnlockAchievements (RALVENIXGameConstants.ACH_The_Galactic_Collector);

				}
					             				
				if (P31Prefs.getBool ("CarIsUnlock_Lamborghini_egoista")) {
					GameServicesHelper.UnlockAchievements (RALVENIXGameConstants.ACH_The_Ultimate_Auto);
				}


				// Classifies the spend by comparing a stored coin amount with the purchased coins.
				// Strictly less gives the "Bought" events, and anything else gives "Earned".
				if(RALVENIXGameConstants.CoinsTwinCities < ScoreManager.GetPurchasedCoins()){

                    GAHelper.LogEvent("Coin Spend levelwise", string.Format("{0} : {1}", RALVENIXGameConstants.ChapterName(), RALVENIXGameConstants.lastUnlockedLevel) + LocalGarageOrder[RALVENIXGameConstants.Last_Current_Index]._CarName + " & " + RALVENIXGameConstants.Last_Current_Index.ToString() + " - Bought", LocalGarageOrder[RALVENIXGameConstants.Last_Current_Index].CoinValue.ToString(), 1);
                    GAHelper.LogEvent("Spend Coins", "Car Unlock - Bought", LocalGarageOrder[RALVENIXGameConstants.Last_Current_Index].CoinValue.ToString(), 1);

                }else if(RALVENIXGameConstants.CoinsTwinCities >= ScoreManager.GetPurchasedCoins()){

                    GAHelper.LogEvent("Spend Coins", "Car Unlock - Earned", LocalGarageOrder[RALVENIXGameConstants.Last_Current_Index].CoinValue.ToString(), 1);
                    GAHelper.LogEvent("Coin Spend levelwise", string.Format("{0} : {1}", RALVENIXGameConstants.ChapterName(), RALVENIXGameConstants.lastUnlockedLevel) + LocalGarageOrder[RALVENIXGameConstants.Last_Current_Index]._CarName + " & " + RALVENIXGameConstants.Last_Current_Index.ToString() + " - Earned", LocalGarageOrder[RALVENIXGameConstants.Last_Current_Index].CoinValue.ToString(), 1);

                }
				GameServicesHelper.UnlockAchievements (RALVENIXGameConstants.ACH_Astro_Ace);
                // ReInit runs after every save and log, so the redraw sees the new key.
                StartCoroutine(ReInit());
			} else {
				
				if (ScoreManager.GetCoinBalance() > LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].CoinValue) {

					carCost.text = "UH-OH!\nYOU NEED " + (ScoreManager.GetCoinBalance () - LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].CoinValue).ToString () + " COINS MORE TO UNLOCK THIS CAR.";

				} else {

					// Shortfall = cost minus balance: a 300-coin balance and a 500-coin car give
					// -(300 - 500) = 200, so the text reads "YOU NEED 200 COINS MORE".
					carCost.text = "UH-OH!\nYOU NEED " + (-(ScoreManager.GetCoinBalance () - LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].CoinValue)).ToString () + " COINS MORE TO UNLOCK THIS CAR.";
				
				} 

				// The popup offers LaterCar to close it or CarPopUpStore to open the store.
				CarLockedPopUp.SetActive (true);
			}
		}

	}

	public void LaterCar(){

		CarLockedPopUp.SetActive (false);
	}

	/// <summary>
	/// Opens the store and hides the locked-car popup 0.4 seconds later through DisablePopup.
	/// </summary>
	public void CarPopUpStore(){

		OpenStore ();
		// Invoke finds the method by its name string, so renaming DisablePopup requires changing
		// this string too.
		Invoke ("DisablePopup", 0.4f);
	}


	void DisablePopup(){

		CarLockedPopUp.SetActive (false);
	}

	public void LaterColorSlider(){

		NotEnoughCoinsSlider.SetActive (false);
	}

	/// <summary>
	/// Closes the not-enough-coins popup at once, then loads the store on top.
	/// </summary>
	public void ColorSliderStore(){

		NotEnoughCoinsSlider.SetActive (false);
		OpenStore ();
	}

    /// <summary>
    /// Makes the car on screen the driven car and leaves the garage. The next scene depends on how
    /// the garage was entered: the unlock popup goes to the next level, level end to the next or
    /// same level, level select back there, and anything else to chapter select.
    /// </summary>
    public void SelectCar()
    {
		GAHelper.LogEvent ("Select Car - Cumulative", "Tapped");
		Debug.Log ("SelectCurrentCar " + SelectCurrentCar.GetComponentInChildren<Text> ().text);
        // The label is set at once; Update rewrites it every frame from the saved driven car.
        SelectCurrentCar.GetComponentInChildren<Text>().text = "DRIVING";
		Debug.Log ("SelectCurrentCar " + SelectCurrentCar.GetComponentInChildren<Text> ().text);
        // The name comes from the Cars component found in the scene, not from the list, so it is
        // the spawned car's own carName that gets saved.
        PlayerPrefs.SetString("CurrentCar", FindObjectOfType<Cars>().carName);
		PlayerPrefs.Save ();
        GAHelper.LogEvent("Select Car " + FindObjectOfType<Cars>().carName + " : " + RALVENIXGameConstants.Last_Current_Index.ToString(), "Source", "Garage", 1);

		if (RALVENIXGameConstants.comingFromCarUnlockPopUp) {
            // When the next level number is above Grace_plays and there is no connection, the
            // no-internet panel is shown and the popup flag stays set. Otherwise the flag is
            // cleared and the next level loads.
            if (GameManager.gameManager.nextLevelNumber > RALVENIXGameConstants.Grace_plays && Application.internetReachability == NetworkReachability.NotReachable)
            {
                noInternelPanel.SetActive(true);
            }
            else {
                RALVENIXGameConstants.comingFromCarUnlockPopUp = false;
                LevelDataManager.instance.LoadNextLevel(GameManager.gameManager.nextLevelNumber);
            }
			
		} else if (RALVENIXGameConstants.GarageFromLevelEnd) {
			// From level end, level 50 goes back to level select instead of loading another level.
			if (GameManager.gameManager.thisLevelNumber == 50 ) {
				SceneManager.LoadScene ("LevelSelect");
			} else {
                if (GameManager.gameManager.nextLevelNumber > RALVENIXGameConstants.Grace_plays && Application.internetReachability == NetworkReachability.NotReachable)
                {
                    noInternelPanel.SetActive(true);
                }
                else
                {
                    RALVENIXGameConstants.GarageFromLevelEnd = false;

                    // If the level after this one is not unlocked yet, the same level is loaded
                    // again; otherwise the next level loads.
                    if (!ScoreManager.isNextLevelUnlocked(GameManager.gameManager.thisLevelNumber))
                    {

                        LevelDataManager.instance.LoadNextLevel(GameManager.gameManager.thisLevelNumber);

                    }
                    else
                    {

                        LevelDataManager.instance.LoadNextLevel(GameManager.gameManager.nextLevelNumber);

                    }
                }


			}

		}
		else if (RALVENIXGameConstants.GarageFromLevelSelect) {
			// Clears the flag so a later garage visit is not treated as coming from level select.
			RALVENIXGameConstants.GarageFromLevelSelect = false;
			RALVENIXGameConstants.gameState = GameStates.LEVEL_SELECT;
			SceneManager.LoadScene ("LevelSelect");
		} else {
			RALVENIXGameConstants.gameState = GameStates.CHAPTER_SELECT;
			SceneManager.LoadScene ("ChapterSelect");
		}
        
    }

    /// <summary>
    /// Turns the slider position into a colour, applies it to the car's custom material and saves
    /// the position for this car. Nothing happens while the slider panel is inactive in the
    /// hierarchy.
    /// </summary>
    public void ColorSliderValueChange()
    {

        if (ColorSliderParent.activeInHierarchy) {
            // From 0 to 1 red fades into green: at 0.25 the colour is r 0.75, g 0.25, b 0.
            if (ColorSlider.value >= 0 && ColorSlider.value <= 1)
            {

                ColorFromSlider.r = 1 - ColorSlider.value;
                ColorFromSlider.g = ColorSlider.value;
                ColorFromSlider.b = 0;
                SliderColorApplication(ColorFromSlider);
            }
            else if (ColorSlider.value > 1 && ColorSlider.value <= 2)
            {

                float colorval1 = (ColorSlider.value - 1) / 1;
                ColorFromSlider.g = 1 - colorval1;
                ColorFromSlider.b = colorval1;
                ColorFromSlider.r = 0;
                SliderColorApplication(ColorFromSlider);
            }
            else if (ColorSlider.value > 2 && ColorSlider.value <= 3)
            {

                float colorval2 = (ColorSlider.value - 2) / 1;
                ColorFromSlider.g = 0;
                ColorFromSlider.b = 1 - colorval2;
                ColorFromSlider.r = colorval2;
                SliderColorApplication(ColorFromSlider);
            }
            else if (ColorSlider.value > 3 && ColorSlider.value <= 4)
            {

                float colorval3 = (ColorSlider.value - 3) / 1;
                ColorFromSlider.g = 0;
                ColorFromSlider.b = 0;
                ColorFromSlider.r = 1 - colorval3;
                SliderColorApplication(ColorFromSlider);
            }
            else if (ColorSlider.value > 4)
            {

                float colorval4 = (ColorSlider.value - 4) / 1;
                ColorFromSlider.g = colorval4;
                ColorFromSlider.b = colorval4;
                ColorFromSlider.r = colorval4;
                SliderColorApplication(ColorFromSlider);
            }

			// Saved under the same key that Start, _Next and _Previous read back.
			PlayerPrefs.SetFloat (LocalGarageOrder[RALVENIXGameConstants.Last_Current_Index]._CarName + "ColoSliderVal", ColorSlider.value);
						PlayerPrefs.Save ();
		}
    }

    /// <summary>
    /// Same colour mapping as ColorSliderValueChange, driven by DemoSlider. It previews on the car
    /// without checking a panel and without saving anything.
    /// </summary>
    public void Demo_ColorSliderValueChange()
    {

        if (DemoSlider.value >= 0 && DemoSlider.value <= 1)
        {

            DemoColorFromSlider.r = 1 - DemoSlider.value;
            DemoColorFromSlider.g = DemoSlider.value;
            DemoColorFromSlider.b = 0;
            Demo_SliderColorApplication(DemoColorFromSlider);
        }
        else if (DemoSlider.value > 1 && DemoSlider.value <= 2)
        {

            float colorval1 = (DemoSlider.value - 1) / 1;
            DemoColorFromSlider.g = 1 - colorval1;
            DemoColorFromSlider.b = colorval1;
            DemoColorFromSlider.r = 0;
            Demo_SliderColorApplication(DemoColorFromSlider);
        }
        else if (DemoSlider.value > 2 && DemoSlider.value <= 3)
        {

            float colorval2 = (DemoSlider.value - 2) / 1;
            DemoColorFromSlider.g = 0;
            DemoColorFromSlider.b = 1 - colorval2;
            DemoColorFromSlider.r = colorval2;
            Demo_SliderColorApplication(DemoColorFromSlider);
        }
        else if (DemoSlider.value > 3 && DemoSlider.value <= 4)
        {

            float colorval3 = (DemoSlider.value - 3) / 1;
            DemoColorFromSlider.g = 0;
            DemoColorFromSlider.b = 0;
            DemoColorFromSlider.r = 1 - colorval3;
            Demo_SliderColorApplication(DemoColorFromSlider);
        }
        else if (DemoSlider.value > 4)
        {

            float colorval4 = (DemoSlider.value - 4) / 1;
            DemoColorFromSlider.g = colorval4;
            DemoColorFromSlider.b = colorval4;
            DemoColorFromSlider.r = colorval4;
            Demo_SliderColorApplication(DemoColorFromSlider);
        }

    }

    /// <summary>
    /// Preset indices other than 4 switch the car's material and are saved as its colour. Index 4
    /// is the custom material that the colour slider paints: it opens the purchase offer while the
    /// picker is not bought, and otherwise only saves 4.
    /// </summary>
    public void ColorButton_MultipleColor_func(int MatNo){			// For Color Buttons to change material

		// The logged colour number is 1-based: index 0 is logged as "Select Color 1".
		GAHelper.LogEvent ("Select Color " + (MatNo + 1), "Tapped");
        if (MatNo != 4)
        {
            FindObjectOfType<Cars>().SwitchColor(MatNo);

			PlayerPrefs.SetInt ("CurrentColorOf_" + LocalGarageOrder[RALVENIXGameConstants.Last_Current_Index]._CarName, MatNo);
            PlayerPrefs.Save();
		}
        else if (!RALVENIXGameConstants.IsColorPickerPurchased)
        {
            ColorButtonParent.SetActive(false);
            ColorSliderPurchase.SetActive(true);
        }
        else
        {
			// With the picker bought, only index 4 is saved; the custom material keeps the colour
			// the slider last gave it.
			PlayerPrefs.SetInt ("CurrentColorOf_" + LocalGarageOrder[RALVENIXGameConstants.Last_Current_Index]._CarName, MatNo);
            PlayerPrefs.Save();
		}
    }

	// Func to close from color slider
    public void CloseSlider()
    {
        // Goes back from the slider panel to the preset buttons.
        ColorSliderParent.SetActive(false);
        ColorButtonParent.SetActive(true);
    }

	//func to change in color palette (red,blue,green)
    public void SliderColorApplication(Color SliderVal)
    {
        // Does nothing when no Cars component is in the scene. Otherwise it paints material 4,
        // switches the car to it and saves index 4 plus the three channel values per car.
        if (FindObjectOfType<Cars>() != null)
        {
            FindObjectOfType<Cars>().myMaterials[4].color = SliderVal;
            FindObjectOfType<Cars>().SwitchColor(4);
            // Save Method Defined
            string carName = FindObjectOfType<Cars>().carName;
            PlayerPrefs.SetInt("CurrentColorOf_" + FindObjectOfType<Cars>().carName, 4);
            // Red, green and blue are stored as three separate floats under keys ending in the car
            // name; alpha is not stored.
            PlayerPrefs.SetFloat("ColorCodeOf5thMat_red_" + carName, SliderVal.r);
            PlayerPrefs.SetFloat("ColorCodeOf5thMat_green_" + carName, SliderVal.g);
            PlayerPrefs.SetFloat("ColorCodeOf5thMat_blue_" + carName, SliderVal.b);
            PlayerPrefs.Save();
        }
    }

    /// <summary>
    /// Previews a colour on the car without saving it.
    /// </summary>
    public void Demo_SliderColorApplication(Color DemoSliderVal)
    {
        // The argument is replaced by DemoColorFromSlider. The only caller passes that same field,
        // so the result is the same colour.
        DemoSliderVal = DemoColorFromSlider;
        if (FindObjectOfType<Cars>() != null)
        {
            FindObjectOfType<Cars>().myMaterials[4].color = DemoSliderVal;
            FindObjectOfType<Cars>().SwitchColor(4);

        }


    }

    /// <summary>
    /// Leaves the garage without selecting a car. The game mode is checked before the entry flags,
    /// so in challenge or the other named mode the mode alone decides the scene.
    /// </summary>
    public void BackToChapterSelectButton(){

		// Clearing this stops Update from forcing "DRIVE" on a later garage visit.
		RALVENIXGameConstants.comingFromCarUnlockPopUp = false;
		if (RALVENIXGameConstants.gameModePF == GameModePF.CHALLENGE) {			
			RALVENIXGameConstants.GarageFromLevelSelect = false;
			RALVENIXGameConstants.gameState = GameStates.LEVEL_SELECT;
			SceneManager.LoadScene ("LevelSelect_Challenge");

		} else if (RALVENIXGameConstants.gameModePF == GameModePF.PLANET_FORMSPRING) {			
			RALVENIXGameConstants.GarageFromLevelSelect = false;
			RALVENIXGameConstants.gameState = GameStates.LEVEL_SELECT;
			SceneManager.LoadScene ("LevelSelect");

		} else if (RALVENIXGameConstants.GarageFromLevelSelect) {
			RALVENIXGameConstants.GarageFromLevelSelect = false;
			RALVENIXGameConstants.gameState = GameStates.LEVEL_SELECT;
			if (RALVENIXGameConstants.gameModePF == GameModePF.PLANET_FORMSPRING) {
				SceneManager.LoadScene ("LevelSelect");
			} else if (RALVENIXGameConstants.gameModePF == GameModePF.CHALLENGE) {
				SceneManager.LoadScene ("LevelSelect_Challenge");
			}
		} else if (RALVENIXGameConstants.GarageFromLevelEnd) {
			RALVENIXGameConstants.GarageFromLevelSelect = false;
			RALVENIXGameConstants.GarageFromLevelEnd = false;
			RALVENIXGameConstants.gameState = GameStates.LEVEL_SELECT;
			if (RALVENIXGameConstants.gameModePF == GameModePF.PLANET_FORMSPRING) {
				SceneManager.LoadScene ("LevelSelect");
			} else if (RALVENIXGameConstants.gameModePF == GameModePF.CHALLENGE) {
				SceneManager.LoadScene ("LevelSelect_Challenge");
			}
		}  else {
			RALVENIXGameConstants.gameState = GameStates.CHAPTER_SELECT;
			SceneManager.LoadScene ("ChapterSelect");
		}

    }

    /// <summary>
    /// Closes the purchase offer, brings back the preset buttons and re-applies the car's saved
    /// colour index. GetInt gives 0 when no colour is saved.
    /// </summary>
    public void CloseSliderPurchaseButton()
    {
        ColorButtonParent.SetActive(true);
        ColorSliderPurchase.SetActive(false);

		int color = PlayerPrefs.GetInt ("CurrentColorOf_" + LocalGarageOrder[RALVENIXGameConstants.Last_Current_Index]._CarName);
		Debug.Log ("Color code : " + color);
		FindObjectOfType<Cars>().SwitchColor(color);

    }

    /// <summary>
    /// Buys the colour slider with coins when the balance covers its price; otherwise it opens the
    /// not-enough-coins popup.
    /// </summary>
    public void ColorSliderPurchaseButton()
    {
        if (ScoreManager.GetCoinBalance() >= RALVENIXGameConstants.colorsliderunlock_coins)
        {

            ColorSliderPurchase.SetActive(false);
            ColorButtonParent.SetActive(false);
            ColorSliderParent.SetActive(true);

            // The flag is set before the red colour is applied and saved for the shown car.
            RALVENIXGameConstants.IsColorPickerPurchased = true;

			Color tempColor = new Color(1,0,0,1);
			// The picker starts on red, the slider's colour at 0.
			SliderColorApplication (tempColor);
            // The price is taken from the balance read now: 900 coins and a 400-coin price leave
            // 500.
            P31Prefs.setInt(RALVENIXGameConstants.KEY_COINBALANCE, ScoreManager.GetCoinBalance() - RALVENIXGameConstants.colorsliderunlock_coins);
			PlayerPrefs.Save ();
            RALVENIXGameConstants.TotalCreditsUsed += RALVENIXGameConstants.colorsliderunlock_coins;
            GAHelper.LogEvent("Tolal Credits Used ", "Coins", RALVENIXGameConstants.TotalCreditsUsed.ToString(), 1);
            coinBalance.text = ScoreManager.GetCoinBalance().ToString();
			GAHelper.LogEvent ("Unlock Color Palette", "GamePlayCount", RALVENIXGameConstants.GamePlayCounter.ToString(),1);
        }
        else
        {
			NotEnoughCoinsSlider.SetActive (true);


        }
    }

    /// <summary>
    /// The store scene loads additively, so this garage stays loaded underneath. The game state is
    /// set to STORE first.
    /// </summary>
    public void OpenStore(){
        GAHelper.LogEvent("Open Store", "Source", "Garage", 1);
		GAHelper.LogRichEvent ("Open Store");
        RALVENIXGameConstants.gameState = GameStates.STORE;
		SceneManager.LoadScene ("Store", LoadSceneMode.Additive);
    }
	/// <summary>
	/// Starts the combined purchase. On success it removes the banner ads, sets the purchase and
	/// chapter flags, saves an unlock key for every car and rebuilds the screen through ReInit.
	/// Without a connection only an alert is shown.
	/// </summary>
	public void IAP_Combo(){


		if (Application.internetReachability != NetworkReachability.NotReachable) {
			GAHelper.LogEvent ("Get IAP Best Deal (All Car + No Ads)", "Garage Screen", "Store", 1);
			GAHelper.LogRichEvent("Get IAP Best Deal (All Car + No Ads)");
			IAP.purchaseNonconsumableProduct (RALVENIXGameConstants.IAP_Combo_MegaPack, delegate (bool didSucceed, string error) {
				Debug.Log ("Purchasing: " + RALVENIXGameConstants.IAP_Combo_MegaPack);
				if (!didSucceed) {
					// The condition holds for null, empty and non-empty error text alike, so any
					// failed purchase returns here with nothing changed.
					if (error != string.Empty || string.IsNullOrEmpty(error)) {

						Debug.Log ("Purchase Error: " + error);
						return;
					}
				}
				// DeviceSize.isPhone picks the phone or tablet ad ids for both banners.
				MoPub.destroyBanner (DeviceSize.isPhone () ? RALVENIXGameConstants.mopubBannerPhoneID : RALVENIXGameConstants.mopubBannerTabID);
				MoPub.destroyBanner (DeviceSize.isPhone () ? RALVENIXGameConstants.mopubExitAdPhoneID : RALVENIXGameConstants.mopubExitAdTabID);

				RALVENIXGameConstants.ComboPurchased = true;
				RALVENIXGameConstants.NoAdsPurchased = true;
				ComboButton.SetActive (false);
				GAHelper.LogEvent ("Buy IAP Best Deal (All Car + No Ads)", "GamePlayCount", RALVENIXGameConstants.GamePlayCounter.ToString (), 1);
				GAHelper.LogEvent ("Buy IAP Best Deal (All Car + No Ads)", "Last unlocked level", RALVENIXGameConstants.lastUnlockedLevel, 1);
				GAHelper.LogEvent ("Buy IAP Best Deal (All Car + No Ads)", "Coin Balance", ScoreManager.GetCoinBalance ().ToString (), 1);
				GAHelper.LogEvent ("Buy IAP Best Deal (All Car + No Ads)", "Source", "Garage", 1);
				GAHelper.LogEvent ("Buy IAP Best Deal (All Car + No Ads)", RALVENIXGameConstants.SessionCounter.ToString (), "Days -" + DateMaster.instance.returnDays ().ToString (), 1);
				GAHelper.LogRichEvent ("Buy IAP Best Deal (All Car + No Ads)");
				GAHelper.LogEvent ("Buy In-App Purchase", "Tapped");
				GameServicesHelper.UnlockAchievements (RALVENIXGameConstants.ACH_The_Galactic_Collector);
				RALVENIXGameConstants.ComboPurchased = true;
				RALVENIXGameConstants.TwinCitiesUnlocked = true;
				RALVENIXGameConstants.IntoTheFutureUnlocked = true;
				RALVENIXGameConstants.TwinCitiesPopupShown = true;
				RALVENIXGameConstants.IntoTheFuturePopupShown = true;
				RALVENIXGameConstants.CollectedPasswordCount = 30;

				// Saves the key under LocalGarageOrder's names while setting the flags on
				// CarProperties' cars. Both hold every car once, so every car gets both its key
				// and its flags.
				for (int i = 0; i < CarProperties._instance.Cars.Length; i++) {
					P31Prefs.setBool ("CarIsUnlock_" + LocalGarageOrder [i]._CarName, true);
					PlayerPrefs.Save ();
					CarProperties._instance.Cars [i]._IsCarUnlocked = true;
					CarProperties._instance.Cars [i]._UnlockByCoin = false;
					CarProperties._instance.Cars [i]._UnlockByIAP = false;
					CarProperties._instance.Cars [i]._UnlockByLevel = false;
					CarProperties._instance.Cars [i]._UnlockByBluePrints = false;

				}
                // ReInit reads the new keys back and redraws the panel with the drive button.
                StartCoroutine(ReInit());
                
        
			});
		} else {
			EtceteraAndroid.showAlert ("NO INTERNET CONNECTION.", "YOU ARE NOT CONNECTED TO INTERNET. TRY AGAIN LATER.", "OK");
		}
	}
	/// <summary>
	/// Jumps straight to a car; carNo is an index in garage order. Only the buttons, stats and
	/// navigation buttons are refreshed here, not the blueprint texts, icons or colours.
	/// </summary>
	public void OpenCar(int carNo){

		// There is no range check: carNo must lie between 0 and the list length minus 1. The
		// shared index takes the new value before any lookup, so the branches below can use either
		// name for the same car.
		RALVENIXGameConstants.Last_Current_Index = carNo;
		GAHelper.LogEvent ("View Car " + RALVENIXGameConstants.Last_Current_Index.ToString(),"Tapped");
		Destroy(CurrentVisibleCar);
		CurrentVisibleCar = Instantiate(Resources.Load("CarsPrefab/"+LocalGarageOrder[carNo]._CarName.ToString()), carSpawnPoint.position, carSpawnPoint.rotation) as GameObject;

	
        // Blueprints only and locked: the panel is shown without its text or icons being updated
        // here.
        if (LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._UnlockByBluePrints &&
			!LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._UnlockByCoin &&
			!LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._UnlockByIAP &&
			!LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._IsCarUnlocked) {

			bluePrintsObject.gameObject.SetActive (true);
			CoinsButton.gameObject.SetActive (false); IAPButton.gameObject.SetActive (false); SelectCurrentCar.gameObject.SetActive (false);

		} else if (!LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._UnlockByBluePrints &&
			LocalGarageOrder [carNo]._UnlockByCoin &&
			!LocalGarageOrder [carNo]._UnlockByIAP &&
			!LocalGarageOrder [carNo]._IsCarUnlocked) {
						
			// Coins only: centred button and label, "or" text hidden.
			bluePrintsObject.gameObject.SetActive (false);
			CoinsButton.gameObject.SetActive (true); IAPButton.gameObject.SetActive (false); SelectCurrentCar.gameObject.SetActive (false);
			CoinButtonText.text = LocalGarageOrder[carNo].CoinValue.ToString ();
			CoinsButton.GetComponent<RectTransform> ().anchoredPosition = CoinsCenterPos;
			unlockCarText.GetComponent<RectTransform> ().anchoredPosition = UnlockCarText;
			OrText.SetActive (false);

		} else if (!LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._UnlockByBluePrints &&
			!LocalGarageOrder [carNo]._UnlockByCoin &&
			LocalGarageOrder [carNo]._UnlockByIAP &&
			!LocalGarageOrder [carNo]._IsCarUnlocked) {

			// Store only: right-hand slot.
			bluePrintsObject.gameObject.SetActive (false);
			CoinsButton.gameObject.SetActive (false); 
			IAPButton.gameObject.SetActive (true); 
			SelectCurrentCar.gameObject.SetActive (false);

			// The price key is built from the car jumped to: the Cars object found in the scene can
			// still be the previous car, since Destroy waits until frame end.
			string IAP_Name = LocalGarageOrder [carNo]._CarName + "_IAP";
			// The price shown is the saved string, or "$ 0.99" when none is saved, rather than the
			// car's carPrice.
			IAPButtonText.text = PlayerPrefs.GetString (IAP_Name, "$ 0.99");
			print (PlayerPrefs.GetString (IAP_Name));

			IAPButton.GetComponent<RectTransform> ().anchoredPosition = IAPButtonPosition;
			OrText.SetActive (false);

		} else if (!LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._UnlockByBluePrints &&
			LocalGarageOrder [carNo]._UnlockByCoin &&
			LocalGarageOrder [carNo]._UnlockByIAP &&
			!LocalGarageOrder [carNo]._IsCarUnlocked) {

			// Coins or store: both buttons and the "or" text. The label goes to the centred
			// position here, not the offset one used by the other methods.
			bluePrintsObject.gameObject.SetActive (false);
			CoinsButton.gameObject.SetActive (true); IAPButton.gameObject.SetActive (true); SelectCurrentCar.gameObject.SetActive (false);
					
			CoinButtonText.text = LocalGarageOrder [carNo].CoinValue.ToString ();
			// The store price is written only when a Cars component is found; otherwise the button
			// keeps the text left by the previous car.
			if (GameObject.FindObjectOfType<Cars> () != null) {

				string IAP_Name = LocalGarageOrder [carNo]._CarName + "_IAP";
				print ("IAP_Name " + IAP_Name);
				print ("PlayerPrefs.GetString(IAP_Name) " + RALVENIXGameConstants.Mersedes_biome_IAP);
                IAPButtonText.text = PlayerPrefs.GetString(IAP_Name, "$ 0.99");

                print (PlayerPrefs.GetString (IAP_Name));

			}

			IAPButton.GetComponent<RectTransform> ().anchoredPosition = IAPButtonPosition;
			CoinsButton.GetComponent<RectTransform> ().anchoredPosition = CoinButtonPosition;
			unlockCarText.GetComponent<RectTransform> ().anchoredPosition = UnlockCarText;
			OrText.SetActive (true);

		} else if (LocalGarageOrder [carNo]._IsCarUnlocked) {

			bluePrintsObject.gameObject.SetActive (false);
			CoinsButton.gameObject.SetActive (false); IAPButton.gameObject.SetActive (false); SelectCurrentCar.gameObject.SetActive (true);

		}


		// Same six-bar fill as Init, taken from the car jumped to.
		for (int i = 0; i < 6; i++) {
			if (i < LocalGarageOrder [carNo]._Health) {

				healthBars [i].GetComponent<Image> ().sprite = barON;
			} else {
				healthBars [i].GetComponent<Image> ().sprite = barOFF;
			}

		}
		CarSpeed.text = LocalGarageOrder [carNo]._Speed.ToString () + "mph";

		// Next and Previous follow the car jumped to, as after a step.
		NextButton.interactable = carNo < LocalGarageOrder.Count - 1;
		PreviousButton.interactable = carNo > 0;
	}
	    
}
