/*
 * Drives scene components one at a time. Each test builds objects the way a scene would: inactive,
 * wired, then activated. It then advances the host by frames or by seconds and asserts on what the
 * component's own code changed. Triggers are simulated by sending OnTriggerEnter or OnTriggerExit
 * with a collider from Other, tagged "Car" or "Untagged". The assertions read shared state: prefs,
 * static flags, the active scene, shader globals, Host.exceptions and Host.output. Several tests
 * load scenes and build that scene's components in a sceneLoaded handler, so the order of
 * LoadScene, Frame and the assertions matters.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using SWS;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// Components placed in level and menu scenes, built as the scene loads them and driven through their own code.
public class SceneComponentTests : GameTest
{
	// Builds an inactive object with the component, lets the test wire it, then activates it.
	static T Build<T>(string name, System.Action<T> wire = null) where T : Component
	{
		// Unity does not run Awake or OnEnable for a component added to an inactive object until
		// the object is activated. Making the object inactive first means every field set by wire
		// is in place before the component's own start-up code reads it.
		GameObject go = Make(name, false);
		T c = go.AddComponent<T>();
		// wire is optional. Without it the component starts with its default field values.
		if (wire != null) wire(c);
		go.SetActive(true);
		return c;
	}

	// Another object's collider, as physics hands it to a trigger.
	static Collider Other(string tag)
	{
		// Only the "Car" tag gets an object named PlayerCar. Every other tag, "Untagged" included,
		// gets one named Cone.
		GameObject go = Make(tag == "Car" ? "PlayerCar" : "Cone");
		go.tag = tag;
		// Returns the collider rather than the GameObject, because trigger messages carry a
		// Collider argument.
		return go.AddComponent<BoxCollider>();
	}

	static void Near(Vector3 expected, Vector3 actual)
	{
		// Compares by distance with a 0.01 tolerance because positions and forward vectors come
		// out of float rotations. The failure message prints both vectors.
		Assert.True(Vector3.Distance(expected, actual) < 0.01f, "expected " + expected + " got " + actual);
	}

	[Fact]
	public void KeyCollectedEarlierIsGoneAndACarTakesAnotherSavingItAtOnce()
	{
		// A random folder under temp keeps this run's prefs file apart from every other test. It
		// is deleted at the end, but only when all assertions before it pass.
		string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
		// Points the prefs storage at the fresh folder, so the key saved later is written there.
		Host.persistentDataPath = dir;
		// Marks key 3 as collected before either key exists, so Key3 is expected to remove itself
		// on start.
		PlayerPrefs.SetInt("key3", 1);
		Key old = Build<Key>("Key3", k => k.myNumber = 3);
		// speed 30 is expected to turn the key 30 degrees about y over the one-second run below.
		Key key = Build<Key>("Key2", k => { k.myNumber = 2; k.speed = 30; });
		Host.Run(1);
		// Unity's bool conversion makes a destroyed object false, so this passes only once Key3 is
		// gone.
		Assert.False(old);
		// The precision argument of 1 compares after rounding to one decimal, allowing small
		// frame-time drift around 30 degrees.
		Assert.Equal(30f, key.transform.eulerAngles.y, 1);
		// An untagged collider must neither collect the key nor write key2, as the next asserts
		// check.
		key.SendMessage("OnTriggerEnter", Other("Untagged"));
		Host.Frame();
		Assert.True(key);
		Assert.Equal(0, PlayerPrefs.GetInt("key2"));
		key.SendMessage("OnTriggerEnter", Other("Car"));
		Host.persistentDataPath = dir; // reads the prefs file back, as the next launch would
		Assert.Equal(1, PlayerPrefs.GetInt("key2"));
		// Unity carries out Destroy at the end of the frame, so the collected key only reads as
		// false after one more frame.
		Host.Frame();
		Assert.False(key);
		Directory.Delete(dir, true);
	}

	[Fact]
	public void CheckpointArrowPointsAtTheNextCheckpointAndHidesAfterTheLast()
	{
		GameObject arrow = Make("CheckpointArrow");
		// The arrow sits at z -5, the same z as checkpoints 1 and 2. Checkpoint 1 at x 10 is then
		// exactly along +x (Vector3.right), and checkpoint 2 at x -10 exactly along -x.
		arrow.transform.position = new Vector3(0, 0, -5);
		// The root stays inactive until every child checkpoint and its collider exist, so
		// Checkpointer starts with the full set.
		GameObject root = Make("Checkpoints", false);
		root.AddComponent<Checkpointer>();
		Vector3[] at = { new Vector3(0, 0, 20), new Vector3(10, 0, -5), new Vector3(-10, 0, -5) };
		GameObject[] cps = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			cps[i] = Child(root, i.ToString()); // named by its index among the children
			cps[i].transform.position = at[i];
			cps[i].AddComponent<BoxCollider>();
			cps[i].AddComponent<CheckpointCollision>();
		}
		root.SetActive(true);
		Host.Frame();
		// Passing checkpoint 0 should aim the arrow at checkpoint 1: from (0,0,-5) to (10,0,-5) is
		// +x.
		cps[0].SendMessage("OnTriggerEnter", Other("Car"));
		Host.Run(2);
		Assert.True(arrow.activeSelf);
		Near(Vector3.right, arrow.transform.forward);
		cps[1].SendMessage("OnTriggerEnter", Other("Car"));
		Host.Run(2);
		Near(Vector3.left, arrow.transform.forward);
		// The arrow is expected to hide at once on the last checkpoint, with no frame run before
		// the check.
		cps[2].SendMessage("OnTriggerEnter", Other("Car"));
		Assert.False(arrow.activeSelf);
	}

	[Fact]
	public void PedestrianStopsForACarAndWalksOnOneSecondAfterItLeaves()
	{
		GameObject walker = Make("Walker", false);
		minimalMove move = walker.AddComponent<minimalMove>();
		// Set to 3 here, yet the walker is expected to resume at 5 at the end. The restart does
		// not restore this value.
		move.speed = 3;
		walker.AddComponent<AiBehave>();
		walker.SetActive(true);
		Host.Frame();
		Collider car = Other("Car");
		walker.SendMessage("OnTriggerEnter", car);
		Assert.Equal(0f, move.speed);
		// stopRotation is static, so this one flag is shared by every AiBehave at once.
		Assert.True(AiBehave.stopRotation);
		walker.SendMessage("OnTriggerExit", car);
		// Half a second after the car leaves, still short of the one-second restart.
		Host.Run(0.5f);
		walker.SendMessage("OnTriggerEnter", car); // back within the second: the restart is cancelled
		Host.Run(1);
		Assert.Equal(0f, move.speed);
		walker.SendMessage("OnTriggerExit", car);
		// 0.9 seconds after the second exit the walker is still stopped. The further 0.2 seconds
		// takes it to 1.1, past the one-second delay.
		Host.Run(0.9f);
		Assert.Equal(0f, move.speed);
		Host.Run(0.2f);
		// The walker resumes at 5, not at the 3 set at start.
		Assert.Equal(5f, move.speed);
		Assert.False(AiBehave.stopRotation);
	}

	[Fact]
	public void PedestrianWithFixedRotationKeepsItsHeading()
	{
		// fixedRotation is set in wire, so it is already true when the component starts.
		AiBehave walker = Build<AiBehave>("Walker", w => { w.gameObject.AddComponent<minimalMove>(); w.fixedRotation = true; });
		walker.transform.localEulerAngles = new Vector3(0, 90, 0);
		Host.Run(1);
		// After a second of frames the heading must still be 90 degrees within one decimal.
		Assert.Equal(90f, walker.transform.localEulerAngles.y, 1);
	}

	[Fact]
	public void CheckpointsWithoutAnArrowGoOnQuietly()
	{
		GameObject root = Make("Checkpoints", false);
		root.AddComponent<Checkpointer>();
		// A single checkpoint and no CheckpointArrow object anywhere in the scene.
		Child(root, "0").AddComponent<CheckpointCollision>();
		root.SetActive(true);
		Host.Run(1);
		root.transform.GetChild(0).SendMessage("OnTriggerEnter", Other("Car"));
		Host.Run(1);
		// Passes only if nothing was recorded in Host.exceptions while the frames ran.
		Assert.Empty(Host.exceptions);
	}

	[Fact]
	public void WAndSSwitchTheTrafficRange()
	{
		GameObject go = Make("Traffic", false);
		TSTrafficSpawner spawner = go.AddComponent<TSTrafficSpawner>();
		// Starting from 120, W is expected to set 180 and S then 80.
		spawner.MaxDistance = 120;
		go.AddComponent<DynamicRange>();
		go.SetActive(true);
		Host.Frame();
		Host.PressKey(KeyCode.W);
		Host.Frame();
		Assert.Equal(180f, spawner.MaxDistance);
		Host.PressKey(KeyCode.S);
		Host.Frame();
		Assert.Equal(80f, spawner.MaxDistance);
	}

	// The Loading scene's loader with its (hidden) panel showing the percentage.
	static Loading BuildLoader()
	{
		GameObject go = Make("Loader", false);
		Loading loader = go.AddComponent<Loading>();
		// The percentage Text lives on a child panel created inactive. The loader is expected to
		// show the panel itself.
		loader.loadingPercent = Child(go, "Panel", false).AddComponent<Text>();
		go.SetActive(true);
		return loader;
	}

	[Fact]
	public void LoadLevelShowsTheOneSurvivingLoaderWithThePercentageUntilTheTargetLoads()
	{
		List<Loading> loaders = new List<Loading>();
		// Builds a new loader every time the Loading scene loads. The list keeps each copy,
		// including any that destroys itself, so the test can check both.
		SceneManager.sceneLoaded += (scene, mode) => { if (scene.name == "Loading") loaders.Add(BuildLoader()); };
		// LoadLevel is expected to pass through the Loading scene before the target, as the next
		// asserts show.
		Loading.LoadLevel("Level_1_3");
		Host.Frame();
		Assert.Equal("Loading", ActiveScene);
		Loading loader = loaders[0];
		GameObject panel = loader.loadingPercent.gameObject;
		Host.Frame();
		Assert.True(panel.activeSelf);
		Host.Frame();
		// The percentage is parsed with the invariant culture. It must lie between 1 and 99,
		// meaning the load is under way but not done.
		Assert.InRange(float.Parse(loader.loadingPercent.text, CultureInfo.InvariantCulture), 1f, 99f);
		Host.Run(1);
		Assert.Equal("Level_1_3", ActiveScene);
		// The loader outlives the switch to the target level, but its panel is hidden again.
		Assert.True(loader);
		Assert.False(panel.activeSelf);
		Loading.LoadLevel("Level_1_4");
		Host.Frame();
		// The second LoadLevel loads Loading again, which builds a second loader. That copy is
		// expected to destroy itself, leaving the first as the only Loading in the scene.
		Assert.Equal(2, loaders.Count);
		Assert.False(loaders[1]);
		Assert.Same(loader, Object.FindObjectOfType<Loading>());
		Host.Run(1);
		Assert.Equal("Level_1_4", ActiveScene); // the surviving loader loads the new target
	}

	static ChapterStatus Chapter(string key)
	{
		// Every child starts active, so whatever the assertions find hidden was hidden by
		// ChapterStatus. lockcondition holds the count text first and the "NEED" text second.
		ChapterStatus c = Build<ChapterStatus>("Chapter", s =>
		{
			s.playerprefs_name = key;
			s.lockImage = Child(s.gameObject, "Lock");
			s.starImage = Child(s.gameObject, "Stars");
			s.lockStar = Child(s.gameObject, "LockStar");
			s.toast = Child(s.gameObject, "Toast");
			s.lockcondition = new[] { Child(s.gameObject, "Count").AddComponent<Text>(), Child(s.gameObject, "Need").AddComponent<Text>() };
		});
		// One frame lets ChapterStatus run its start-up against the key before the caller checks
		// anything.
		Host.Frame();
		return c;
	}

	[Fact]
	public void UnlockedChapterHidesTheLockAndShowsTheStarsWithoutAToast()
	{
		// A value of 1 under the chapter's key marks it unlocked. Without the key, as in the next
		// test, the chapter is locked.
		PlayerPrefs.SetInt("Chapter2", 1);
		ChapterStatus c = Chapter("Chapter2");
		Assert.False(c.lockImage.activeSelf);
		Assert.False(c.lockStar.activeSelf);
		Assert.True(c.starImage.activeSelf);
		Assert.EndsWith("/60", c.lockcondition[0].text);
		// On an unlocked chapter, toastedMsg shows no toast.
		c.toastedMsg();
		Assert.False(c.toast.activeSelf);
	}

	[Fact]
	public void LockedChapterShowsTheLockAndToastsForOneSecondOnceAtATime()
	{
		ChapterStatus c = Chapter("Chapter2");
		Assert.True(c.lockImage.activeSelf);
		Assert.True(c.lockStar.activeSelf);
		Assert.False(c.starImage.activeSelf);
		Assert.StartsWith("NEED ", c.lockcondition[1].text);
		Assert.False(c.toast.activeSelf);
		c.toastedMsg();
		Assert.True(c.toast.activeSelf);
		Host.Run(0.5f);
		// If this call restarted the timer, the toast would stay up until 1.5 seconds. Instead it
		// hides by 0.5 + 0.6 = 1.1 seconds, after the first call's one second.
		c.toastedMsg(); // one is showing: starts no second timer
		Host.Run(0.6f);
		Assert.False(c.toast.activeSelf);
		c.toastedMsg();
		Host.Run(0.6f);
		// Only 0.6 seconds into the new toast, so it is still showing.
		Assert.True(c.toast.activeSelf);
		// HideToast hides the toast at once, without waiting for the timer.
		c.HideToast();
		Assert.False(c.toast.activeSelf);
	}

	[Fact]
	public void HoldersSurviveSceneLoadsAndASecondCopyDestroysItself()
	{
		// The three holder types share the same test: each survives scene loads, and a second copy
		// removes itself.
		System.Type[] holders = { typeof(CarsPrefabContainer), typeof(CarsPrefabContainerBundle), typeof(ParkedCarsContainer) };
		System.Converter<System.Type, GameObject> build = t =>
		{
			GameObject go = Make(t.Name, false);
			go.AddComponent(t);
			go.SetActive(true);
			return go;
		};
		GameObject[] first = System.Array.ConvertAll(holders, build);
		// A single-mode load unloads the scene's objects, so the first holders are expected to be
		// kept across it.
		SceneManager.LoadScene("Level_1_2");
		Host.Frame();
		Assert.All(first, go => Assert.True(go));
		// Copies built while the first ones live are expected to be gone one frame later.
		GameObject[] second = System.Array.ConvertAll(holders, build);
		Host.Frame();
		Assert.All(second, go => Assert.False(go));
		SceneManager.LoadScene("Level_1_3");
		Host.Frame();
		Assert.All(first, go => Assert.True(go));
		// The static instance must still point at the first ParkedCarsContainer, not at the
		// destroyed copy.
		Assert.Same(first[2].GetComponent<ParkedCarsContainer>(), ParkedCarsContainer.instance);
	}

	[Fact]
	public void GenerateRandomCarsReplacesItsPlaceholderWithAParkedCarAtItsOrigin()
	{
		// Two candidate cars, so the pick is random between them. Both sit at (1,2,3) so that a
		// clone found at the spot's origin shows it was moved there.
		Build<ParkedCarsContainer>("ParkedCars", p => p.allCars = new[] { Make("Sedan"), Make("Van") });
		foreach (GameObject car in ParkedCarsContainer.instance.allCars) car.transform.position = new Vector3(1, 2, 3);
		GameObject placeholder = null;
		GenerateRandomCars spot = Build<GenerateRandomCars>("Spot", g =>
		{
			g.transform.position = new Vector3(5, 0, 3);
			g.transform.rotation = Quaternion.Euler(0, 90, 0);
			g.myCar = placeholder = Child(g.gameObject, "Placeholder");
		});
		Host.Frame();
		// The placeholder given as myCar is expected to be destroyed, and myCar to point at the
		// new car.
		Assert.False(placeholder);
		// Unity names an instantiated copy after its source with "(Clone)" added, so the name
		// shows which of the two was picked.
		Assert.Contains(spot.myCar.name, new[] { "Sedan(Clone)", "Van(Clone)" });
		Assert.Same(spot.transform, spot.myCar.transform.parent);
		Near(spot.transform.position, spot.myCar.transform.position);
		// The car takes the spot's 90-degree rotation, within 0.1 degrees.
		Assert.True(Quaternion.Angle(spot.transform.rotation, spot.myCar.transform.rotation) < 0.1f);
	}

	[Fact]
	public void AdjustPositionLiftsByPosyOnce()
	{
		AdjustPosition a = Build<AdjustPosition>("Sign", p => { p.transform.position = new Vector3(1, 2, 3); p.posy = 0.5f; });
		// A full second of frames, yet y must rise only once: 2 + 0.5 = 2.5.
		Host.Run(1);
		Near(new Vector3(1, 2.5f, 3), a.transform.position);
	}

	[Fact]
	public void CamAutoStopPlaysEmptyAfterFiveSecondsAndAgainWhenRestarted()
	{
		Animator animator = null;
		CamAutoStop stop = Build<CamAutoStop>("IntroCam", s => animator = s.gameObject.AddComponent<Animator>());
		Host.Frame();
		// 4.9 seconds in, the animator has not been told to play anything yet.
		Host.Run(4.9f);
		Assert.Null(animator.currentState);
		// The extra 0.2 seconds passes five, so "Empty" is played.
		Host.Run(0.2f);
		Assert.Equal("Empty", animator.currentState);
		animator.Play("Fly");
		// Restarting the wait after playing "Fly" repeats the same five-second cycle.
		stop.StartIenumeratoe();
		Host.Run(4.9f);
		Assert.Equal("Fly", animator.currentState);
		Host.Run(0.2f);
		Assert.Equal("Empty", animator.currentState);
	}

	[Fact]
	public void DisplayPointerShowsItsArrowsAndLooksAtTheTargetForFiveSeconds()
	{
		DisplayPointer pointer = Build<DisplayPointer>("Pointer", p => p.pointingArrows = Child(p.gameObject, "Arrows"));
		Transform target = Make("Target").transform;
		// The pointer sits at the origin, so a target at x -10 lies along Vector3.left.
		target.position = new Vector3(-10, 0, 0);
		Host.Frame();
		Assert.False(pointer.pointingArrows.activeSelf);
		pointer.EnablePointer(target);
		Assert.True(pointer.pointingArrows.activeSelf);
		Host.Frame();
		Near(Vector3.left, pointer.transform.forward);
		// About 4.8 seconds after EnablePointer the pointer still follows, as moving the target to
		// +x turns it right.
		Host.Run(4.8f);
		target.position = new Vector3(10, 0, 0);
		Host.Frame();
		Near(Vector3.right, pointer.transform.forward);
		// This passes five seconds: the arrows hide, and moving the target to -z no longer turns
		// the pointer from +x.
		Host.Run(0.3f);
		Assert.False(pointer.pointingArrows.activeSelf);
		target.position = new Vector3(0, 0, -10);
		Host.Frame();
		Near(Vector3.right, pointer.transform.forward);
	}

	[Fact]
	public void ColorChangerCyclesTheColourOncePerFourFingerTouch()
	{
		Material material = new Material();
		Build<ColorChanger>("Body", c => { c.myColors = new[] { Color.red, Color.green, Color.blue }; c.myMaterial = material; });
		// Three fingers change nothing, so the material keeps its starting white.
		Host.SetTouchCount(3);
		Host.Frame();
		Assert.Equal(Color.white, material.color);
		// Each four-finger touch advances one colour, wrapping from blue back to red.
		foreach (Color expected in new[] { Color.red, Color.green, Color.blue, Color.red })
		{
			Host.SetTouchCount(4);
			// Four fingers are held for 0.1 seconds of frames, yet only one step is expected. The
			// touch count drops to zero before the next touch.
			Host.Run(0.1f);
			Assert.Equal(expected, material.color);
			Host.SetTouchCount(0);
			Host.Frame();
		}
	}

	[Fact]
	public void CarChangerActivatesTheSavedCar()
	{
		// The saved index 2 selects the third of the three cars. The others stay inactive.
		PlayerPrefs.SetInt("Car", 2);
		CarChanger changer = Build<CarChanger>("Cars", c => c.cars = new[] { Child(c.gameObject, "A", false), Child(c.gameObject, "B", false), Child(c.gameObject, "C", false) });
		Host.Frame();
		Assert.Equal(new[] { false, false, true }, System.Array.ConvertAll(changer.cars, car => car.activeSelf));
	}

	[Fact]
	public void DisableOnTouchHidesTheMeshOnlyWhenACarEnters()
	{
		MeshRenderer mesh = null;
		DisableOnTOuch cone = Build<DisableOnTOuch>("Cone", d => mesh = d.gameObject.AddComponent<MeshRenderer>());
		Host.Frame();
		// An untagged collider leaves the mesh shown. Only a "Car" hides it.
		cone.SendMessage("OnTriggerEnter", Other("Untagged"));
		Assert.True(mesh.enabled);
		cone.SendMessage("OnTriggerEnter", Other("Car"));
		Assert.False(mesh.enabled);
	}

	[Fact]
	public void GarageColorsGivesTheFourGaragesMatchingColoursAndFadesTheAudioIn()
	{
		GameObject[] garages = new GameObject[4];
		Material[][] colors = new Material[4][];
		AudioSource audio = null;
		Build<GarageColors>("Garages", g =>
		{
			audio = g.gameObject.AddComponent<AudioSource>();
			audio.volume = 0;
			for (int i = 0; i < 4; i++)
			{
				garages[i] = Child(g.gameObject, "Garage" + (i + 1));
				// Each garage has a wall slot and a roof slot. Only the first slot is expected to
				// change, and the roof keeps its material.
				garages[i].AddComponent<MeshRenderer>().materials = new[] { new Material { name = "wall" }, new Material { name = "roof" } };
				colors[i] = new[] { new Material(), new Material(), new Material() };
			}
			g.garage1 = garages[0]; g.garage2 = garages[1]; g.garage3 = garages[2]; g.garage4 = garages[3];
			g.garage1Colors = colors[0]; g.garage2Colors = colors[1]; g.garage3Colors = colors[2]; g.garage4Colors = colors[3];
		});
		Host.Frame();
		// Finds which of garage 1's three colours was picked. The loop then requires the same
		// index for all four garages.
		int pick = System.Array.IndexOf(colors[0], garages[0].GetComponent<Renderer>().materials[0]);
		Assert.InRange(pick, 0, 2);
		for (int i = 0; i < 4; i++)
		{
			Material[] slots = garages[i].GetComponent<Renderer>().materials;
			Assert.Same(colors[i][pick], slots[0]);
			Assert.Equal("roof", slots[1].name);
		}
		// One frame in, the volume has left 0 but is at most 0.1. After ten more seconds it is
		// expected to be near 1.
		Assert.InRange(audio.volume, 0.001f, 0.1f);
		Host.Run(10);
		Assert.InRange(audio.volume, 0.99f, 1f);
	}

	[Fact]
	public void OrbitFollowsTheCarAndOrbitsItOnlyWhileTheMouseDrags()
	{
		Transform car = Make("Car").transform;
		car.tag = "Car";
		car.position = new Vector3(10, 0, 0);
		// The camera is tagged MainCamera and carries a Camera, built before activation.
		Orbit orbit = Build<Orbit>("Camera", o => { o.tag = "MainCamera"; o.gameObject.AddComponent<Camera>(); });
		Host.Frame();
		// Moving the mouse with no button held must leave the camera at the origin.
		Host.MoveMouse(new Vector3(5, 0, 0));
		Host.Frame();
		Assert.Equal(Vector3.zero, orbit.transform.position);
		Host.MouseButton(0, true);
		Vector3 before = orbit.transform.position;
		for (int i = 0; i < 2; i++)
		{
			Host.MoveMouse(Input.mousePosition + new Vector3(5, 3, 0));
			Host.Frame();
			// The camera keeps 5 units from the car, to three decimals, and faces it. The car is
			// moved after the first pass, so the second pass checks that the camera follows.
			Assert.Equal(5f, Vector3.Distance(car.position, orbit.transform.position), 3);
			Near((car.position - orbit.transform.position).normalized, orbit.transform.forward);
			Assert.NotEqual(before, orbit.transform.position);
			before = orbit.transform.position;
			car.position = new Vector3(0, 0, 20);
		}
	}

	[Theory]
	[InlineData(0)]
	[InlineData(1)]
	public void DrivingButtonPressesAndReleasesWithTheFirstTimeBlinkStopped(int firstTimeDone)
	{
		// Runs once with "First Time" at 0 and once at 1. Only 0 leaves the blink animator
		// enabled.
		PlayerPrefs.SetInt("First Time", firstTimeDone);
		Animator blink = null;
		Image image = null;
		DrivingButtons button = Build<DrivingButtons>("Accelerator", b =>
		{
			blink = b.gameObject.AddComponent<Animator>();
			image = b.gameObject.AddComponent<Image>();
			// Starts at 0.4 alpha so that pressing is seen raising it to full 1.
			image.color = new Color(1, 1, 1, 0.4f);
			b.isAcce = true;
		});
		Host.Frame();
		Assert.Equal(firstTimeDone == 0, blink.enabled); // blinks during the first play only
		button.isDown();
		Assert.True(button.isPressed);
		Assert.False(blink.enabled);
		Assert.Equal(1f, image.color.a);
		button.isUp();
		Assert.False(button.isPressed);
	}

	[Fact]
	public void ResetReloadsTheLoadedLevel()
	{
		SceneManager.LoadScene("Level_1_5");
		Host.Frame();
		ResetLevel reset = Build<ResetLevel>("Reset");
		Host.Frame();
		// Reset reloads the active level. The Reset object belongs to the old scene, so it is gone
		// after the reload.
		reset.Reset();
		Host.Frame();
		Assert.Equal("Level_1_5", ActiveScene);
		Assert.False(reset);
		// The "Scene loaded" line appears twice: once for the first load and once for the reload.
		Assert.Equal(2, Host.output.FindAll(line => line == "Scene loaded: Level_1_5").Count);
	}

	[Fact]
	public void UNOShaderDataSetsItsShaderGlobals()
	{
		Color shadow = new Color(0.2f, 0.3f, 0.4f, 0.5f);
		Build<UNOShaderData>("ShaderData", d => { d.UNOShaderShadowColor = shadow; d.UNOShaderLightmapOpacity = 0.7f; });
		Host.Frame();
		// The component publishes both values as shader globals, read back by name.
		Assert.Equal(shadow, Shader.GetGlobalColor("_UNOShaderShadowColor"));
		Assert.Equal(0.7f, Shader.GetGlobalFloat("_UNOShaderLightmapOpacity"));
	}

	[Fact]
	public void CaltimeLogsItsIdealDamage()
	{
		Build<Caltime>("Caltime", c => { c.maxTimeInSeconds = 60; c.besttime = 20; c.currentDamage = 1; });
		Host.Frame();
		string line = Host.output.Find(l => l.StartsWith("ideal time:"));
		// For a 60-second maximum, a best time of 20 and damage 1, the logged value after the
		// "ideal time:" prefix must be 0.2486 to three decimals.
		Assert.Equal(0.2486f, float.Parse(line.Substring("ideal time:".Length), CultureInfo.InvariantCulture), 3);
	}
}
