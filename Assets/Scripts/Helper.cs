/*
 * Turns source toward a target by at most speed times deltaTime degrees per call, so calling it
 * each frame gives a smooth turn. It zeroes the chosen raw quaternion components, not Euler
 * angles. It returns the target rotation, not the source's new rotation.
 */
using UnityEngine;
public class Helper {

	public static Quaternion SmoothLookAt (Transform source, Transform target, bool x, bool y, bool z, float speed) 
	{
		var rotation = Quaternion.LookRotation (target.position-source.position);
		
		if (!x ) rotation.x = 0;
		if (!y ) rotation.y = 0;
		if (!z ) rotation.z = 0;
		source.rotation = Quaternion.RotateTowards (source.rotation, rotation, Time.deltaTime * speed);
			
		return rotation;
	}


	public static Quaternion SmoothLookAt (Transform source, Vector3 target, bool x, bool y, bool z, float speed) 
	{
		
		var rotation = Quaternion.LookRotation (target - source.position);
		if (!x ) rotation.x = 0;
		if (!y ) rotation.y = 0;
		if (!z ) rotation.z = 0;
		source.rotation = Quaternion.RotateTowards (source.rotation, rotation, Time.deltaTime * speed);
		return rotation;
	}



}
