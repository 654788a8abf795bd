using UnityEngine;

/// <summary>
/// The player's weapons, one shown at a time in the order sniper, machine gun, rocket launcher,
/// with GameStatus.CurrentGun naming the one shown. Zoom toggles the scope: the FPSCamera's field
/// of view below 59 with Canvas/Scope shown is the zoomed state the callers test.
/// </summary>
public class GunHanddle : MonoBehaviour
{
	// Each weapon object carries its game script (Sniper, MGun, RLauncher) and a kit Gun.
	public GameObject sniper;
	public GameObject machineGun;
	public GameObject rocketLauncher;
	public float zoomFieldOfView = 20f;

	private string[] codes = { Constant.SNIPER, Constant.MACHINE_GUN, Constant.ROCKET_LAUNCHER };
	private bool active = true;

	GameObject[] Guns()
	{
		return new GameObject[] { sniper, machineGun, rocketLauncher };
	}

	Camera FPSCamera()
	{
		return transform.FindChild("FPSCamera").GetComponent<Camera>();
	}

	bool Zoomed()
	{
		return FPSCamera().fieldOfView < 59f && GameStatus.GetChild("Canvas", "Scope").activeSelf;
	}

	/// <summary>
	/// The weapon after the one shown, the rocket launcher wrapping round to the sniper.
	/// </summary>
	public void SwitchGun()
	{
		GameObject[] guns = Guns();
		int current = 0;
		for (int i = 0; i < guns.Length; i++)
		{
			if (guns[i].activeSelf)
			{
				current = i;
			}
		}
		SwitchGun((current + 1) % guns.Length);
	}

	public void SwitchGun(int index)
	{
		if (Zoomed())
		{
			Zoom();
		}
		GameObject[] guns = Guns();
		for (int i = 0; i < guns.Length; i++)
		{
			guns[i].SetActive(i == index);
		}
		GameStatus.CurrentGun = codes[index];
		Debug.Log("Current gun : " + GameStatus.CurrentGun);
	}

	/// <summary>
	/// Fires the kit Gun of the weapon shown, while the player may fire.
	/// </summary>
	public void Shoot()
	{
		if (!active)
		{
			return;
		}
		foreach (GameObject gun in Guns())
		{
			if (gun.activeSelf)
			{
				gun.GetComponent<Gun>().Shoot();
				return;
			}
		}
	}

	/// <summary>
	/// The machine gun has no scope: with it shown, Zoom only leaves the scope.
	/// </summary>
	public void Zoom()
	{
		bool zoomIn = !Zoomed() && GameStatus.CurrentGun != Constant.MACHINE_GUN;
		FPSCamera().fieldOfView = zoomIn ? zoomFieldOfView : 60f;
		GameStatus.GetChild("Canvas", "Scope").SetActive(zoomIn);
	}

	/// <summary>
	/// Turns aiming (the FPSController) and firing (the weapon scripts and Shoot) on or off;
	/// turning them off also leaves the scope.
	/// </summary>
	public void PlayerActive(bool active)
	{
		this.active = active;
		if (!active && FPSCamera().fieldOfView < 59f)
		{
			FPSCamera().fieldOfView = 60f;
			GameStatus.GetChild("Canvas", "Scope").SetActive(false);
		}
		GetComponent<FPSController>().enabled = active;
		sniper.GetComponent<Sniper>().enabled = active;
		machineGun.GetComponent<MGun>().enabled = active;
		rocketLauncher.GetComponent<RLauncher>().enabled = active;
	}
}
