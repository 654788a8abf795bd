// A replacement for the outside shooter kit: the fired bullet. It flies along its forward,
// raycasting the stretch it covers each frame, hits the first collider on its way and tells the
// scene's action camera preset (on the active object named "ActionCamera") what happens.
using UnityEngine;

public class AS_Bullet : MonoBehaviour
{
	public float Speed = 300;
	public float LifeTime = 3;
	// A target this close ahead is "detected" (the action camera closes in on it).
	public float DetectDistance = 30;

	AS_ActionPreset preset;
	bool firstDetected, detected;

	void Start()
	{
		GameObject cam = GameObject.Find("ActionCamera");
		if (cam != null)
			preset = cam.GetComponent<AS_ActionPreset>();
		if (preset != null)
			preset.Shoot(gameObject);
		Destroy(gameObject, LifeTime);
	}

	void Update()
	{
		Vector3 forward = transform.forward;
		float step = Speed * Time.deltaTime;
		RaycastHit hit;
		if (!Physics.Raycast(transform.position, forward, out hit, Speed * LifeTime))
		{
			transform.position += forward * step;
			return;
		}

		AS_BulletHiter hiter = hit.collider.GetComponentInParent<AS_BulletHiter>();
		if (preset != null && hiter != null)
		{
			if (!firstDetected)
				preset.FirstDetected(hiter.RootObject, gameObject, hiter);
			firstDetected = true;
			if (!detected && hit.distance <= DetectDistance)
			{
				detected = true;
				preset.TargetDetected(hiter.RootObject, gameObject, hiter);
			}
		}

		if (hit.distance > step)
		{
			transform.position += forward * step;
			return;
		}

		transform.position = hit.point;
		if (hiter != null)
		{
			if (preset != null)
				preset.TargetHited(hiter.RootObject, gameObject, hiter);
			hiter.OnHit(hit, this);
		}
		Destroy(gameObject);
	}
}
