// Tests of wave mode (jobs 8 to 13): each starts scene 2 at a saved wave and plays it with the player's commands.
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class WaveTests
{
	static readonly string[] Groups = { "WavePoint1", "WavePoint2", "WavePoint3", "WavePoint5", "WavePoint6" };
	// A group's soldiers (the 4th and 5th named as copies) with their head bones.
	static readonly string[] Heads = { "Marine_Troop_rifle/Bip01 Head", "Marine_Troop_gun/Bip01 Head1", "Marine_Troop_sniper/Bip01 Head2",
		"Marine_Troop_rifle (1)/Bip01 Head", "Marine_Troop_gun (1)/Bip01 Head1" };

	static string Score { get { return TextOf("HudPanel/CurrencyTextHolder/CurrencyText"); } }
	static string Points { get { return TextOf("HudPanel/ScoreTextHolder/ScoreText"); } }
	static string Ammo { get { return TextOf("HudPanel/BulletTextHolder/Text"); } }
	static Image Health { get { return GameObject.Find("Canvas/HudPanel/HealthBar").GetComponent<Image>(); } }
	static string TextOf(string path) { return GameObject.Find("Canvas/" + path).GetComponent<Text>().text; }
	static bool Shown(string name) { return GameObject.Find(name) != null; }
	static Button WaveButton(int wave) { return GameObject.Find("Canvas/SelectWavePanel/Wave" + wave).GetComponent<Button>(); }

	/// <summary>Runs the player's commands; each must find its object and no script may throw.</summary>
	static string Do(string commands)
	{
		System.IO.StringWriter errors = new System.IO.StringWriter();
		System.IO.TextWriter console = System.Console.Error;
		System.Console.SetError(errors);
		string output;
		try
		{
			output = Play.Do(commands);
		}
		finally
		{
			System.Console.SetError(console);
		}
		Assert.Equal("", errors.ToString());
		Assert.DoesNotContain("no object", output);
		Assert.DoesNotContain(": not ", output);
		return output;
	}

	/// <summary>Head shots at soldiers of a group, a second and a bit apart (the sniper's fire rate).</summary>
	static void HeadShots(string group, int count, int first = 0)
	{
		for (int i = first; i < first + count; i++)
		{
			Do("aim " + group + "/" + Heads[i] + "\npress X\nwait 1.1");
		}
	}

	// Job 8.
	[Fact]
	public void EachWaveStartsWithItsGroupsBaselineScoreAndPosition()
	{
		int[] baseline = { 0, 15, 40, 65, 95, 115 };
		string[] active = { "10000", "01000", "00100", "11100", "11010", "11101" };
		int[] position = { 1, 2, 3, 1, 1, 1 };
		for (int wave = 1; wave <= 6; wave++)
		{
			Play.Start(2, "WavePoints", wave);
			Do("wait 0.1");
			for (int g = 0; g < Groups.Length; g++)
			{
				Assert.True(active[wave - 1][g] == (Shown("/" + Groups[g]) ? '1' : '0'), wave + Groups[g]);
			}
			Assert.Equal(baseline[wave - 1].ToString(), Score);
			Assert.Equal(GameObject.Find("PlayerPositions/Position" + position[wave - 1]).transform.position, GameObject.FindWithTag("Player").transform.position);
			Assert.Equal(1f, Health.fillAmount);
			Assert.Equal("SNP", GameStatus.CurrentGun);
			Assert.True(Shown("Player/Sniper 40A3"));
		}
	}

	// Job 9.
	[Fact]
	public void SnipingKillsWithTwoBodyHitsOrAHeadShotScoresLaterAndReloadsAfterSix()
	{
		Play.Start(2, "WavePoints", 1);
		Do("wait 0.5\naim WavePoint1/Marine_Troop_rifle\npress X\nwait 0.5");
		GameObject rifle = GameObject.Find("WavePoint1/Marine_Troop_rifle");
		Vector3 stopped = rifle.transform.position;
		Do("wait 0.6");
		Assert.Equal(stopped, rifle.transform.position);
		Assert.True(rifle.GetComponent<Test>().enabled);
		Assert.Equal("0", Score);
		Assert.Equal("5", Ammo);
		// A body hit on another soldier is that soldier's first: it fires back and lives.
		GameObject gun = GameObject.Find("WavePoint1/Marine_Troop_gun");
		Do("aim WavePoint1/Marine_Troop_gun\npress X\nwait 1.1");
		Assert.True(gun.GetComponent<BoxCollider>().enabled);
		Assert.True(gun.GetComponent<Test>().enabled);
		Assert.Equal("0", Score);
		// The rifle's second body hit, by the HUD fire button, kills; the score follows a second later.
		Do("aim WavePoint1/Marine_Troop_rifle\nclick FireButton\nwait 0.5");
		Assert.False(rifle.GetComponent<BoxCollider>().enabled);
		Assert.Equal("0", Score);
		Do("wait 0.6");
		Assert.Equal("5", Score);
		Assert.Equal("10", Points);
		HeadShots("WavePoint1", 1, 1);
		Assert.Equal("10", Score);
		Assert.Equal("20", Points);
		// Shots at the dead soldiers' head and body score nothing; the magazine empties and reloads.
		Do("press X\nwait 1.1");
		Assert.Equal("1", Ammo);
		Do("aim WavePoint1/Marine_Troop_rifle\npress X\nwait 1.1");
		Assert.Equal("6", Ammo);
		Assert.Equal("10", Score);
	}

	// Job 10.
	[Fact]
	public void CompletingAWaveUnlocksTheNextEitherAtOnceOrAfterTheAd()
	{
		Play.Start(2, "WavePoints", 1);
		Do("wait 0.5");
		HeadShots("WavePoint1", 3);
		Assert.True(Shown("Canvas/WaveCompletePanel"));
		Do("wait 3.8");
		Assert.Equal(0, PlayerPrefs.GetInt("UnlockedLevelIndex"));
		Do("wait 0.3");
		Assert.Equal(1, PlayerPrefs.GetInt("UnlockedLevelIndex"));
		Do("click NextWave");
		Assert.True(WaveButton(2).interactable);
		Assert.False(WaveButton(3).interactable);
		// Starting wave 2 in the scene loads an interstitial: it shows when wave 2 ends, and its end unlocks wave 3.
		Do("click Wave2\nwait 0.5");
		HeadShots("WavePoint2", 5);
		Assert.True(Shown("Canvas/WaveCompletePanel"));
		Assert.False(Shown("Canvas/SelectWavePanel"));
		Assert.Contains("Ad: interstitial shown", Do("wait 4.1"));
		Assert.Equal(2, PlayerPrefs.GetInt("UnlockedLevelIndex"));
		Assert.True(Shown("Canvas/SelectWavePanel"));
		Assert.True(WaveButton(3).interactable);
		Assert.False(WaveButton(4).interactable);

		// Wave 5 (an interstitial loaded) ended by the rocket launcher, with one more kill while the
		// complete panel is up: the ad's end unlocks wave 6.
		Play.Start(2, "WavePoints", 1, "UnlockedLevelIndex", 4);
		FinishWave1();
		Do("click Wave5\nwait 0.1\nclick WeaponSwapButton\nwait 0.1\nclick WeaponSwapButton\nwait 0.1");
		foreach (string troop in new[] { "WavePoint1/Marine_Troop_rifle", "WavePoint1/Marine_Troop_gun", "WavePoint1/Marine_Troop_sniper", "WavePoint2/Marine_Troop_rifle", "WavePoint5/Marine_Troop_rifle" })
		{
			Do("aim " + troop + "\npress X\nwait 1.1");
		}
		Assert.True(Shown("Canvas/WaveCompletePanel"));
		Assert.Contains("Ad: interstitial shown", Do("wait 4"));
		Assert.Equal("120", Score);
		Assert.Equal(5, PlayerPrefs.GetInt("UnlockedLevelIndex"));
	}

	/// <summary>Wave 1 played to its end (three head shots), and the next-wave button pressed once it is unlocked.</summary>
	static void FinishWave1()
	{
		Do("wait 0.5");
		HeadShots("WavePoint1", 3);
		Do("wait 4.1\nclick NextWave");
	}

	// Job 11.
	[Fact]
	public void AWaveButtonInTheSceneBanksTheCoinsRefillsAndStartsThatWave()
	{
		Play.Start(2, "WavePoints", 1, "UnlockedLevelIndex", 4, "Coin", 100, "Score", 200);
		FinishWave1();
		// The player was hurt in wave 1.
		Health.fillAmount = 0.5f;
		Do("click Wave2");
		Assert.Equal(115, PlayerPrefs.GetInt("Coin"));
		Assert.Equal(230, PlayerPrefs.GetInt("Score"));
		Assert.Equal("6", Ammo);
		Assert.True(Health.fillAmount > 0.6f);
		Assert.False(Shown("Canvas/SelectWavePanel"));
		Assert.False(Shown("/WavePoint1"));
		Assert.True(Shown("/WavePoint2"));
		Assert.Equal("15", Score);
		Assert.Equal(GameObject.Find("PlayerPositions/Position2").transform.position, GameObject.FindWithTag("Player").transform.position);
		// Wave 5 reloads the scene, which starts it.
		Play.Start(2, "WavePoints", 1, "UnlockedLevelIndex", 4);
		FinishWave1();
		GameObject controller = GameObject.Find("WaveController");
		Do("click Wave5\nwait 0.1");
		Assert.True(controller == null);
		Assert.Equal(15, PlayerPrefs.GetInt("Coin"));
		Assert.True(Shown("/WavePoint5"));
		Assert.Equal("95", Score);
		Assert.Equal("6", Ammo);
		// The reloaded wave's tank drives up.
		Vector3 tank = GameObject.Find("TankPivot").transform.position;
		Do("wait 1");
		Assert.NotEqual(tank, GameObject.Find("TankPivot").transform.position);
	}

	// The wave complete panel's wave 4 button keeps that panel up over a paused game.
	[Fact]
	public void TheCompletePanelsWave4ButtonPausesTheGameBehindIt()
	{
		Play.Start(2, "WavePoints", 1);
		Do("wait 0.5");
		HeadShots("WavePoint1", 3);
		GameObject.Find("Canvas/WaveCompletePanel").GetComponent<WaveCompletePanel>().Wave4();
		Assert.True(Shown("Canvas/WaveCompletePanel"));
		Assert.Equal(0f, Time.timeScale);
	}

	// Job 12.
	[Fact]
	public void FinishingWaveSixShowsTheCompletedPanelWithTheRunsCoinsAndPoints()
	{
		Play.Start(2, "WavePoints", 6, "UnlockedLevelIndex", 5);
		FinishWave6();
		Assert.Equal("CONGRATULATION! SURVIVAL MODE HAS BEEN UNLOCKED.", TextOf("GameCompletedPanel/TextHolder/Text"));
		Assert.Equal("150", TextOf("GameCompletedPanel/CoinImage/CoinText"));
		Assert.Equal("70", TextOf("GameCompletedPanel/ScoreImage/ScoreText"));
		Assert.Equal(1, PlayerPrefs.GetInt("InfinityModeUnlocked"));
		Assert.Equal(6, PlayerPrefs.GetInt("UnlockedLevelIndex"));
		// With the survival map already unlocked (bought), the second message.
		Play.Start(2, "WavePoints", 6, "UnlockedLevelIndex", 5, "InfinityModeUnlocked", 1);
		FinishWave6();
		Assert.Equal("CONGRATULATION! YOU HAVE FINISHED THE WAVE MODE.", TextOf("GameCompletedPanel/TextHolder/Text"));
	}

	static void FinishWave6()
	{
		Do("wait 0.5");
		HeadShots("WavePoint2", 5);
		HeadShots("WavePoint3", 2);
		Assert.False(Shown("Canvas/GameCompletedPanel"));
		Do("wait 4.1");
		Assert.True(Shown("Canvas/GameCompletedPanel"));
		Assert.False(Shown("Canvas/HudPanel"));
	}

	// Job 13.
	[Fact]
	public void BulletsAndRocketsHurtUntilThePlayerDiesAndTheGameOverPanelShows()
	{
		Play.Start(2, "WavePoints", 1);
		Image health = Health;
		Do("wait 0.5\naim WavePoint1/Marine_Troop_rifle\npress X");
		Until(() => health.fillAmount < 1f, 20);
		Assert.InRange(health.fillAmount, 0.96f, 0.99f);
		// Hiding, no bullet hurts.
		float hidden = health.fillAmount;
		Do("click PositionSwapButton\nwait 10");
		Assert.Equal(hidden, health.fillAmount);
		// Wave 5's tank fires rockets that take a fifth each, until the player dies.
		Play.Start(2, "WavePoints", 5);
		health = Health;
		Do("wait 0.5");
		HeadShots("WavePoint1", 1);
		Until(() => health.fillAmount < 1f, 40);
		Assert.Equal(0.8f, health.fillAmount, 3);
		Until(() => Shown("Canvas/DiedText"), 60);
		Assert.False(Shown("Canvas/HudPanel"));
		Assert.False(PlayerStatus.IsPlayerAlive);
		Do("wait 2.1");
		Assert.True(Shown("Canvas/WaitingPanel"));
		Assert.False(GameObject.Find("Canvas/DiedText").GetComponent<Text>().enabled);
		Do("wait 4");
		Assert.False(Shown("Canvas/WaitingPanel"));
		Assert.Equal("100", TextOf("GameOverPanel/CoinImage/CoinText"));
		Assert.Equal("10", TextOf("GameOverPanel/ScoreImage/ScoreText"));
	}

	// The kill rules: a head shot kills a soldier already hit in the body and clears the pending body hit;
	// a tank (or drone) falls at the fifth hit.
	[Fact]
	public void AHeadShotClearsThePendingBodyHitAndATankFallsAtTheFifthHit()
	{
		Play.Start(2, "WavePoints", 1);
		Do("wait 0.5\naim WavePoint1/Marine_Troop_rifle\npress X\nwait 1.1");
		GameObject rifle = GameObject.Find("WavePoint1/Marine_Troop_rifle"), sniper = GameObject.Find("WavePoint1/Marine_Troop_sniper");
		HeadShots("WavePoint1", 1);
		Assert.False(rifle.GetComponent<Test>().enabled);
		Assert.Equal("5", Score);
		Do("aim WavePoint1/Marine_Troop_sniper\npress X\nwait 1.1");
		Assert.True(sniper.GetComponent<BoxCollider>().enabled);
		Assert.True(sniper.GetComponent<Test>().enabled);
		Assert.Equal("5", Score);
		Play.Start(2, "WavePoints", 5);
		Do("wait 0.1");
		GameObject tank = GameObject.Find("TankPivot");
		for (int hit = 1; hit <= 5; hit++)
		{
			Assert.True(tank.activeSelf);
			Do("aim TankPivot\npress X\nwait 1.1");
		}
		Assert.False(tank.activeSelf);
	}

	// The wave totals (waves 1, 2 and 6 in the job tests): the kill that reaches the total ends the wave, not
	// the one before; replaying an earlier wave keeps later waves unlocked.
	[Fact]
	public void EachWaveEndsAtItsTotalAndReplayingKeepsLaterWavesUnlocked()
	{
		Play.Start(2, "WavePoints", 3, "UnlockedLevelIndex", 2);
		Do("wait 0.5");
		HeadShots("WavePoint3", 4);
		LastShotEndsWave(3, "WavePoint3", 4);
		Play.Start(2, "WavePoints", 4, "UnlockedLevelIndex", 3);
		Do("wait 0.5");
		HeadShots("WavePoint1", 3);
		HeadShots("WavePoint2", 2);
		LastShotEndsWave(4, "WavePoint2", 2);
		Play.Start(2, "WavePoints", 5, "UnlockedLevelIndex", 4);
		Do("wait 0.5");
		HeadShots("WavePoint5", 3);
		LastShotEndsWave(5, "WavePoint1", 0);
		Play.Start(2, "WavePoints", 1, "UnlockedLevelIndex", 3);
		FinishWave1();
		Assert.Equal(3, PlayerPrefs.GetInt("UnlockedLevelIndex"));
		Assert.True(WaveButton(4).interactable);
		Assert.False(WaveButton(5).interactable);
	}

	static void LastShotEndsWave(int wave, string group, int index)
	{
		Assert.False(Shown("Canvas/WaveCompletePanel"));
		HeadShots(group, 1, index);
		Assert.True(Shown("Canvas/WaveCompletePanel"));
		Do("wait 4.1");
		Assert.Equal(wave, PlayerPrefs.GetInt("UnlockedLevelIndex"));
	}

	/// <summary>Lets game time pass until the condition holds, at most the given seconds.</summary>
	static void Until(System.Func<bool> done, float seconds)
	{
		for (float t = 0; t < seconds && !done(); t += 0.1f)
		{
			Do("wait 0.1");
		}
		Assert.True(done());
	}
}
