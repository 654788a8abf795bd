/*
 * Moves the camera only at impact. FirstDetected aims at the target while the camera is idle, and
 * TargetDetected just forwards to the base. TargetHited places the camera five units along the
 * target's forward axis from the target, plus the hiter's focus offset.
 */
using UnityEngine;

public class AP_FastHit : AS_ActionPreset 
{
	
	public override void FirstDetected(GameObject target, GameObject bullet, AS_BulletHiter hiter)
	{
		if(ActionCam==null)return;
		if(!ActionCam.InAction)
		{
			ActionCam.ObjectTarget=target;
		}
		base.FirstDetected(target, bullet, hiter);
		
		
	}
	
	public override void TargetDetected(GameObject target, GameObject bullet, AS_BulletHiter hiter)
	{
		if(ActionCam==null)return;
		base.TargetDetected(target, bullet, hiter);
	}
	
	public override void TargetHited(GameObject target, GameObject bullet, AS_BulletHiter hiter)
	{
		if(ActionCam==null)return;
		ActionCam.ObjectTarget=target;
		ActionCam.transform.LookAt(target.transform.position);
		ActionCam.transform.position=hiter.PositionFocusOffset+target.transform.position+target.transform.forward*5;
		ActionCam.transform.position=TerrainFloor(ActionCam.transform.position);
		ActionCam.ActionBullet(1);
		
		base.TargetHited(target,bullet,hiter);
	}



}
