/*
 * Drives the action camera through one bullet's flight. When the camera is idle, FirstDetected
 * attaches it to the bullet and sets locked, and each Shoot clears locked for the next shot.
 * TargetDetected and TargetHited each pick one of two camera treatments depending on whether the
 * camera is still locked onto a followed bullet. TargetHited then clears ObjectFollowing, so later
 * events for the same shot take the unlocked branch. Every handler returns before its base call
 * when ActionCam is null.
 */
using UnityEngine;

public class AP_BulletFollowPreset : AS_ActionPreset 
{
	/// <summary>
	/// Set only after FirstDetected has attached the camera to the bullet; cleared by each Shoot
	/// and at the start of each FirstDetected.
	/// </summary>
	private bool locked=false;

	public override void FirstDetected(GameObject target, GameObject bullet, AS_BulletHiter hiter)
	{
		if(ActionCam==null)return;

		locked=false;
		if(!ActionCam.InAction)
		{
			ActionCam.ObjectTarget=bullet;
			ActionCam.ObjectFollowing=bullet;

			// The offset is built from the bullet's own right and up axes: right (1,0,0) and up
			// (0,1,0) give (2,2,0).
			ActionCam.PositionOffset=(bullet.transform.right+bullet.transform.up)*2;
			ActionCam.transform.LookAt(bullet.transform.position);
			ActionCam.transform.position=bullet.transform.position+(bullet.transform.forward-bullet.transform.forward)*5;

			ActionCam.ActionBullet(1);
			ActionCam.Slowmotion(0.3f,0.5f);

			ActionCam.FollowingReduceMult=30;
			ActionCam.FollowingMult=20;
			locked=true;
		}

		base.FirstDetected(target, bullet, hiter);
		
	}
	
	public override void Shoot(GameObject bullet)
	{
		if(ActionCam==null)return;
		locked=false;
		base.Shoot(bullet);
	}
	
	public override void TargetDetected(GameObject target, GameObject bullet, AS_BulletHiter hiter)
	{
		if(ActionCam==null)return;

		if(locked && ActionCam.ObjectFollowing!=null)
		{
			ActionCam.ObjectTarget=target;

			ActionCam.FollowingReduceMult=80;
			ActionCam.FollowingMult=100;
			ActionCam.Slowmotion(0.3f,0.2f);
			ActionCam.ActionBullet(2);
		}
		// This test is the exact negation of the one above, so it covers the case where the camera
		// never locked on or has stopped following.
		if(!locked || ActionCam.ObjectFollowing==null)
		{
			ActionCam.ObjectTarget=target;
			ActionCam.transform.LookAt(bullet.transform.position);
			ActionCam.transform.position=hiter.PositionFocusOffset+target.transform.position+target.transform.forward*5;
			ActionCam.transform.position=TerrainFloor(ActionCam.transform.position);
			ActionCam.Slowmotion(0.1f,0.05f);
			ActionCam.ActionBullet(2);
		}

		base.TargetDetected(target, bullet, hiter);
	}
	
	public override void TargetHited(GameObject target, GameObject bullet, AS_BulletHiter hiter)
	{
		if(ActionCam==null)return;
		ActionCam.ObjectTarget=target;

		if(locked && ActionCam.ObjectFollowing!=null)
		{
			ActionCam.ActionBullet(0.2f);
			ActionCam.Slowmotion(0.1f,0.2f);
		}
		if(!locked || ActionCam.ObjectFollowing==null)
		{
			ActionCam.transform.LookAt(target.transform.position);
			ActionCam.transform.position=bullet.transform.position+target.transform.forward*5;
			ActionCam.transform.position=TerrainFloor(ActionCam.transform.position);
			ActionCam.ActionBullet(1.2f);
			ActionCam.Slowmotion(0.01f,0.034f);
		}

		ActionCam.ObjectFollowing=null;
		
		base.TargetHited(target,bullet,hiter);
	}

	
	
}
