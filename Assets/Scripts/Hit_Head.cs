/*
 * Applies 10000 damage to any Status on the root, with force along the bullet scaled by 0 to 19,
 * then plays audio and runs the base hit.
 */
using UnityEngine;

public class Hit_Head : AS_BulletHiter
{
	public override void OnHit (RaycastHit hit, AS_Bullet bullet)
	{
		
		
		if(RootObject.GetComponent<Status>())
			RootObject.GetComponent<Status>().ApplyDamage(10000, bullet.transform.forward*Random.Range(0,20), 2);
		
		AddAudio(hit.point);
		base.OnHit(hit,bullet);
	}
}
