// Tests of the parts other scenes or callers use (jobs 20 to 23): each test builds its small scene.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PartsTests
{
	/// <summary>A fresh engine with an empty menu (scene 0) and the test's scene (1), loaded.</summary>
	static void Scene(Action build, params object[] prefs)
	{
		// Scene 0 is an empty menu so that tests which leave the game have a scene to land on;
		// scene 1 starts Make.Begin before the test's own builder runs.
		Play.Fresh(prefs);
		Host.AddScene("menu", () => { });
		Host.AddScene("parts", () => { Make.Begin(); build(); });
		Host.LoadScene(1);
	}

	/// <summary>
	/// The object is returned so that creating and deactivating can happen in one expression.
	/// </summary>
	static GameObject Off(GameObject obj) { obj.SetActive(false); return obj; }

	/// <summary>
	/// Names are matched exactly across all live objects, so instantiated copies are counted by
	/// their "(Clone)" names.
	/// </summary>
	static int Count(string name) { return Host.AllObjects().Count(o => o.name == name); }
	static void Tap(float x, float y) { Host.Touch(x, y); Host.Frame(); }
	/// <summary>
	/// The shot is fired on key release, then one frame runs so the gun can react.
	/// </summary>
	static void Fire() { Host.KeyUp(KeyCode.F); Host.Frame(); }
	/// <summary>
	/// The tolerance is ±0.5, for example 60 passes anywhere from 59.5 to 60.5.
	/// </summary>
	static void Near(float expected, float actual) { Assert.InRange(actual, expected - 0.5f, expected + 0.5f); }
	/// <summary>
	/// The check passes when the transform's forward is within one degree of the given direction.
	/// </summary>
	static void Facing(Vector3 direction, Transform t) { Assert.InRange(Vector3.Angle(t.forward, direction), 0f, 1f); }

	// Job 20: the player with the legacy HUD (GameGUI, FPSInputController) and the sniper's kit Gun.
	static void Hud()
	{
		GameObject player = Make.Object("Player", "Player", typeof(FPSController), typeof(GunHanddle), typeof(GameGUI), typeof(FPSInputController));
		Make.Object("Player/FPSCamera", "MainCamera", typeof(Camera));
		Off(Make.Object("Canvas/Scope"));
		GunHanddle guns = player.GetComponent<GunHanddle>();
		// Only the sniper stays active, and its Bullets asset is what each shot clones as
		// "Bullet(Clone)".
		guns.sniper = Make.Object("Player/Sniper", null, typeof(Gun));
		guns.sniper.GetComponent<Gun>().Bullets = Host.BuildAsset("Bullet", () => new GameObject("Bullet"));
		guns.machineGun = Off(Make.Object("Player/MGun", null, typeof(Gun)));
		guns.rocketLauncher = Off(Make.Object("Player/RLauncher", null, typeof(Gun)));
		GameGUI gui = player.GetComponent<GameGUI>();
		gui.guiSkin = new GUISkin { customStyles = Enumerable.Range(0, 16).Select(i => new GUIStyle()).ToArray() };
		gui.wavePoint2 = Off(Make.Object("Wave2"));
		// The sniper model is a child object; the scope test below expects it to be gone from
		// GameObject.Find once the scope is up.
		gui.hideSniper40A3 = Make.Object("Player/Sniper/Sniper 40A3");
	}

	static Camera FpsCamera { get { return GameObject.Find("FPSCamera").GetComponent<Camera>(); } }

	// Screen 1280x720. Touches count y from the bottom: fire button at 1150,200; IMGUI scope button
	// 150,120; FPSInputController's zoom zone 950,600; pause 1160,670; panel rows at 380, 270, 160.
	[Fact]
	public void LegacyHudCountsDownAndItsButtonsFireAndZoom()
	{
		Scene(Hud, "WavePoints", 1, "CurrentWeapon", 1);
		PlayerPrefs.SetInt("BonusScore", 20);
		Host.Run(10.5f);
		// The labels are the clock, the current score and the bonus score: the countdown starts at
		// 18:40 (1120 s), so 10 s later it reads 18:30.
		Assert.Equal(new[] { "18:30", "$ 0", "$ 20" }, Host.GuiLabels);
		Tap(1150, 200);
		Assert.Equal(1, Count("Bullet(Clone)"));
		// The fire button held while another finger touches elsewhere.
		Host.Touch(1150, 200);
		Tap(300, 500);
		Assert.Equal(2, Count("Bullet(Clone)"));
		// The scope button sets the field of view to 20, shows the scope and hides the sniper
		// model; the zoom zone then sets it back to 60.
		Tap(150, 120);
		Assert.Equal(20f, FpsCamera.fieldOfView);
		Assert.True(GameObject.Find("Canvas/Scope").activeSelf);
		Assert.Null(GameObject.Find("Sniper 40A3"));
		Tap(950, 600);
		Assert.Equal(60f, FpsCamera.fieldOfView);
	}

	[Fact]
	public void WaveStartRestartsTheCountdownAndTimeUpEndsTheGame()
	{
		Scene(Hud, "WavePoints", 1);
		// 100 s after the 18:40 start leaves 1120 - 100 = 1020 s, which is 17:00.
		Host.Run(100.5f);
		Assert.Contains("17:00", Host.GuiLabels);
		PlayerPrefs.SetInt("CurrentScore", 10);
		Host.Run(10f);
		Assert.Contains("16:50", Host.GuiLabels);
		// A current score of 10 leaves the clock running, but 15 with a bonus of 20 restarts it at
		// 18:40, shows Wave2 and raises WavePoints to 2.
		PlayerPrefs.SetInt("CurrentScore", 15);
		PlayerPrefs.SetInt("BonusScore", 20);
		Host.Run(0.5f);
		Assert.Contains("18:40", Host.GuiLabels);
		Assert.NotNull(GameObject.Find("Wave2"));
		Assert.Equal(2, PlayerPrefs.GetInt("WavePoints"));
		// A full 1120 s runs the clock to 00:00, and TotalScore becomes 15 + 20 = 35.
		Host.Run(1120f);
		Assert.Equal(new[] { "00:00", "$ 15", "$ 20" }, Host.GuiLabels);
		Assert.Equal(35, PlayerPrefs.GetInt("TotalScore"));
		// Once time is up the fire button no longer shoots, and the middle panel row at y 270
		// leaves to scene 0.
		Tap(1150, 200);
		Assert.Equal(0, Count("Bullet(Clone)"));
		Tap(600, 270);
		Assert.Equal(0, Host.LoadedSceneIndex);
	}

	[Fact]
	public void DeathEndsTheGameBeforeTimeRunsOut()
	{
		Scene(Hud, "WavePoints", 1);
		Host.Run(0.5f);
		// Setting IsPlayerAlive to false ends the game, so the clock shows 00:00 half a second
		// later, well before time runs out.
		PlayerStatus.IsPlayerAlive = false;
		Host.Run(0.5f);
		Assert.Contains("00:00", Host.GuiLabels);
		Tap(1150, 200);
		Assert.Equal(0, Count("Bullet(Clone)"));
	}

	[Fact]
	public void PausePanelFreezesTheClockAndItsButtonsResumeRestartAndLeave()
	{
		Scene(Hud, "WavePoints", 1);
		Host.Run(10.5f);
		// The pause button stops the clock: after 30 s it still reads 18:30.
		Tap(1160, 670);
		Host.Run(30f);
		Assert.Contains("18:30", Host.GuiLabels);
		Tap(950, 600);
		Assert.Equal(60f, FpsCamera.fieldOfView);
		// The top row (y 380) resumes, and one second later the clock shows 18:29.
		Tap(600, 380);
		Host.Run(1f);
		Assert.Contains("18:29", Host.GuiLabels);
		Tap(1160, 670);
		// The middle row (y 270) reloads scene 1, so the clock starts again from 18:40.
		Tap(600, 270);
		Host.Run(0.5f);
		Assert.Equal(1, Host.LoadedSceneIndex);
		Assert.Contains("18:40", Host.GuiLabels);
		Tap(1160, 670);
		// The bottom row (y 160) leaves to scene 0.
		Tap(600, 160);
		Assert.Equal(0, Host.LoadedSceneIndex);
	}

	// Job 21: the alternate sniper at the main camera, an Other-tagged soldier 10 units ahead.
	static SniperScript Sniper()
	{
		Make.Object("Main Camera", "MainCamera", typeof(Camera));
		Target("Soldier", 10);
		SniperScript sniper = Make.Add<SniperScript>("Sniper");
		Animation anim = Make.Add<Animation>("Sniper");
		// The clip lengths (0.3 s shot, 2 s full reload, 0.5 s shot sound) set the timings that
		// the firing tests wait through.
		anim.AddClip(new AnimationClip { length = 0.3f }, "Shoot");
		anim.AddClip(new AnimationClip { length = 2f }, "FullReload");
		Make.Add<AudioSource>("Sniper");
		sniper.sShoot = new AudioClip { length = 0.5f };
		sniper.muzzleFlash = Off(Make.Object("Sniper/Flash", null, typeof(ParticleSystem)));
		sniper.HUDPanel = Make.Object("Canvas/HudPanel");
		return sniper;
	}

	/// <summary>A soldier in the line of fire whose DieNow (Test) plays its death clip.</summary>
	static GameObject Target(string name, float z)
	{
		GameObject soldier = Make.At(name, new Vector3(0, 0, z), "Other", typeof(BoxCollider), typeof(Animation), typeof(Test));
		soldier.GetComponent<Animation>().AddClip(new AnimationClip { length = 2f }, "Die");
		soldier.GetComponent<Test>().deathAnim = "Die";
		soldier.GetComponent<Test>().enabled = false;
		return soldier;
	}

	static bool Dying(GameObject soldier) { return soldier.GetComponent<Animation>().IsPlaying("Die"); }

	[Fact]
	public void SniperScriptKillsTheOtherTaggedTargetWithF()
	{
		SniperScript sniper = null;
		Scene(() => sniper = Sniper());
		Host.Run(0.5f);
		Fire();
		GameObject soldier = GameObject.Find("Soldier");
		Assert.True(Dying(soldier));
		Assert.False(soldier.GetComponent<Collider>().enabled);
		Assert.True(sniper.muzzleFlash.activeSelf);
		// One shot from a full clip of 4 leaves 4 - 1 = 3.
		Assert.Equal(3, SniperScript.sniperBullets);
	}

	[Fact]
	public void FourRoundsThenAFullReloadThatRestoresTheScope()
	{
		SniperScript sniper = null;
		GameObject second = null;
		Scene(() => { sniper = Sniper(); second = Off(Target("Second", 20)); });
		Host.Run(0.5f);
		// Three shots 1.1 s apart leave 1 round; the scoped fourth shot empties the clip and
		// starts a reload.
		for (int i = 0; i < 3; i++)
		{
			Fire();
			Host.Run(1.1f);
		}
		sniper.Zoomin();
		Fire();
		Assert.Equal(0, SniperScript.sniperBullets);
		Host.Run(0.6f);
		// 0.6 s after the empty shot the clip is full again and the FullReload clip is playing,
		// with the scope dropped.
		Assert.Equal(4, SniperScript.sniperBullets);
		Assert.True(sniper.GetComponent<Animation>().IsPlaying("FullReload"));
		Assert.False(SniperScript.Zooming);
		second.SetActive(true);
		Host.Run(0.5f);
		// This shot comes 0.5 s into the 2 s reload clip; it uses a round (4 to 3) but the second
		// soldier at 20 units is not hit.
		Fire();
		Assert.False(Dying(second));
		Assert.Equal(3, SniperScript.sniperBullets);
		// After 1.5 s more, 2 s in all, the reload has finished and the scope that was on before
		// it comes back.
		Host.Run(1.5f);
		Assert.True(SniperScript.Zooming);
		Fire();
		Assert.True(Dying(second));
		// A later reload without the scope leaves it off.
		sniper.Zoomin();
		Host.Run(1.1f);
		Fire();
		Host.Run(1.1f);
		Fire();
		Host.Run(2.6f);
		Assert.Equal(4, SniperScript.sniperBullets);
		Assert.False(SniperScript.Zooming);
	}

	[Fact]
	public void ZoomStepsThroughThreeScopeLevelsWithLowerSensitivity()
	{
		ZoomInOut zoom = null;
		Scene(() =>
		{
			Make.Object("Main Camera", "MainCamera", typeof(Camera));
			zoom = Make.Add<ZoomInOut>("Zoom");
			zoom.fpsControl = Make.Add<FPSController>("Player");
			zoom.Scope = Off(Make.Object("Canvas/Scope"));
			zoom.crosshair = Make.Object("Canvas/Crosshair");
			zoom.pauseButton = Make.Object("Canvas/Pause");
			zoom.movementLeftButton = Make.Object("Canvas/Left");
			zoom.movementRightButton = Make.Object("Canvas/Right");
			zoom.starPanel = Make.Object("Canvas/Stars");
		});
		Camera camera = Camera.main;
		// Each step runs 4 s, then checks the field of view, that scope and crosshair are
		// opposite, and a sensitivity of 1.5 when scoped or 2.5 when not.
		Action<Action, float, bool> step = (act, fov, shown) =>
		{
			act();
			Host.Run(4f);
			Near(fov, camera.fieldOfView);
			Assert.Equal(shown, zoom.Scope.activeSelf);
			Assert.Equal(!shown, zoom.crosshair.activeSelf);
			Assert.Equal(shown ? 1.5f : 2.5f, zoom.fpsControl.sensitivityX);
		};
		// Unscoped, ZoomIn leaves the view at 60; GetZoom opens the scope at 20, ZoomIn steps
		// through 15 and then 5, and 5 is the floor.
		step(zoom.ZoomIn, 60, false);
		step(zoom.GetZoom, 20, true);
		Assert.False(zoom.pauseButton.activeSelf);
		step(zoom.ZoomIn, 15, true);
		step(zoom.ZoomIn, 5, true);
		step(zoom.ZoomIn, 5, true);
		step(zoom.ZoomOut, 15, true);
		// From 15, GetZoom returns to 20, and from 20 it closes the scope at 60, which brings back
		// the pause button.
		step(zoom.GetZoom, 20, true);
		step(zoom.GetZoom, 60, false);
		Assert.True(zoom.pauseButton.activeSelf);
	}

	// Job 22: the new-wave banner fades and opens the wave panel; the locked-wave message hides.
	[Fact]
	public void NewWaveBannerFadesOutAndUnlocksTheWaveOnce()
	{
		GameObject banner = null;
		LockedLevels locked = null;
		Scene(() =>
		{
			Make.Object("Canvas/Dot");
			Off(Make.Object("Canvas/HudPanel/WeaponSwapButton"));
			Off(Make.Object("Canvas/SelectWavePanel"));
			banner = Make.Object("Canvas/NewWave", null, typeof(Image), typeof(FadeOut));
			Make.Add<Text>("Canvas/NewWave/Text");
			locked = Make.Add<LockedLevels>("Waves");
			locked.previousLevels = Make.Object("Canvas/Locked");
		}, "WavePoints", 2, "UnlockedLevelIndex", 1);
		Host.Run(1f);
		Assert.False(GameStatus.GetChild("Canvas", "Dot").activeSelf);
		// After one second both banner and text alpha are 210/255, compared to two decimal places.
		Assert.Equal(210f / 255, banner.GetComponent<Image>().color.a, 2);
		Assert.Equal(210f / 255, GameObject.Find("NewWave/Text").GetComponent<Text>().color.a, 2);
		Assert.False(locked.previousLevels.activeSelf);
		locked.Locked();
		// Locked() shows the message, which is still up 1.9 s later and gone by 2.1 s.
		Host.Run(1.9f);
		Assert.True(locked.previousLevels.activeSelf);
		Host.Run(0.2f);
		Assert.False(locked.previousLevels.activeSelf);
		// At 7 s in all the banner has hidden itself and brought back the dot, the weapon swap
		// button and the wave panel.
		Host.Run(3.9f);
		Assert.False(banner.activeSelf);
		Assert.True(GameStatus.GetChild("Canvas", "Dot").activeSelf);
		Assert.True(GameStatus.GetChild("HudPanel", "WeaponSwapButton").activeSelf);
		Assert.True(GameStatus.GetCanvasPanel("SelectWavePanel").activeSelf);
		Assert.Equal(2, PlayerPrefs.GetInt("UnlockedLevelIndex"));
		// A second run of the banner hides it again but leaves the unlock index at 2, so the wave
		// is unlocked only once.
		banner.SetActive(true);
		Host.Run(6f);
		Assert.False(banner.activeSelf);
		Assert.Equal(2, PlayerPrefs.GetInt("UnlockedLevelIndex"));
	}

	[Fact]
	public void PacksPivotsAndSightsTurnAtTheirRates()
	{
		Scene(() =>
		{
			Make.Add<HealthPack>("HealthPack");
			Make.Add<RotatePivot>("Pivot").valueForMovement = 90;
			Make.At("Enemy", new Vector3(10, 0, 0), "Enemy");
			Make.At("Enemy22", new Vector3(0, 0, -10), "Enemy22");
			Make.Add<Slomo>("Gunner/Sight");
		});
		Host.Run(1f);
		// After one second the health pack faces (1,0,1), 45 degrees from forward, and the pivot
		// set to 90 faces right, 90 degrees.
		Facing(new Vector3(1, 0, 1), GameObject.Find("HealthPack").transform);
		Facing(Vector3.right, GameObject.Find("Pivot").transform);
		// The gunner's sight turns it toward the Enemy at x 10; once that is destroyed it turns
		// toward Enemy22 behind it at z -10.
		Facing(Vector3.right, GameObject.Find("Gunner").transform);
		UnityEngine.Object.Destroy(GameObject.Find("Enemy"));
		Host.Run(8.9f);
		Facing(Vector3.back, GameObject.Find("Gunner").transform);
		// The health pack is still there at 9.9 s and gone at 10.1 s.
		Assert.NotNull(GameObject.Find("HealthPack"));
		Host.Run(0.2f);
		Assert.Null(GameObject.Find("HealthPack"));
		Transform source = new GameObject("Turret").transform;
		Helper.SmoothLookAt(source, Vector3.right, true, true, true, 90);
		// One call with 90 turns the source 1.5 degrees toward the right; 70 more calls are ample
		// to cover the full 90.
		Assert.Equal(1.5f, Vector3.Angle(source.forward, Vector3.forward), 1);
		for (int i = 0; i < 70; i++)
		{
			Helper.SmoothLookAt(source, Vector3.right, true, true, true, 90);
		}
		Facing(Vector3.right, source);
	}

	[Fact]
	public void BulletsAreDrivenAndImpactsExplodeAndSound()
	{
		Scene(() =>
		{
			Host.BuildAsset("Prefab/Explosion", () => new GameObject("Explosion"));
			Make.Add<Rigidbody>("Shot").useGravity = false;
			Make.Add<BulletForce>("Shot");
			Rigidbody rocket = Make.At("Rocket", new Vector3(20, 0, 0), null, typeof(Rigidbody), typeof(BoxCollider), typeof(BazookaRocketOnHit)).GetComponent<Rigidbody>();
			rocket.useGravity = false;
			rocket.velocity = new Vector3(0, 0, 20);
			Make.At("Wall", new Vector3(20, 0, 10), null, typeof(BoxCollider)).GetComponent<BoxCollider>().size = new Vector3(4, 4, 1);
			// The shell starts at y 1 above a floor 0.2 thick, so it falls onto it; its impact
			// plays the sound and spawns one Spark.
			Make.At("Floor", new Vector3(-20, 0, 0), null, typeof(BoxCollider)).GetComponent<BoxCollider>().size = new Vector3(4, 0.2f, 4);
			ShellDrop shell = Make.At("Shell", new Vector3(-20, 1, 0), null, typeof(Rigidbody), typeof(BoxCollider), typeof(ShellDrop)).GetComponent<ShellDrop>();
			shell.Sounds = new[] { new AudioClip { length = 2f } };
			shell.ParticleHit = Host.BuildAsset("Spark", () => new GameObject("Spark"));
		});
		Time.timeScale = 0.3f;
		Host.Frame();
		AudioSource sound = GameObject.Find("Shell").GetComponent<AudioSource>();
		// At a time scale of 0.3 the shell sound's pitch is 0.5, and at a scale of 1 it is 1.
		Assert.Equal(0.5f, sound.pitch);
		Time.timeScale = 1f;
		Host.Run(1f);
		Assert.Equal(1f, sound.pitch);
		// Driven at about 10 units a second, the shot is between x 9 and 11 after one second.
		Assert.InRange(GameObject.Find("Shot").transform.position.x, 9f, 11f);
		// The rocket moves at 20 per second along z into the wall, and the explosion sits at the
		// wall's centre at z 10, not on its front face at z 9.5.
		Assert.True(GameObject.Find("Explosion(Clone)").transform.position == new Vector3(20, 0, 10));
		Assert.True(sound.isPlaying);
		Assert.Equal(1, Count("Spark(Clone)"));
		Host.Run(3f);
		Assert.Equal(0, Count("Spark(Clone)"));
	}

	[Fact]
	public void EnemiesWanderAndFireEveryTwoAndAHalfSeconds()
	{
		EnemyAI gunner = null;
		Scene(() =>
		{
			Host.BuildAsset("Bullet", () => new GameObject("Bullet"));
			Make.Add<Enemy>("Wanderer");
			gunner = Make.Object("Gunner", null, typeof(AudioSource), typeof(EnemyAI)).GetComponent<EnemyAI>();
			gunner.spawn = Make.At("Gunner/Muzzle", new Vector3(0, 1, 1));
		});
		Host.Run(1f);
		Transform wanderer = GameObject.Find("Wanderer").transform;
		// After one second the wanderer is about 3 units from the origin, still at y 0, and facing
		// away from the origin along its own path.
		Near(3, wanderer.position.magnitude);
		Assert.Equal(0f, wanderer.position.y);
		Facing(wanderer.position, wanderer);
		// The first bullet appears between 2.4 s and 2.6 s at the muzzle position, and the second
		// 2.5 s after that.
		Host.Run(1.4f);
		Assert.Equal(0, Count("Bullet(Clone)"));
		Host.Run(0.2f);
		Assert.True(GameObject.Find("Bullet(Clone)").transform.position == new Vector3(0, 1, 1));
		Host.Run(2.5f);
		Assert.Equal(2, Count("Bullet(Clone)"));
		// With bulletfire set to 2, no third bullet appears by 10.0 s, and the gunner is destroyed
		// between 10.0 s and 10.2 s.
		gunner.bulletfire = 2;
		Host.Run(4.9f);
		Assert.Equal(2, Count("Bullet(Clone)"));
		Assert.NotNull(GameObject.Find("Gunner"));
		Host.Run(0.2f);
		Assert.Null(GameObject.Find("Gunner"));
	}

	// Job 23
	[Fact]
	public void PastNightTheNextLevelsMaterialCoversTheTerrainTiles()
	{
		// No scene is loaded here; the Snow material is registered under the terrain material path
		// so that a level change can find it.
		Play.Fresh();
		Material snow = new Material { name = "Snow" };
		Host.RegisterResource(MaterialList.TERRAIN_MATERIAL_PATH + "Snow", snow);
		GameObject terrain = Host.BuildAsset("Prefab/Terrain", () =>
		{
			Make.Begin();
			foreach (string tile in new[] { "mountain_tile", "grass_tile", "grass_tile 1" })
			{
				Make.Object("Terrain/" + tile, null, typeof(MeshRenderer));
			}
			return Make.Object("Terrain");
		});
		// The first shift step moves Grass from day to night, and the next passes night, moving on
		// to Snow Day and putting its material on every tile of the terrain asset.
		ColorList.IncrementShiftIndex();
		Assert.Equal("Grass Night", ColorList.GetLevelName() + " " + ColorList.GetShiftName());
		ColorList.IncrementShiftIndex();
		Assert.Equal("Snow Day", ColorList.GetLevelName() + " " + ColorList.GetShiftName());
		foreach (Transform tile in terrain.transform)
		{
			Assert.Same(snow, tile.GetComponent<MeshRenderer>().material);
		}
	}

	[Fact]
	public void ThemeVehicleAndLevelCyclesWrap()
	{
		Play.Fresh();
		// Level index 4 is the last, so one step forward wraps to Grass.
		ColorList.LevelIndex = 4;
		ColorList.IncrementLevelIndex();
		Assert.Equal("Grass", ColorList.GetLevelName());
		// One step back from the first vehicle colour wraps to (20,20,20), and one step forward
		// returns to (250,230,50).
		ColorList.DecrementVehicleColorIndex();
		Assert.Equal(ColorList.CreateColor(20, 20, 20, 255), ColorList.GetVehicleColorByIndex());
		ColorList.IncrementVehicleColorIndex();
		Assert.Equal(ColorList.CreateColor(250, 230, 50, 255), ColorList.GetVehicleColorByIndex());
		// Five theme steps reach (120,30,200), and a sixth wraps to white.
		for (int i = 0; i < 5; i++)
		{
			ColorList.IncrementThemeIndex();
		}
		Assert.Equal(ColorList.CreateColor(120, 30, 200, 255), ColorList.GetThemeByIndex());
		ColorList.IncrementThemeIndex();
		Assert.Equal(Color.white, ColorList.GetThemeByIndex());
	}
}
