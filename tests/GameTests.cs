/*
 * Each test resets input and loads a scene that Game.Register builds, then moves time on with
 * Host.Step or Game.Seconds (one frame is 0.02 s) and checks what the scripts have left in their
 * statics, the scene objects, PlayerPrefs and GUI.drawn. Statics outlive a test, so each test
 * first sets the ones it depends on. GameObject.Find only returns active objects, so a found
 * object counts as shown.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The scripts share static state, and so does the engine.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
	// Loads a scene built by the example, with no input held; the next step is its first frame.
	static void Load(string scene)
	{
		// Clears input left over from an earlier test, so the new scene's first frames see no
		// press, touch or key.
		Input.mouseHeld = false;
		Input.touches = new Touch[0];
		Input.keysHeld.Clear();
		Game.Register();
		// JControlledCar.Awake resets levelcomplete but not these two, so they are cleared here.
		JControlledCar.camview = 0;
		JControlledCar.passcamera = false;
		Application.LoadLevel(scene);
		// This step's frame still runs the old scene; the new one is built and woken only when the
		// frame ends.
		Host.Step();
	}

	static Transform Find(string name) => GameObject.Find(name)?.transform;
	static bool Shown(string name) => GameObject.Find(name) != null;

	[Theory]
	[InlineData(0, "LEVEL 2", "LEVEL 1", "LEVEL1")]
	[InlineData(3, "LEVEL 4", "LEVEL 3", "LEVEL3")]
	public void LevelsOpenOnlyUpToTheStoredUnlockCount(int unlocked, string locked, string open, string scene)
	{
		PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, unlocked);
		Load("menu");
		// Load's step only built the menu, so a second frame is needed for its OnGUI to draw the
		// buttons that Click looks for.
		Host.Step();
		Game.Click(locked);
		Assert.Equal("menu", Application.loadedLevelName);
		Game.Click(open);
		Assert.Equal(scene, Application.loadedLevelName);
	}

	[Theory]
	[InlineData(50, 3, 500, 1, 3)]
	[InlineData(150, 2, 200, 7, 7)]
	[InlineData(190, 1, 100, 2, 3)]
	public void WinScreenRatesTheLevelTime(float played, int stars, int score, int unlockedBefore, int unlockedAfter)
	{
		PlayerPrefs.SetInt(gameEnum.Score, 1000);
		PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, unlockedBefore);
		Load("LEVEL2");
		// The first 8 s are the intro before control is handed over, so 50 played seconds is 58 s,
		// or 2900 frames.
		Game.Seconds(8 + played);
		Game.winPanel.SetActive(true);
		Host.Step();

		// From the cases: 50 s gives 3 stars and 500, 150 s gives 2 and 200, 190 s gives 1 and
		// 100. On LEVEL2 the unlock count rises from 1 to 3, but a higher count such as 7 is kept.
		Assert.Equal(stars, Enumerable.Range(1, 3).Count(i => Shown("star" + i)));
		Assert.Equal(score.ToString(), Find("score").gameObject.GetComponent<TextMesh>().text);
		Assert.Equal((1000 + score).ToString(), Find("total").gameObject.GetComponent<TextMesh>().text);
		Assert.Equal(unlockedAfter, PlayerPrefs.GetInt(gameEnum.LevelsUnlocked));
		Assert.Equal(-15f, Find("home").localPosition.x);
		Game.Seconds(1.2f);
		Assert.Equal(0f, Find("home").localPosition.x);
		Assert.Equal(0f, Find("moregames").localPosition.x);
	}

	[Fact]
	public void ReplayLoadsTheSameLevelThroughLoading()
	{
		Load("LEVEL3");
		Game.winPanel.SetActive(true);
		Host.Step();
		// Set so that the check below shows the reloaded level's Awake clearing it.
		JControlledCar.levelcomplete = true;
		Game.winPanel.SendMessage("replayFun");
		Host.Step();
		Assert.Equal("Loading", Application.loadedLevelName);
		Host.Step();
		Assert.Equal("LEVEL3", Application.loadedLevelName);
		Assert.False(JControlledCar.levelcomplete);
	}

	[Fact]
	public void NextGoesThroughLoadingToTruckSelection()
	{
		selectedBikeData.cameFromLevelCompeter = false;
		Load("LEVEL4");
		Game.winPanel.SetActive(true);
		Host.Step();
		Game.winPanel.SendMessage("nextLevelFun");
		Assert.Equal(5, gameWin.nextlevel);
		Assert.True(selectedBikeData.cameFromLevelCompeter);
		Host.Step();
		Assert.Equal("Loading", Application.loadedLevelName);
		// Truckselection has no builder, so Host loads it as an empty scene; only its name is set.
		Host.Step();
		Assert.Equal("Truckselection", Application.loadedLevelName);
	}

	[Fact]
	public void SettingsButtonsSlideInMoreGamesThenSoundThenHome()
	{
		Load("settings");
		Host.Step();
		Assert.All(new[] { "moregames", "sound", "home" }, b => Assert.Equal(-15f, Find(b).localPosition.x));
		float[] X() => new[] { "moregames", "sound", "home" }.Select(b => Find(b).localPosition.x).ToArray();
		// The buttons settle in turn, each about 0.3 s after the one before.
		Game.Seconds(0.55f);
		Assert.Equal(0f, X()[0]);
		Assert.True(X()[1] < -1);
		Assert.Equal(-15f, X()[2]);
		Game.Seconds(0.3f);
		Assert.Equal(0f, X()[1]);
		Assert.True(X()[2] < -1);
		Game.Seconds(0.3f);
		Assert.Equal(new[] { 0f, 0f, 0f }, X());
	}

	[Fact]
	public void LevelStartSpawnsTheTruckShowsHelpAndHandsOverAfterEightSeconds()
	{
		selectedBikeData.selectedbike = null;
		Load("LEVEL1");
		Assert.Equal(Find("Playerpos").position, Find("Bus1").position);
		Assert.Equal(1, JControlledCar.currentlevel);
		Game.Seconds(4.5f);
		Assert.Equal(1f, JControlledCar.HelpPop.color.a);
		Assert.Equal(1f, JControlledCar.instructions.color.a);
		Assert.False(Shown("NewPlayareabtns"));
		// 4.5 + 3.6 = 8.1 s, just past the hand-over.
		Game.Seconds(3.6f);
		Assert.Equal(0f, JControlledCar.HelpPop.color.a);
		Assert.Equal(0f, JControlledCar.instructions.color.a);
		Assert.Equal(4, JControlledCar.camview);
		Assert.True(Shown("NewPlayareabtns"));
		Game.Seconds(65);
		Assert.True(Vector3.Distance(new Vector3(5, 11.5f, -2), Find("Main Camera").position) < 0.01f);
		// 65 s after the hand-over, the timer reads one minute and five seconds.
		Assert.Equal("01:05", GUI.drawn.Find(d => d.text?.Contains(':') == true).text);
	}

	[Fact]
	public void CameraViewsFollowTheChosenView()
	{
		Load("LEVEL1");
		Game.Seconds(8.1f);
		var camera = Find("Main Camera");
		var lens = camera.gameObject.GetComponent<Camera>();
		JControlledCar.camview = 2;
		JControlledCar.drivepos = new Vector3(1, 2, 3);
		Host.Step();
		Assert.True(Vector3.Distance(JControlledCar.drivepos, camera.position) < 0.001f);
		Assert.Same(Find("Driverposition"), camera.parent);
		Assert.True(Shown("driver"));
		Assert.Equal(70f, lens.fieldOfView);

		JControlledCar.camview = 3;
		Game.Seconds(5);
		Assert.Null(camera.parent);
		Assert.False(Shown("driver"));
		Assert.Equal(60f, lens.fieldOfView);
		Assert.Equal(6.5f, camera.position.y, 2);

		JControlledCar.camview = 5;
		Host.Step(2);
		Assert.False(Shown("NewPlayareabtns"));
		Assert.Equal(500f, lens.farClipPlane);

		// Setting this cuts the far plane to 250, and the camera closes in on the truck plus
		// relCameraPos.
		JControlledCar.passcamera = true;
		Host.Step();
		Assert.Equal(250f, lens.farClipPlane);
		float Gap() => Vector3.Distance(camera.position, Find("truck").position + camera.gameObject.GetComponent<newsmoothfollow>().relCameraPos);
		float gap = Gap();
		Game.Seconds(1);
		Assert.True(Gap() < gap);

		JControlledCar.passcamera = false;
		JControlledCar.levelcomplete = true;
		Game.Seconds(9);
		Assert.True(Vector3.Distance(Find("Driverposition1").position, camera.position) < 1);
		Assert.True(Game.Faces(camera, Find("offflight")));
	}

	[Fact]
	public void GasAndBrakeWorkWhileThePanelIsShownArrowKeysAlways()
	{
		Load("LEVEL1");
		var gas = GameObject.Find("gas").guiTexture;
		var brake = GameObject.Find("brake").guiTexture;
		Host.Step();
		// Before the hand-over the panel is hidden, so the touch on gas does nothing, while the up
		// arrow still works.
		Assert.False(Shown("NewPlayareabtns"));
		var at = gas.GetScreenRect();
		Input.touches = new[] { new Touch { position = new Vector2(at.x + 5, at.y + 5) } };
		Host.Step();
		Assert.False(multitouch.accelG);
		Input.keysHeld.Add(KeyCode.UpArrow);
		Host.Step();
		Assert.True(multitouch.accelG);
		Input.keysHeld.Clear();

		Game.Seconds(8);
		Assert.True(Shown("NewPlayareabtns"));
		Assert.True(multitouch.accelG);
		Assert.False(multitouch.deAccelG);
		at = brake.GetScreenRect();
		Input.touches = new Touch[0];
		// Press takes GUI y down, but GetScreenRect gives y up, so the point is 5 px inside the
		// rect's bottom-left corner.
		Game.Press(at.x + 5, Screen.height - at.y - 5);
		Assert.False(multitouch.accelG);
		Assert.True(multitouch.deAccelG);
		Game.Release();
		Assert.False(multitouch.deAccelG);
	}

	[Fact]
	public void SteeringWheelTurnsAboutItsCentreAndSnapsBack()
	{
		// The angle is static and carries over from an earlier test.
		steering.angle = 0;
		Load("LEVEL1");
		Host.Step();
		Game.Press(250, 880);
		Game.Press(200, 930);
		Assert.Equal(90f, steering.angle, 3);
		Assert.Equal(90f, GUI.drawn.Find(d => d.texture != null).rotation, 3);
		Game.Release();
		// Release leaves 0.1, not 0, and the next quarter turn adds to it, giving 90.1.
		Assert.Equal(0.1f, steering.angle);
		Game.Press(200, 930);
		Game.Press(150, 880);
		Assert.Equal(90.1f, steering.angle, 3);
		Game.Release();
	}

	[Fact]
	public void PlaneFliesTheWaypointsTenSecondsAfterTheLevelIsComplete()
	{
		Load("LEVEL1");
		Host.Step();
		JControlledCar.levelcomplete = true;
		var start = Find("offflight").position;
		Game.Seconds(9.9f);
		// At 9.9 s after completion the plane has not moved; by 10.4 s it has gone 15 to 17 units.
		Assert.Equal(start, Find("offflight").position);
		Game.Seconds(0.5f);
		Assert.InRange(Vector3.Distance(start, Find("offflight").position), 15f, 17f);
		Assert.False(waypoints.cam8);
		Game.Seconds(0.5f);
		Assert.True(waypoints.cam8);
		Game.Seconds(4);
		Assert.True(waypoints.islanded);
		Assert.Equal(Find("w4").position, Find("offflight").position);
	}

	[Fact]
	public void WheelModelsFollowTheirColliders()
	{
		Load("LEVEL1");
		Host.Step();
		var wheel = Find("wheel0");
		var collider = Find("collider0").gameObject.GetComponent<WheelCollider>();
		// The truck sits at Playerpos (5, 0, 10), and wheel0 is at local (-1, 0.5, 2), giving (4,
		// 0.5, 12).
		Assert.Equal(new Vector3(4, 0.5f, 12), wheel.position);
		Find("Bus1").position = new Vector3(5, 5, 10);
		collider.rpm = 10;
		collider.steerAngle = 20;
		Game.Seconds(0.5f);
		Assert.Equal(5.4f, wheel.position.y, 4);
		// 10 rpm is 60 degrees a second, so in 0.5 s the wheel turns 30 degrees.
		Assert.Equal(30f, wheel.eulerAngles.x, 2);
		Assert.Equal(20f, wheel.eulerAngles.y, 2);

		// What the wheel touches stays where it is; the wheel rides on it and still follows its collider.
		var ground = new GameObject("ground");
		// Calls OnCollisionEnter on the wheel's components, as the host would for a collision.
		wheel.gameObject.SendMessage("OnCollisionEnter", new Collision(ground));
		Game.Seconds(0.5f);
		Assert.Null(ground.transform.parent);
		Assert.Equal(Vector3.zero, ground.transform.position);
		Assert.Equal(Vector3.zero, ground.transform.eulerAngles);
		Assert.Same(ground.transform, wheel.parent);
		Assert.Equal(5.4f, wheel.position.y, 4);
	}

	[Fact]
	public void LoadingLoadsTheSceneItWasGiven()
	{
		Loading.levelName = "settings";
		Load("Loading");
		// Loading's Start runs in this frame, and the scene it asks for is loaded when the frame
		// ends.
		Host.Step();
		Assert.Equal("settings", Application.loadedLevelName);
	}
}
