/*
 * Drives a shooting enemy. Update calls attack each frame while the player is alive. attack turns
 * toward the player and drains the static player_health while its forward ray hits the player. It
 * also fires a bullet clone at a jittered aim point once per fireRate interval. player_health and
 * ispaused are static, so each instance's Start resets them for every instance.
 */
using System;
using UnityEngine;

public class Test : MonoBehaviour {


    public GameObject player;
    public GameObject bullet;
    public Transform bulletPosition;
    public float nextFire;
	public AudioClip fire_sound;
    public static float player_health;
    public static bool ispaused;
    public bool isDrawBloodTexture;
    public static bool attacking;

    private int countBullets;
    public float fireRate;
    public float accuracy;

    public Soldier soldier;

    private Vector3 rayOrigin;
	public float maxDistance;

	public string deathAnim;

	// Use this for initialization
	void Start () {
        
        soldier = new Soldier();
        
        // we will use FindGameObjectWithTag in wavemode because player gameObject is instantiated
        if (fireRate == 0) fireRate = 3;
        if (Application.loadedLevel == 3)
        {
            player = GameObject.FindGameObjectWithTag("Player");
            
        }
        
        nextFire = 0.0f;
        
        ispaused = false;
        
        player_health = 1000;

        
        // The ray origin is taken once here, 2 units above the start position, and is not
        // refreshed when the object moves.
        rayOrigin = transform.position;
        rayOrigin.y += 2;

	}

    
    // Update is called once per frame
    void Update(){
        
        // don't shoot player if player isn't alive
        if (PlayerStatus.IsPlayerAlive){
            attacking = true;

            // Level 2 attacks unconditionally; level 3 also requires the soldier's isAlive flag.
            if( Application.loadedLevel == 2)
                attack();
            else if( Application.loadedLevel == 3 && soldier.isAlive )
                attack();
        }
        else {
            attacking = false;
        }

	}

    /*attack requires : 
     *  - transform position of bullet 
     *  - bullet prefab
     *  - random position o player*/
    public void attack()
    {
        
        // to make enemies look at the player
            transform.LookAt(player.transform);

        Debug.DrawRay(new Vector3(transform.position.x, 2, transform.position.z), transform.forward * 500, Color.green);
        RaycastHit hit;
        if (Physics.Raycast(rayOrigin, transform.forward, out hit))
        {
            Debug.DrawRay(new Vector3(transform.position.x, 2, transform.position.z), transform.forward * 500, Color.green);
            if (hit.collider.tag == "Player" || hit.collider.tag == "MainCamera" || hit.collider.name == "Player")
            {
                // This runs every frame the ray hits, so damage depends on frame rate: at 60 fps
                // the starting 1000 health lasts about 33 seconds (2000 hits).
                player_health -= .5f;
            }
            else {

            }
        }
        else
        {

        }
        if (Time.time > nextFire) 
        {
            // x and y vary by up to accuracy either side of the player and z only by 0.1, so
            // accuracy 1 gives a 2 by 2 by 0.2 box.
            Vector3 randomPostion = new Vector3(UnityEngine.Random.Range(player.transform.position.x - accuracy, player.transform.position.x + accuracy),
                                                UnityEngine.Random.Range(player.transform.position.y - accuracy, player.transform.position.y + accuracy),
                                                UnityEngine.Random.Range(player.transform.position.z - 0.1f, player.transform.position.z + 0.1f));
                                                


            GameObject clone = (GameObject) Instantiate(bullet, bulletPosition.position, bulletPosition.rotation);
            clone.transform.LookAt(randomPostion);

            GetComponent<AudioSource>().PlayOneShot(fire_sound);

            // Each clone is removed after 2.5 seconds whether or not it hits anything.
            Destroy(clone,2.5f);

            //set time for next bullet
            nextFire = Time.time + fireRate;
        }
    }
    

    void OnGUI()
    {
    }

   



    // currently called when someone shoot you
    public void DieNow()
    {
        gameObject.GetComponent<Animation>().CrossFade(deathAnim);

        

        
    }

   
}
