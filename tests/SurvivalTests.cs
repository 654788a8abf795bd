// Tests of survival mode (job 19, scene 3): soldiers come from the EnemyGenerator; the player kills
// them with the game's weapon scripts (aim and press X, the fire button, the weapon swap button).
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SurvivalTests
{
	/// <summary>Scene 3 with the saved progress of a player who has finished wave 6 (weapon swap shown).</summary>
	static void Start()
	{
		Play.Start(3, "WavePoints", 6, "InfinityModeUnlocked", 1);
		Play.Do("wait 0.5");
	}

	static Image Health { get { return GameStatus.GetChild("HudPanel", "HealthBar").GetComponent<Image>(); } }
	static int Points { get { return PlayerPrefs.GetInt("CurrentPoints"); } }
	static string ScoreText { get { return GameStatus.GetChild("HudPanel", "ScoreTextHolder").transform.FindChild("ScoreText").GetComponent<Text>().text; } }
	static GunHanddle Guns { get { return GameObject.Find("Player").GetComponent<GunHanddle>(); } }
	static GameObject Named(string name) { return Host.AllObjects().FirstOrDefault(o => o.name == name); }

	/// <summary>A living soldier not behind the barrel (nor in its blast) other than the one given, waiting for one to come when needed.</summary>
	static GameObject Soldier(GameObject other = null)
	{
		for (int i = 0; i < 600; i++)
		{
			GameObject barrel = GameObject.Find("Barrel");
			GameObject found = GameStatus.InfinityEnemies.FirstOrDefault(s => s && s != other && s.GetComponent<Soldier>().isAlive
				&& (!barrel || Vector3.Distance(s.transform.position, barrel.transform.position) > 5));
			if (found)
			{
				return found;
			}
			Host.Frame();
		}
		throw new InvalidOperationException("no soldier came");
	}

	/// <summary>
	/// After the weapon's cool-down, turns the view on the target as the aim command does and presses
	/// X, the run first taken up at the kill count killed when given; returns the points the shot earned.
	/// </summary>
	static int Shoot(GameObject target, int killed = -1)
	{
		Play.Do("wait 1.1");
		Camera.main.transform.LookAt(target.GetComponent<Collider>().bounds.center);
		GameStatus.Killed = killed < 0 ? GameStatus.Killed : killed;
		int points = Points;
		Play.Do("press X");
		Host.Frame();
		return Points - points;
	}

	/// <summary>Lets the soldiers fire at the player until the health bar is down to the level.</summary>
	static void TakeFire(float level)
	{
		for (int i = 0; i < 20000 && Health.fillAmount > level; i++)
		{
			Host.Frame();
		}
	}

	// Job 19: two sniper hits kill a soldier: +10 points on the HUD, Killed rises, the body goes.
	[Fact]
	public void TwoHitsKillASoldierForTenPoints()
	{
		Start();
		GameObject soldier = Soldier();
		Assert.Equal(0, Shoot(soldier));
		Assert.True(soldier.GetComponent<Soldier>().isAlive);
		Assert.Equal(10, Shoot(soldier));
		Assert.False(soldier.GetComponent<Soldier>().isAlive);
		Assert.Equal(1, GameStatus.Killed);
		Assert.Equal("10", ScoreText);
		Play.Do("wait 3");
		Assert.False(soldier);

		// With the machine gun, one hit on each of two soldiers kills neither.
		Play.Do("click WeaponSwapButton");
		soldier = Soldier();
		GameObject second = Soldier(soldier);
		Assert.Equal(0, Shoot(soldier));
		Assert.Equal(0, Shoot(second));
		Assert.True(second.GetComponent<Soldier>().isAlive);
	}

	// Every 8th kill refills the machine gun (+20) and the launcher (+3); every 12th drops a pack
	// only while health is below 90 %, and shooting the pack heals 50 %.
	[Fact]
	public void EighthKillsRefillAmmoAndTwelfthKillsDropAPackThatHeals()
	{
		Start();
		// Hidden in cover, the player spends machine-gun rounds and 3 rockets into the sky.
		Play.Do("press K\naim HealthPositions/Position3\nclick WeaponSwapButton\nhold FireButton\nwait 3\nrelease FireButton");
		int rounds = Guns.machineGun.GetComponent<MGun>().bullets;
		Assert.InRange(rounds, 70, 80);
		Play.Do("click WeaponSwapButton\npress X\nwait 1.1\npress X\nwait 1.1\npress X\nclick WeaponSwapButton");
		Assert.Equal(12, Guns.rocketLauncher.GetComponent<RLauncher>().bullets);

		// The 12th kill at full health: no pack, no ammo.
		GameObject soldier = Soldier();
		Shoot(soldier);
		Shoot(soldier, 11);
		Assert.Equal(12, GameStatus.Killed);
		Assert.Null(Named("HealthPack(Clone)"));
		Assert.Equal(rounds, Guns.machineGun.GetComponent<MGun>().bullets);

		// Out of cover until the soldiers' bullets take the bar below half; the 24th kill does both.
		Play.Do("press K\npress K");
		TakeFire(0.45f);
		Play.Do("press K");
		soldier = Soldier();
		Shoot(soldier);
		Shoot(soldier, 23);
		Assert.Equal(24, GameStatus.Killed);
		Assert.Equal(rounds + 20, Guns.machineGun.GetComponent<MGun>().bullets);
		Assert.Equal(15, Guns.rocketLauncher.GetComponent<RLauncher>().bullets);
		GameObject pack = Named("HealthPack(Clone)");
		Assert.Contains(pack.transform.position, Enumerable.Range(1, 6).Select(i => GameObject.Find("HealthPositions/Position" + i).transform.position));

		float health = Health.fillAmount;
		Shoot(pack);
		Assert.Equal(health + 0.5f, Health.fillAmount, 3);
		Assert.False(pack);
	}

	// The 20th kill brings the drone, the 31st the tank; a rocket downs each for 30 points.
	[Fact]
	public void TwentyAndThirtyOneKillsBringTheDroneThenTheTankWorthThirtyPoints()
	{
		Start();
		GameObject drone = Named("Drone"), tank = Named("TankPivot"), soldier = Soldier();
		Shoot(soldier);
		Shoot(soldier, 19);
		Host.Frame();
		Assert.True(drone.activeSelf);
		Assert.False(tank.activeSelf);

		soldier = Soldier();
		Shoot(soldier);
		Assert.Equal(10, Shoot(soldier, 30));
		Host.Frame();
		Assert.True(tank.activeSelf);
		// Each needs five sniper hits of its own: four on the tank and one on the drone down neither.
		for (int i = 0; i < 4; i++)
		{
			Shoot(tank);
		}
		Shoot(drone);
		Assert.True(drone.activeSelf);
		Assert.True(tank.activeSelf);

		Play.Do("click WeaponSwapButton\nclick WeaponSwapButton\nwait 4");
		Assert.Equal(30, Shoot(drone, 31));
		Assert.False(drone.activeSelf);
		Assert.Equal(32, GameStatus.Killed);
		Assert.Equal(30, Shoot(tank, 32));
		Assert.False(tank.activeSelf);
		Assert.Equal(33, GameStatus.Killed);
	}

	// A soldier's bullet sets the barrel off: the soldiers within 5 units die for 10 points each.
	[Fact]
	public void ABulletSetsTheBarrelOffKillingTheSoldiersNearIt()
	{
		Start();
		GameObject barrel = GameObject.Find("Barrel");
		for (int i = 0; i < 6000 && barrel.GetComponent<CapsuleCollider>().enabled; i++)
		{
			Host.Frame();
		}
		GameObject[] near = GameStatus.InfinityEnemies.Where(s => s && Vector3.Distance(s.transform.position, barrel.transform.position) < 5).ToArray();
		Assert.NotEmpty(near);
		Assert.All(near, s => Assert.False(s.GetComponent<Soldier>().isAlive));
		Assert.Equal(near.Length, GameStatus.Killed);
		Assert.Equal(10 * near.Length, Points);
		Play.Do("wait 4");
		Assert.False(barrel);
	}

	// The player's rocket (F with the launcher) sets the barrel off as well.
	[Fact]
	public void ARocketSetsTheBarrelOffKillingTheSoldiersNearIt()
	{
		Start();
		Play.Do("click WeaponSwapButton\nwait 1.2\nclick WeaponSwapButton\nwait 1.2");
		GameObject barrel = GameObject.Find("Barrel");
		Func<GameObject[]> near = () => GameStatus.InfinityEnemies.Where(s => s && Vector3.Distance(s.transform.position, barrel.transform.position) < 5).ToArray();
		for (int i = 0; i < 6000 && near().Length == 0; i++)
		{
			Host.Frame();
		}
		GameObject[] soldiers = near();
		Assert.NotEmpty(soldiers);
		Assert.True(barrel.GetComponent<CapsuleCollider>().enabled);
		Play.Do("aim Barrel\npress F\nwait 0.2");
		Assert.False(barrel.GetComponent<CapsuleCollider>().enabled);
		Assert.All(soldiers, s => Assert.False(s.GetComponent<Soldier>().isAlive));
	}

	// The first two soldiers downed by rockets and gone, the barrel kills the lone soldier near it.
	[Fact]
	public void TheBarrelKillsALoneSoldierNearIt()
	{
		Start();
		Play.Do("click WeaponSwapButton\nclick WeaponSwapButton");
		Shoot(Soldier());
		Shoot(Soldier());
		GameObject barrel = GameObject.Find("Barrel");
		for (int i = 0; i < 6000 && barrel.GetComponent<CapsuleCollider>().enabled; i++)
		{
			Host.Frame();
		}
		Assert.False(Assert.Single(GameStatus.InfinityEnemies).GetComponent<Soldier>().isAlive);
	}

	// At zero health the died text, then the game over panel; its buttons come 4 s later. Restart
	// banks the coins and starts a fresh run; menu loads the main menu.
	[Fact]
	public void DeathShowsTheGameOverPanelWhoseButtonsRestartOrGoToTheMenu()
	{
		Start();
		TakeFire(0f);
		Assert.Contains("DiedText: \"YOU ARE DEAD\"", Play.Do("show"));
		string over = Play.Do("wait 2.1\nshow");
		Assert.Contains("panel GameOverPanel", over);
		Assert.DoesNotContain("restart", over);
		Assert.Contains("restart", Play.Do("wait 4\nshow"));
		int coins = PlayerPrefs.GetInt("CurrentScore"), points = Points;
		// The restarted run is checked before its first soldier can set the barrel off.
		Play.Do("click restart\nwait 1.2");
		Assert.Equal(coins, PlayerPrefs.GetInt("Coin"));
		Assert.Equal(points, PlayerPrefs.GetInt("Score"));
		Assert.Equal(1f, Health.fillAmount);
		Assert.Equal(0, GameStatus.Killed);

		TakeFire(0f);
		Assert.Contains("S1_MainMenu", Play.Do("wait 6.1\nclick menu\nwait 1.5\nshow"));
	}
}
