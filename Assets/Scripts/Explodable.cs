using UnityEngine;

public class Explodable : MonoBehaviour
{
	GameObject Explosion;							//prefab of explosion
	GameObject Flames;								//prefab of flame
	// Use this for initialization
	void Start ()
	{
		Explosion 	= Resources.Load <GameObject>("Prefab/Explosion");
		Flames		= Resources.Load <GameObject>("Prefab/large flames");
	}

	void OnCollisionEnter (Collision surface )
	{
		// Only bullets and bazooka rockets set it off; the collider is disabled so a second hit
		// cannot trigger another explosion during the 4 seconds before removal.
		if (surface.collider.tag == "Bullet" || surface.transform.tag == "BazookaRocket")
		{
			GameObject exp  = Instantiate (Explosion,surface.transform.position,Quaternion.identity )  as GameObject;	//instantiate explosion prefab
			GameObject flame= Instantiate (Flames,   surface.transform.position,Quaternion.identity )  as GameObject;	//instantiate flame
			
			transform.GetComponent <CapsuleCollider>().enabled = false;								//disables collider of the body
			
			Destroy (exp,2f);																		//destroys the explosion after two sec
			Destroy (flame,5f);																		//destroys the flame after five sec
			
			GetComponent <CapsuleCollider>().enabled = false;				//disables collider
			Destroy (gameObject,4f);
			// Kill soldiers close by
			if(GameStatus.InfinityEnemies.Count > 0)
			{
				for(int i=0;i<GameStatus.InfinityEnemies.Count;i++)
				{
					GameObject enemy = GameStatus.InfinityEnemies[i];
					if(enemy != null)
					{
						float _distance = Vector3.Distance(enemy.transform.position, transform.position);
						if(_distance < 5.0f)
						{
							if(enemy.tag == "Soldier")
							{
								enemy.GetComponent <Soldier> ().Die(true);				//call the function who triggers death
							}
						}
					}
				}
			}
		}
	}
}
