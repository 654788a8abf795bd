using UnityEngine;

public class BulletForce : MonoBehaviour{

	private Rigidbody rb;
	
		void Awake(){
		
		rb = gameObject.GetComponent<Rigidbody>();
		
		}
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
		// Pushes along world X every frame; 1000 is scaled by frame time.
		rb.AddForce(1000 * Time.deltaTime,0,0);
	}
}
