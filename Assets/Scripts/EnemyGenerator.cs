using UnityEngine;

/// <summary>
/// Keeps survival soldiers coming: one of the soldier prefabs at a random spawn point every
/// spawnDelay seconds while fewer than maxSoldiers are alive, each listed in
/// GameStatus.InfinityEnemies. A kill count that sets onceCalled (20: the drone, 31: the tank)
/// brings in the next of nextGroups once.
/// </summary>
public class EnemyGenerator : MonoBehaviour
{
	public static bool onceCalled = false;

	public GameObject[] soldiers;
	public Transform[] spawnPoints;
	public GameObject[] nextGroups;
	public float spawnDelay = 5f;
	public int maxSoldiers = 5;

	private int group;
	private float nextSpawn;

	void Start()
	{
		// A new survival run.
		onceCalled = false;
		GameStatus.Killed = 0;
		GameStatus.InfinityEnemies.Clear();
	}

	void Update()
	{
		if (onceCalled)
		{
			if (group < nextGroups.Length)
			{
				Debug.Log("Next enemies : " + nextGroups[group].name);
				nextGroups[group].SetActive(true);
				group++;
			}
			onceCalled = false;
		}

		if (Time.time > nextSpawn && Living() < maxSoldiers)
		{
			nextSpawn = Time.time + spawnDelay;
			Transform point = spawnPoints[Random.Range(0, spawnPoints.Length)];
			GameObject soldier = Instantiate(soldiers[Random.Range(0, soldiers.Length)], point.position, point.rotation) as GameObject;
			GameStatus.InfinityEnemies.Add(soldier);
		}
	}

	/// <summary>
	/// Drops the removed soldiers from the list and counts the living ones.
	/// </summary>
	int Living()
	{
		GameStatus.InfinityEnemies.RemoveAll(enemy => enemy == null);
		int count = 0;
		foreach (GameObject enemy in GameStatus.InfinityEnemies)
		{
			if (enemy.GetComponent<Soldier>().isAlive)
			{
				count++;
			}
		}
		return count;
	}
}
