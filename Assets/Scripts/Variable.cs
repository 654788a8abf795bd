using UnityEngine;

/// <summary>
/// The ammo of the player's weapons, kept in the weapons themselves (Sniper.bullets, MGun.bullets,
/// RLauncher.bullets on the objects GunHanddle holds), and the wave-mode soldiers' fire rate.
/// </summary>
public class Variable
{
	/// <summary>
	/// Seconds a wave-mode soldier waits before firing on the player.
	/// </summary>
	public static float WaveModeFireRate = 2f;

	static GunHanddle Guns()
	{
		return GameObject.FindWithTag("Player").GetComponent<GunHanddle>();
	}

	/// <summary>
	/// Full weapons: six sniper rounds, 100 machine-gun rounds and 15 rockets.
	/// </summary>
	public static void ResetAmmo()
	{
		Sniper.bullets = 6;
		Guns().machineGun.GetComponent<MGun>().bullets = 100;
		Guns().rocketLauncher.GetComponent<RLauncher>().bullets = 15;
	}

	/// <summary>
	/// Capped at 100 as the machine gun's own refills are: 90 plus 20 gives 100.
	/// </summary>
	public static void AddMachineGunAmmo(int amount)
	{
		MGun gun = Guns().machineGun.GetComponent<MGun>();
		gun.bullets = Mathf.Min(gun.bullets + amount, 100);
	}

	/// <summary>
	/// Capped at 15 as the launcher's own refills are.
	/// </summary>
	public static void AddBazookAmmo(int amount)
	{
		RLauncher launcher = Guns().rocketLauncher.GetComponent<RLauncher>();
		launcher.bullets = Mathf.Min(launcher.bullets + amount, 15);
	}

	/// <summary>
	/// The rounds left in the weapon GameStatus.CurrentGun names, as the HUD shows them.
	/// </summary>
	public static string GetCurrentAmmo()
	{
		if (GameStatus.CurrentGun == Constant.MACHINE_GUN)
		{
			return Guns().machineGun.GetComponent<MGun>().bullets.ToString();
		}
		if (GameStatus.CurrentGun == Constant.ROCKET_LAUNCHER)
		{
			return Guns().rocketLauncher.GetComponent<RLauncher>().bullets.ToString();
		}
		return Sniper.bullets.ToString();
	}
}
