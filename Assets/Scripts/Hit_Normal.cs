using UnityEngine;
using UnityEngine.UI;

public class Hit_Normal : AS_BulletHiter
{
	public DummyTarget waterTarget;
	public GameObject Explosion;

	public void Start(){
		waterTarget=GetComponent<DummyTarget> ();
		Explosion=Resources.Load<GameObject> ("Prefab/Explosion");
	}

	/// <summary>
	/// Sound and base hit handling run for every bullet. Only rockets go on to spawn an explosion
	/// at the hit point, a drum's from its own branch below.
	/// </summary>
	public override void OnHit (RaycastHit hit, AS_Bullet bullet)
	{
		AddAudio(hit.point);
		base.OnHit (hit, bullet);

		if (bullet.tag == "BazookaRocket" && transform.tag != "Drum") {
			
				Instantiate (Explosion, hit.point, Quaternion.identity);
			if (hit.transform.tag == "Soldier") {
					Debug.Log ("Inside hit normals soldeir hit");
							GetComponent<Soldier> ().Die (bullet.tag== "BazookaRocket");

			}
		}

		// A rocket hitting a drum disables its capsule collider, starts a fire that lasts 5 s and
		// removes the drum after 4 s.
		if (transform.tag == "Drum" && bullet.tag == "BazookaRocket") {
				
				Instantiate (Explosion, hit.point, Quaternion.identity);
				transform.GetComponent<CapsuleCollider> ().enabled = false;

			
				GameObject fire=(GameObject) Instantiate(Resources.Load<GameObject>("Prefab/large flames"),hit.point,Quaternion.identity);
				Destroy(fire,5f);

				Destroy (hit.transform.gameObject,4f);
		}
		
	}
	
	
}
