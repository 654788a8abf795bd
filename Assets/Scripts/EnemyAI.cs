/*
 * Makes an enemy shoot a "Bullet" prefab from its spawn point every 2.5 seconds while bulletfire
 * is 0 or 1, counting shots in bulletcount. Once bulletfire reaches 2 or more it stops shooting
 * and schedules its own removal after 5 seconds. Start also fetches the player and the scene
 * objects named target1 to target12.
 */
using UnityEngine;

public class EnemyAI : MonoBehaviour
{
public int bulletfire;


public GameObject player;
public GameObject spawn;
public GameObject Bullet;

public int bulletcount;
float firerate;
float counter;
public float distance;

public GameObject[] targets;
public int dest;
public int togle;

public AudioClip Enemyfire;


void Start ()
{
bulletfire = 0;
bulletcount = 0;
player = GameObject.FindGameObjectWithTag("Player");
Bullet = (GameObject) Resources.Load("Bullet",typeof(GameObject));
targets = new GameObject[12];
for (int i = 0; i < 12; i++)
{
targets[i] = GameObject.Find("target" + (i + 1));
}
}

void Update ()
{
if (bulletfire == 0)
{
firerate = 2.5f;
counter += Time.deltaTime;
// The timer resets to 0 after each shot and any leftover time is dropped, so shots come just over
// 2.5 seconds apart.
if (firerate < counter)
{
Instantiate(Bullet, spawn.transform.position, spawn.transform.rotation);
GetComponent<AudioSource>().PlayOneShot(Enemyfire);
bulletcount++;
counter = 0;
}
}


else if (bulletfire < 2)
{
firerate = 2.5f;
counter += Time.deltaTime;

if (firerate < counter)
{
Instantiate(Bullet, spawn.transform.position, spawn.transform.rotation);
GetComponent<AudioSource>().PlayOneShot(Enemyfire);
bulletcount++;
counter = 0;
}
}
 
else if (bulletfire >= 1)
{
// Reached only when bulletfire is 2 or more; togle makes sure Destroy is scheduled once rather
// than every frame.
if (togle ==0)
{
Destroy(gameObject, 5);
}
togle = 1;
}


	
}

}
