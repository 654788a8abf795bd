// A replacement for the outside shooter kit: the part of a target that a kit bullet hits.
// Put it (or a subclass such as Hit_Body) on the target or on a parent of its colliders.
using UnityEngine;

public class AS_BulletHiter : MonoBehaviour
{
	// The target as a whole (holds its Status); this object when left empty.
	public GameObject RootObject;
	// The hit effect put at the hit point.
	public GameObject ParticleHit;
	// Where an action camera frames the target, relative to it.
	public Vector3 PositionFocusOffset;
	// The sound of a hit.
	public AudioClip HitSound;

	public void Awake()
	{
		if (RootObject == null)
			RootObject = gameObject;
	}

	public void AddAudio(Vector3 point)
	{
		if (HitSound != null)
			AudioSource.PlayClipAtPoint(HitSound, point);
	}

	public virtual void OnHit(RaycastHit hit, AS_Bullet bullet)
	{
		if (ParticleHit != null)
			Destroy(Instantiate(ParticleHit, hit.point, Quaternion.identity), 2);
	}
}
