/*
 * Frames the target when a bullet is detected near it. If the camera is idle, TargetDetected
 * places it in front of the target, sets locked and calls Slowmotion(0.1, 1); Shoot clears locked
 * for each shot. TargetHited branches on ActionCam.Detected rather than InAction. When Detected is
 * set, it repositions the camera only if this preset did not lock; otherwise it frames the target
 * from the bullet's position with ActionBullet(1.5).
 */
using UnityEngine;

public class AP_SlowHitPreset : AS_ActionPreset 
{
	/// <summary>
	/// Set only when TargetDetected has placed the camera, which tells TargetHited not to move it
	/// again.
	/// </summary>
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
			ActionCam.transform.position=hiter.PositionFocusOffset+target.transform.position+target.transform.forward*5;
			ActionCam.transform.position=TerrainFloor(ActionCam.transform.position);
			locked=true;
			ActionCam.Slowmotion(0.1f,1);
			ActionCam.ActionBullet(1);
		}
		base.TargetDetected(target, bullet, hiter);
	}
	
	public override void TargetHited(GameObject target, GameObject bullet, AS_BulletHiter hiter)
	{
		if(ActionCam==null)return;
		ActionCam.ObjectTarget=target;


		
		if(ActionCam.Detected)
		{
			ActionCam.Slowmotion(0.1f,0.05f);
			ActionCam.ActionBullet(1);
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
			ActionCam.ActionBullet(1.5f);
			ActionCam.Slowmotion(0.01f,0.05f);
		}
		
		
		base.TargetHited(target,bullet,hiter);
	}



}
