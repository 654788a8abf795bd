/*
 * Cuts to the target when a bullet is detected near it and slows time at impact. TargetDetected
 * places the camera by the target and sets locked, but only if the camera is idle; Shoot clears
 * locked for each shot. When the camera is in action, TargetHited repeats the placement only if
 * this preset did not lock. Otherwise, with the camera idle, it frames the target from the
 * bullet's position.
 */
using UnityEngine;

public class AP_HitSlowPreset : AS_ActionPreset {

	private bool locked=false;

	public override void FirstDetected(GameObject target, GameObject bullet, AS_BulletHiter hiter)
	{
		if(ActionCam==null)return;
		if(!ActionCam.InAction)
		{
			ActionCam.ObjectTarget=target;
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
		if(!ActionCam.InAction)
		{
			ActionCam.ObjectTarget=target;
			ActionCam.transform.LookAt(bullet.transform.position);
			// Example: a target at (10,0,0) facing +z with focus offset (0,1,0) puts the camera at
			// (10,1,5).
			ActionCam.transform.position=hiter.PositionFocusOffset+target.transform.position+target.transform.forward*5;
			
			ActionCam.transform.position=TerrainFloor(ActionCam.transform.position);
			ActionCam.Slowmotion(0.1f,0.05f);
			ActionCam.ActionBullet(1);
			locked=true;
		}
		base.TargetDetected(target, bullet, hiter);
	}
	
	public override void TargetHited(GameObject target, GameObject bullet, AS_BulletHiter hiter)
	{
		if(ActionCam==null)return;
		ActionCam.ObjectTarget=target;
		
		if(ActionCam.InAction)
		{
			ActionCam.ActionBullet(1.2f);
			ActionCam.Slowmotion(0.01f,0.034f);
			if(!locked)
			{
				ActionCam.transform.LookAt(bullet.transform.position);
				ActionCam.transform.position=hiter.PositionFocusOffset+target.transform.position+target.transform.forward*5;
				ActionCam.transform.position=TerrainFloor(ActionCam.transform.position);
			}
		}
		
		else
		{
			ActionCam.transform.LookAt(target.transform.position);
			ActionCam.transform.position=bullet.transform.position+target.transform.forward*5;
			ActionCam.transform.position=TerrainFloor(ActionCam.transform.position);
			ActionCam.ActionBullet(1.2f);
			ActionCam.Slowmotion(0.01f,0.034f);
		}
		
		
		base.TargetHited(target,bullet,hiter);
	}
}
