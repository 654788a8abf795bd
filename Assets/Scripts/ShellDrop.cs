/*
 * Plays a random impact clip when the object collides and spawns a particle effect that lasts
 * three seconds. Clip pitch follows the game's time scale. All sound steps are skipped unless the
 * object has an AudioSource and at least one clip is set.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class ShellDrop : MonoBehaviour {
	private AudioSource audiosource;
	public AudioClip[] Sounds;
	
	public GameObject ParticleHit;
	
	void Start () {
		if(GetComponent<AudioSource>() != null && Sounds != null && Sounds.Length > 0){
			audiosource = GetComponent<AudioSource>();
		}
	}
	
	void Update () {
		if(audiosource != null && Sounds != null && Sounds.Length > 0){
			audiosource.pitch = Time.timeScale;
			// Pitch is floored at 0.5, so a time scale of 0.2 still plays at 0.5.
			if(audiosource.pitch < 0.5f){
			audiosource.pitch = 0.5f;
		}
			}
	}
	
	void OnCollisionEnter(Collision collision) {
		if(audiosource != null && Sounds != null && Sounds.Length > 0){
			audiosource.PlayOneShot(Sounds[Random.Range(0, Sounds.Length)]);
		}

		if(ParticleHit){
			
		GameObject clone = (GameObject)Instantiate(ParticleHit, transform.position, transform.rotation);
		
		// The spawned effect is removed after 3 seconds.
		Destroy(clone, 3);
		}
		

	}
}
