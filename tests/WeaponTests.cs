// Tests of wave mode's weapons and its other screens (jobs 14 to 18): cover, the HUD toggles, the weapon
// swap and zoom, the tank and drone, pause and its buttons, the kit bullets and the action camera.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class WeaponTests
{
	readonly HashSet<GameObject> rockets = new HashSet<GameObject>(), struck = new HashSet<GameObject>();

	/// <summary>Lets the seconds pass frame by frame, keeping the rockets seen in flight and the enemy bullets
	/// that struck the player (BulletScript puts out their trail).</summary>
	void Watch(float seconds)
	{
		for (int frame = (int)(seconds * 60); frame > 0; frame--)
		{
			Host.Frame();
			foreach (GameObject shot in Host.AllObjects())
			{
				if (shot.name == "Rocket(Clone)")
				{
					rockets.Add(shot);
				}
				else if (shot.name == "Bullet(Clone)" && !shot.GetComponent<TrailRenderer>().enabled)
				{
					struck.Add(shot);
				}
			}
		}
	}

	static float Health { get { return GameStatus.GetChild("HudPanel", "HealthBar").GetComponent<Image>().fillAmount; } }
	static bool Scoped { get { return GameStatus.GetChild("Canvas", "Scope").activeSelf && Camera.main.fieldOfView < 59f; } }
	static string Ammo { get { return GameStatus.GetChild("HudPanel", "BulletTextHolder").transform.FindChild("Text").GetComponent<Text>().text; } }
	static Vector3 PlayerAt { get { return GameObject.Find("Player").transform.position; } }

	static void Near(Vector3 expected, Vector3 actual)
	{
		Assert.InRange(Vector3.Distance(expected, actual), 0f, 0.01f);
	}

	// Job 14: K and the position-swap button walk the player through the cover positions and back out;
	// I hides the HUD's texts and images, O shows them again.
	[Fact]
	public void KAndTheSwapButtonTakeCoverAndIAndOHideAndShowTheHud()
	{
		Play.Start(2, "WavePoints", 5);
		Play.Do("wait 0.5\npress K\nwait 1");
		Near(new Vector3(4, 0, -4), PlayerAt);
		Assert.True(Player.Hiding);
		Play.Do("click PositionSwapButton\nwait 1");
		Near(new Vector3(-4, 0, -4), PlayerAt);
		Assert.True(Player.Hiding);
		Play.Do("click PositionSwapButton\nwait 1");
		Near(Vector3.zero, PlayerAt);
		Assert.False(Player.Hiding);

		string hidden = Play.Do("press I\nshow");
		Assert.Contains("HealthBar hidden", hidden);
		Assert.Contains("CurrencyText: \"95\" hidden", hidden);
		Assert.Contains("FireButton sprite bttn hidden", hidden);
		Assert.DoesNotContain(" hidden", Play.Do("press O\nshow"));
	}

	// Job 15: from wave 5 the swap button goes sniper -> machine gun -> rocket launcher -> sniper with
	// CurrentGun following; the machine gun fires while the button is held, the launcher kills in one shot.
	[Fact]
	public void TheSwapButtonCyclesTheThreeWeaponsAndZoomServesTheSniperAndTheLauncher()
	{
		Play.Start(2, "WavePoints", 5);
		Assert.Contains("WeaponSwapButton", Play.Do("wait 0.5\nshow"));
		Play.Do("click ZoomButton");
		Assert.True(Scoped);
		Play.Do("click ZoomButton");
		Assert.False(Scoped);

		Play.Do("click WeaponSwapButton\nwait 0.1");
		Assert.Equal("MGN", GameStatus.CurrentGun);
		Assert.True(GameObject.Find("Player/MachineGun").activeSelf);
		Assert.Equal("100", Ammo);
		Play.Do("aim PlayerPositions/Position2\nhold FireButton\nwait 1");
		int left = int.Parse(Ammo);
		Assert.InRange(left, 88, 92);
		Play.Do("release FireButton\nwait 1");
		Assert.Equal(left.ToString(), Ammo);
		// One hit on each of two rifle troops kills neither.
		GameObject second = GameObject.Find("WavePoint2/Marine_Troop_rifle");
		Play.Do("aim WavePoint1/Marine_Troop_rifle\npress X\nwait 0.2\naim WavePoint2/Marine_Troop_rifle\npress X\nwait 1.1");
		Assert.True(second.GetComponent<BoxCollider>().enabled);
		Assert.Equal(95, PlayerPrefs.GetInt("CurrentScore"));

		Play.Do("click WeaponSwapButton\nwait 0.1");
		Assert.Equal("RPG", GameStatus.CurrentGun);
		Assert.Equal("15", Ammo);
		GameObject troop = GameObject.Find("WavePoint5/Marine_Troop_rifle");
		Play.Do("aim WavePoint5/Marine_Troop_rifle\npress X\nwait 1.2");
		Assert.Equal("14", Ammo);
		Assert.False(troop.GetComponent<BoxCollider>().enabled);
		Assert.Equal(100, PlayerPrefs.GetInt("CurrentScore"));
		Play.Do("click ZoomButton");
		Assert.True(Scoped);

		Play.Do("click WeaponSwapButton\nwait 0.1");
		Assert.Equal("SNP", GameStatus.CurrentGun);
		Assert.True(GameObject.Find("Player/Sniper 40A3").activeSelf);
		Assert.False(Scoped);
	}

	// Job 16: the tank drives up, stops within 125 units and fires every five seconds; the drone fires
	// once as it passes, flies off and comes back from its start to fire again.
	[Fact]
	public void TheTankStopsInRangeAndFiresEveryFiveSecondsAndTheDroneFiresOncePerPass()
	{
		Play.Start(2, "WavePoints", 5);
		Play.Do("wait 0.1");
		Transform tank = GameObject.Find("TankPivot").transform;
		Assert.InRange(Vector3.Distance(tank.position, PlayerAt), 240f, 250f);
		Play.Do("wait 5.9");
		Vector3 stop = tank.position;
		Assert.InRange(Vector3.Distance(stop, PlayerAt), 120f, 125f);
		Watch(3.5f);
		Assert.Empty(rockets);
		Watch(1.5f);
		Assert.Single(rockets);
		Watch(5);
		Assert.Equal(2, rockets.Count);
		Assert.Equal(stop, tank.position);

		Play.Start(2, "WavePoints", 6);
		rockets.Clear();
		Watch(12);
		Assert.Single(rockets);
		Transform drone = GameObject.Find("Drone").transform;
		Assert.True(Vector3.Distance(drone.position, PlayerAt) < 120f);
		Watch(16);
		Assert.Single(rockets);
		Assert.InRange(Vector3.Distance(drone.position, new Vector3(370.9818f, 46.32749f, 19.6437f)), 0f, 100f);
		Watch(8);
		Assert.Equal(2, rockets.Count);
	}

	// Job 17: pause freezes time under PausedPanel, resume goes back to the HUD; restart and menu bank
	// the wave's score as coins, restart reloads the wave scene and menu opens the main menu.
	[Fact]
	public void PauseFreezesTimeResumeReturnsAndRestartAndMenuBankTheCoins()
	{
		Play.Start(2, "WavePoints", 2, "Coin", 100);
		string paused = Play.Do("wait 0.5\nclick pause\nwait 1.1\nshow");
		Assert.Contains("timeScale 0", paused);
		Assert.Contains("panel PausedPanel", paused);
		Assert.DoesNotContain("panel HudPanel", paused);
		float time = Time.time;
		Play.Do("wait 1");
		Assert.Equal(time, Time.time);
		string resumed = Play.Do("click resume\nwait 1.1\nshow");
		Assert.Contains("timeScale 1", resumed);
		Assert.Contains("panel HudPanel", resumed);
		Assert.DoesNotContain("panel PausedPanel", resumed);

		GameObject controller = GameObject.Find("WaveController");
		Play.Do("click pause\nwait 1.1\nclick restart\nwait 1.1");
		Assert.NotEqual(controller, GameObject.Find("WaveController"));
		Assert.Equal(115, PlayerPrefs.GetInt("Coin"));
		string menu = Play.Do("click pause\nwait 1.1\nclick menu\nwait 1.1\nshow");
		Assert.Contains("scene S1_MainMenu  timeScale 1", menu);
		Assert.Equal(130, PlayerPrefs.GetInt("Coin"));
	}

	// Job 18: F fires the sniper's kit Gun; its bullet hits the soldier's Hit_Body: a body hit makes it
	// fire back and the second kills, a hit on its sphere kills at once, each scoring one second later.
	// After two kills in wave 1 the action camera follows the bullet in slow motion.
	[Fact]
	public void FFiresKitBulletsThatKillByTheHitRulesWithTheActionCameraInSlowMotion()
	{
		Play.Start(2, "WavePoints", 1, "levelNumber", 1);
		Play.Do("wait 0.5");
		GameObject rifle = GameObject.Find("WavePoint1/Marine_Troop_rifle");
		Play.Do("aim WavePoint1/Marine_Troop_rifle\npress F\nwait 0.5");
		Assert.Equal(1, rifle.GetComponent<Hit_Body>().gotHits);
		Assert.True(rifle.GetComponent<Test>().enabled);
		Play.Do("press F\nwait 0.8");
		Assert.Equal(0, PlayerPrefs.GetInt("CurrentScore"));
		Play.Do("wait 0.5");
		Assert.Equal(5, PlayerPrefs.GetInt("CurrentScore"));
		Assert.False(rifle.activeSelf);

		Play.Do("aim WavePoint1/Marine_Troop_gun/Bip01 Neck\npress F\nwait 1.2");
		Assert.Equal(10, PlayerPrefs.GetInt("CurrentScore"));
		Assert.Contains("ScoreText: \"20\"", Play.Do("show"));

		Play.Do("aim WavePoint1/Marine_Troop_sniper\npress F");
		AS_ActionCamera camera = GameObject.Find("ActionCamera").GetComponent<AS_ActionCamera>();
		Assert.True(camera.InAction);
		Assert.Equal("KitBullet(Clone)", camera.ObjectFollowing.name);
		Assert.True(Time.timeScale < 1f);
		Play.Do("wait 1.5");
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(15, PlayerPrefs.GetInt("CurrentScore"));
	}

	// Hiding: enemy bullets and tank rockets that strike the player in cover cost no health; out of cover
	// they do.
	[Fact]
	public void BulletsAndRocketsCostNothingWhileHiding()
	{
		Play.Start(2, "WavePoints", 5);
		Play.Do("wait 0.5\npress K\nwait 1\naim WavePoint1/Marine_Troop_rifle\npress X");
		Watch(12.5f);
		Assert.NotEmpty(struck);
		Assert.Single(rockets);
		Assert.Empty(Host.AllObjects().FindAll(o => o.name == "Rocket(Clone)"));
		Assert.Equal(1f, Health);

		Play.Do("press K\npress K");
		Watch(6);
		Assert.True(Health < 1f);
	}

	// Zoom is refused for the machine gun: swapping to it leaves the sniper's scope, and the zoom button
	// does not bring it back.
	[Fact]
	public void TheMachineGunLeavesTheScopeAndCannotZoom()
	{
		Play.Start(2, "WavePoints", 5);
		Play.Do("wait 0.5\nclick ZoomButton");
		Assert.True(Scoped);
		Play.Do("click WeaponSwapButton\nclick ZoomButton");
		Assert.Equal("MGN", GameStatus.CurrentGun);
		Assert.False(Scoped);
		Assert.Equal(60f, Camera.main.fieldOfView);
	}
}
