// A replacement for the outside shooter kit: a gun that fires kit bullets (AS_Bullet) from the
// main camera along its view. AmmoIn rounds are in the magazine, Clip rounds in reserve.
using UnityEngine;

public class Gun : MonoBehaviour
{
	public GameObject Bullets;
	public int AmmoIn = 5;
	public int Clip = 30;

	int magazine;

	void Awake()
	{
		magazine = AmmoIn;
	}

	public void Shoot()
	{
		if (AmmoIn <= 0)
		{
			int load = Mathf.Min(magazine, Clip);
			AmmoIn += load;
			Clip -= load;
		}
		if (AmmoIn <= 0 || Bullets == null)
			return;
		AmmoIn--;
		Transform view = Camera.main.transform;
		Instantiate(Bullets, view.position, view.rotation);
	}
}
