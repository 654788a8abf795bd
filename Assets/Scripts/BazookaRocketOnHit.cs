/*
 * Spawns an explosion prefab, loaded once in Start, at the position of whatever collider this
 * object hits.
 */
using UnityEngine;

public class BazookaRocketOnHit : MonoBehaviour {

    private GameObject explosion;

	// Use this for initialization
	void Start ()
    {
        explosion = Resources.Load<GameObject>("Prefab/Explosion");
	}
	
	void OnCollisionEnter(Collision surface)
	{
              Instantiate(explosion, surface.collider.transform.position, Quaternion.identity);
	}
}
