using UnityEngine;

public class HealthPack : MonoBehaviour 
{
	public float LifeTime = 10.0f;
		// Update is called once per frame
	void Update () 
	{
		transform.Rotate(0,Time.deltaTime*45,0);
		// Invoke is scheduled again every frame, so the object is destroyed LifeTime seconds after
		// its first frame.
		Invoke("MissedDestroy",LifeTime);
	}

	void MissedDestroy()
	{
		Destroy(gameObject);
	}
}
