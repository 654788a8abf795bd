using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A survival-mode soldier. The weapons read and clear isAlive when they kill it; Die is the kill
/// by a rocket or a barrel, with the rewards the weapons give for a kill.
/// </summary>
public class Soldier : MonoBehaviour
{
	public bool isAlive = true;
	private int hits;

	/// <summary>
	/// mustDie kills at once; otherwise the second hit kills, as with the guns.
	/// </summary>
	public void Die(bool mustDie)
	{
		hits++;
		if (!isAlive || (!mustDie && hits < 2))
		{
			return;
		}
		isAlive = false;
		GameStatus.Killed++;
		Debug.Log("Soldier killed : " + GameStatus.Killed);
		// 20 kills bring the drone, 31 the tank.
		if (GameStatus.Killed == Constant.WEAPON_DISPLAY_KILL || GameStatus.Killed == Constant.DRONE_DISPLAY_KILL)
		{
			EnemyGenerator.onceCalled = true;
		}
		foreach (Collider col in GetComponents<Collider>())
		{
			col.enabled = false;
		}
		if (GetComponent<Test>() != null)
		{
			GetComponent<Test>().enabled = false;
		}
		GetComponent<Animation>().Play("Daying_on_belt");
		Destroy(gameObject, 3f);

		PlayerPrefs.SetInt("EnemyKilledInf", PlayerPrefs.GetInt("EnemyKilledInf") + 1);
		PlayerPrefs.SetInt(DataList.CURRENT_POINTS, PlayerPrefs.GetInt(DataList.CURRENT_POINTS) + 10);
		PlayerPrefs.Save();
		GameStatus.GetChild("HudPanel", "ScoreTextHolder").transform.FindChild("ScoreText").GetComponent<Text>().text = PlayerPrefs.GetInt(DataList.CURRENT_POINTS).ToString();

		if (GameStatus.Killed % Constant.PER_KILL == 0)
		{
			Variable.AddMachineGunAmmo(20);
			Variable.AddBazookAmmo(3);
			GameStatus.GetChild("HudPanel", "BulletTextHolder").transform.FindChild("Text").GetComponent<Text>().text = Variable.GetCurrentAmmo();
		}
		if (GameStatus.Killed % Constant.PER_KILL_HEALTH == 0 && GameStatus.GetChild("HudPanel", "HealthBar").GetComponent<Image>().fillAmount < 0.9f)
		{
			Instantiate(Resources.Load<GameObject>("Prefab/HealthPack"), GameObject.Find("HealthPositions").transform.FindChild("Position" + Random.Range(1, 7)).position, Quaternion.identity);
		}
	}
}
