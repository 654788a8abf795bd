/*
 * Runs the player's sniper rifle. Fire enforces the fire rate and a four-round magazine, and
 * SniperShoot plays the shot and raycasts from the main camera, sending DieNow to objects tagged
 * Other. Static flags share zoom and head shot state with other scripts; when headShot is set,
 * Update sends a bullet to the last hit point, slows time as it nears and then sends DieNow to the
 * hit object. An empty magazine starts a full reload that restores zoom when it ends.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;



public class SniperScript : MonoBehaviour
{
    Animation anim;
    public float fireRate =1f;
    /// <summary>
    /// Static, so the count is shared by every instance; Start does not reset it.
    /// </summary>
    public static int sniperBullets=4;
   
    
    /// <summary>
    /// Set by each SniperShoot raycast and read later by HeadShot and Update, so the bullet flies
    /// toward the most recent hit.
    /// </summary>
    RaycastHit hit;
    Camera playerCam;
    public static bool Zooming;
    public static bool wasZooming;
    public static bool isZooming;
    GameObject bullet;
    GameObject bulletCam;
    public float nextFire;
    public GameObject FirePos;
    public AudioClip sShoot;
    public GameObject bulletPrefab;
   
    public static bool headShot;
    /// <summary>
    /// WasHeadShot is used to allow bullet follow the target until killed
    /// </summary>
    public static bool wasHeadShot;
    public static GameObject nearestEnemy;
    /// <summary>
    /// True while a head shot bullet is in flight; it hides the HUD and blocks Fire until the
    /// bullet arrives.
    /// </summary>
    bool checkDistance;
    bool hitParticle;
    public GameObject Scope;
    public Image Crosshair;
    public static bool CameraJerk;
    public GameObject muzzleFlash;

    public  AudioClip reload1, reload2,reload3;
    public AudioClip zoom;

    public GameObject HUDPanel;
    public Slider ZoomSlider;
    public Text ZoomValueText;
    public GameObject starPanel;
    public GameObject toKillPanel;
    public GameObject PauseButton;
    public GameObject movementLeft;
    public GameObject movementRight;
    public FPSController fpsControl;
    public ZoomInOut zoomClass;
    bool bs;
    public static bool hasShot;
    
	// Use this for initialization
	void Start ()
    {
        
        wasHeadShot= headShot=false;
        playerCam = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>();
        anim = gameObject.GetComponent<Animation>();
        anim.CrossFade("Idle");
        Zooming = false;
       
        
	}
    EnemyAI enemyAI;
    
	// Update is called once per frame
	void Update ()
    {
        // The four rounds are added at once while the animation plays; the AudioSource check keeps
        // the reload from starting while a sound is still playing.
        if (sniperBullets <= 0 && !gameObject.GetComponent<AudioSource>().isPlaying)
        {
            // Zoom is dropped for the reload, and ReloadDelay turns it back on when the FullReload
            // clip ends.
            if (SniperScript.isZooming)
            {
                SniperScript.wasZooming = true;
                SniperScript.Zooming = false;
            }
            anim.CrossFade("FullReload");
            StartCoroutine("ReloadDelay");                 
            sniperBullets += 4;           
        }

        if (Input.GetKeyUp(KeyCode.F))
        {
            Fire();
        }

        // ZoomInOut also writes isZooming every frame, so the two scripts overwrite each other's
        // value.
        if (SniperScript.Zooming==true)
        {
            isZooming = true;
        }
        if(!Zooming)
        {
            isZooming = false;
        }
        if(headShot)
        {            
            HeadShot();
        }
        if(checkDistance)
        {
            HUDPanel.SetActive(false);
            // Example: within 10 units time runs at 30% speed; within 5 the bullet is removed,
            // time returns to normal and the hit object gets DieNow.
            if(Vector3.Distance(bullet.transform.position,hit.point)<=10f)
            {
                Time.timeScale = 0.3f;
            }
            if (Vector3.Distance(bullet.transform.position,hit.point) <= 5f)
            {
                Time.timeScale = 1f;
                bulletCam = bullet.transform.FindChild("Camera").gameObject;                
                bulletCam.transform.parent = null;                
                hit.transform.SendMessage("DieNow");                
                bullet.SetActive(false);
                Destroy(bullet, 1f);
                Destroy(bulletCam);
                checkDistance = false;
            }
           
        }  
         else
        {
            HUDPanel.SetActive(true);
        }
    }
    public void Fire()
    {
        // Example: with fireRate 1 and a shot at time 10, the next shot is allowed only after time
        // 11. A shot is also spent while a reload animation blocks SniperShoot. None is fired while
        // a head shot bullet is in flight, as it would overwrite that bullet's hit.
        if (Time.time > nextFire && SniperScript.sniperBullets>0 && !checkDistance)
        {
            nextFire = Time.time + fireRate;
            SniperScript.sniperBullets--;

            SniperShoot();
        }
    }
    public void SniperShoot()
    {
        if (!anim.IsPlaying("FullReload") && !anim.IsPlaying("Reload"))
        {
            // The flash is shown only when it is not already active and ZoomInOut reports no scope
            // zoom; Stop before Play restarts the particles for each shot.
            if (!muzzleFlash.activeSelf && !ZoomInOut.zoomForMuzzle)
            {

                muzzleFlash.SetActive(true);
                muzzleFlash.GetComponent<ParticleSystem>().Stop();
                muzzleFlash.GetComponent<ParticleSystem>().Play();
            }
            hasShot = true;
            gameObject.GetComponent<AudioSource>().clip = sShoot;
            gameObject.GetComponent<AudioSource>().PlayOneShot(sShoot);
            anim.Play("Shoot");
            if (anim.IsPlaying("Shoot"))
            {
                SniperScript.CameraJerk = true;
            }
            // The ray runs from the main camera along its forward axis with no distance limit; hit
            // Other objects also lose their collider so later rays pass them.
            if (Physics.Raycast(Camera.main.transform.position, Camera.main.transform.forward, out hit, Mathf.Infinity))
            {
                if (hit.transform.tag == "Other")
                {
                    hit.collider.gameObject.SendMessage("DieNow");
                    hit.collider.gameObject.GetComponent<Collider>().enabled = false;
                }
            }
        }
    }
    public void Zoomin()
    {
        gameObject.GetComponent<AudioSource>().clip = zoom;
        gameObject.GetComponent<AudioSource>().PlayOneShot(zoom);
        SniperScript.Zooming = !SniperScript.Zooming;
        
    }
    public IEnumerator BloodPuddle()
    {
        
        yield return new WaitForSeconds(2);
        
    }
    public void HeadShot()
    {
        // The flag is cleared first so Update spawns only one bullet per head shot.
        headShot = false;                   
            checkDistance = true;            
            bullet = Instantiate(bulletPrefab, FirePos.transform.position, FirePos.transform.rotation) as GameObject;
            bullet.transform.LookAt(hit.point);
    }
    public IEnumerator ReloadDelay()
    {
        // Waits the full length of the FullReload clip before restoring zoom.
        yield return new WaitForSeconds(anim.GetClip("FullReload").length);
        if(wasZooming)
        {
            SniperScript.Zooming = true;
            SniperScript.wasZooming = false;
        }
    }

    public IEnumerator HeadShotDelay()
    {

        yield return new WaitForSeconds(3);

    }
}
