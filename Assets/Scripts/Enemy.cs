/*
 * Wanders toward random points with x and z from -200 to 199, picking a new point once a per-frame
 * countdown of 100 to 499 runs out.
 */
using UnityEngine;

public class Enemy : MonoBehaviour {

	public float Speed = 3f;

	public Transform Myself;
	
	public AudioClip[] footstepSound;
	
	public Vector3 targetPosition;
	public int timethink;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		if(timethink<=0)
		{
			targetPosition = new Vector3(Random.Range(-200,200),0,Random.Range(-200,200));
			timethink = Random.Range(100,500);
		}
		else{
			
			timethink-=1;
		}
				
		// Matching the object's own height keeps LookAt level and movement horizontal.
		targetPosition.y = transform.position.y;
		transform.LookAt(targetPosition);
		transform.position=Vector3.MoveTowards(transform.position,targetPosition,Time.deltaTime*Speed);

	}
}
