// A replacement for the outside shooter kit: the base of the action camera presets (AP_*). A
// bullet calls these as it flies; a preset moves ActionCam and starts its action and slow motion.
using UnityEngine;

public class AS_ActionPreset : MonoBehaviour
{
	public AS_ActionCamera ActionCam;

	public virtual void Shoot(GameObject bullet)
	{
		ActionCam.Detected = false;
	}

	public virtual void FirstDetected(GameObject target, GameObject bullet, AS_BulletHiter hiter)
	{
	}

	public virtual void TargetDetected(GameObject target, GameObject bullet, AS_BulletHiter hiter)
	{
		ActionCam.Detected = true;
	}

	public virtual void TargetHited(GameObject target, GameObject bullet, AS_BulletHiter hiter)
	{
	}

	// Lifts a camera position that lies under the ground (the first collider below it) onto it.
	public Vector3 TerrainFloor(Vector3 position)
	{
		RaycastHit hit;
		if (Physics.Raycast(position + Vector3.up * 100, Vector3.down, out hit, 200) && hit.point.y + 0.5f > position.y)
			position.y = hit.point.y + 0.5f;
		return position;
	}
}
