/*
 * Runs the sniper rifle: releasing X goes from Update to SniperFire to FireScript, which casts a
 * ray from the main camera and, by the hit collider's tag and the active scene's build index,
 * damages enemies, soldiers, tanks, drones or rockets, or picks up health packs. Per-target hit
 * counts kept in dictionaries through GameStatus.AddHit decide when a target dies, and each
 * wave-mode kill starts ScoreWait, which adds score and, at fixed score and wave pairs, shows the
 * wave-complete panel and schedules ShowAd. ShowAd either shows an interstitial, whose completion
 * event (subscribed in Awake) runs AdCompletedPassed, or unlocks the next wave itself; both pick
 * the wave from the held score cs. The field hit holds the last raycast result, and Death,
 * EnemyFire, Die, HeadShot and Deactivate all read it, so they only make sense after FireScript
 * has hit something. The static bullets count is shared with Variable, and Update starts Reloading
 * when it reaches zero.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// One component per rifle; adManager, remainingBullets, mCamera, waveCompletePanel, impact and
/// fireClip must be set in the Inspector, since Awake, Update and FireScript use them without null
/// checks.
/// </summary>
public class Sniper : MonoBehaviour {

    /// <summary>
    /// Static, so every Sniper and the Variable helpers read and write one shared magazine; six is
    /// a full load, as in Reloading.
    /// </summary>
    public static int bullets = 6;
    /// <summary>
    /// The Time.time after which SniperFire allows the next shot; only a shot that fires moves it
    /// forward.
    /// </summary>
    public float nextFire;
    public float fireRate;
    public GameObject impact;
    public AudioClip fireClip;
    public bool headShot;
    /// <summary>
    /// Last raycast result from FireScript, read by the helper methods instead of being passed to
    /// them.
    /// </summary>
    private RaycastHit hit;
    private Ray ray;
    private int hitCountR;
    /// <summary>
    /// Body hits per enemy in build index 2; two kill, and the entry is removed on a body or head
    /// kill.
    /// </summary>
    private Dictionary<GameObject, int> hitCountG = new Dictionary<GameObject, int>();
    private int hitCountS;
    /// <summary>
    /// Hits toward the two-shot kill in Die, counted for each soldier on its own.
    /// </summary>
    private Dictionary<GameObject, int> hitCount = new Dictionary<GameObject, int>();
    /// <summary>
    /// Hits toward destroying a tank or drone outside the bazooka scene, counted for each vehicle
    /// on its own. Five hits are needed.
    /// </summary>
    private Dictionary<GameObject, int> hitCounter = new Dictionary<GameObject, int>();
    /// <summary>
    /// Hits per tank or drone in build index 3; five destroy it, and the entry is removed then.
    /// </summary>
    private Dictionary<GameObject, int> hitCountTank = new Dictionary<GameObject, int>();
    private int killCounter;
    public GameObject HUDPanel;
    private bool enemyShot;
    private bool checkDistance;
    public GameObject bulletPrefab;
    public GameObject FirePos;
    private GameObject Player;
    private GameObject bullet;
    private GameObject tempSource;
    private GameObject bulletCam;
    private AudioSource audioSource;
    /// <summary>
    /// The Soldier made in Awake; Die sets its isAlive to false, apart from the hit soldier's own
    /// Soldier component, which Die also reads and clears.
    /// </summary>
    private Soldier soldier;
    public UnityEngine.UI.Text remainingBullets;

    public SimpleGoogleAdmobScript adManager;
    public bool isReloading;
    /// <summary>
    /// Set when the magazine runs dry while scoped; Reloading calls Zoom again after the reload and
    /// clears it, and ScoreWait calls Zoom when a wave ends.
    /// </summary>
    public bool wasZooming;
    public Camera mCamera;
    /// <summary>
    /// Score and wave points copied from PlayerPrefs every frame; the score is held while ShowAd
    /// is waiting. AdCompletedPassed and ShowAd compare these copies, not fresh reads.
    /// </summary>
    int cs;
    /// <summary>
    /// Read fresh from PlayerPrefs every frame.
    /// </summary>
    int wavePoints;
    int wave = 1;
    public GameObject waveCompletePanel;
    /// <summary>
    /// The Animation on this rifle; it plays Fire and Reload, and Reloading waits for the Reload
    /// clip's length.
    /// </summary>
    Animation anim;

    /// <summary>
    /// Subscribing here means AdCompletedPassed runs whenever adManager raises adCompleted, so
    /// adManager must be assigned before this object wakes.
    /// </summary>
    void Awake()
    {
       
        adManager.adCompleted += AdCompletedPassed;
        adManager.HideBanner();
         
        headShot = false;
        soldier = new Soldier();
        anim = gameObject.GetComponent<Animation>();

        audioSource = gameObject.GetComponent<AudioSource>();
    }

    void Start () {
        // Player is looked up once by tag; Update, ScoreWait and Reloading call its GunHanddle.
        Player = GameObject.FindGameObjectWithTag("Player");
	}

    void Update()
    {
        // Refreshed every frame because bullets is also changed by Reloading and by Variable.
        remainingBullets.text = bullets.ToString();

       

        // The currency text is only written while the HUD panel is showing.
        if (GameStatus.GetChild("Canvas", "HudPanel").activeSelf)
        {
            GameStatus.GetChild("HudPanel", "CurrencyTextHolder").transform.FindChild("CurrencyText").GetComponent<UnityEngine.UI.Text>().text = PlayerPrefs.GetInt("CurrentScore").ToString();
        }
        Debug.Log("Unlocked : " + PlayerPrefs.GetInt("UnlockedLevelIndex"));

        // Held at the wave's total while ShowAd is waiting, so a later kill does not keep it from
        // unlocking the next wave.
        if (!IsInvoking("ShowAd"))
        {
            cs = PlayerPrefs.GetInt("CurrentScore");
        }
        wavePoints = PlayerPrefs.GetInt("WavePoints");

        // Fires on key release, so holding X fires one shot.
        if (Input.GetKeyUp(KeyCode.X))
        {
            SniperFire();
        }

      

        //Camera is at original position check defualt 60
        if (bullets <= 0)
        { //Check if bullet reaches zero
            // A field of view under 59 with the Scope shown counts as zoomed (the default being
            // 60); Zoom is called here before reloading, and wasZooming makes Reloading call it
            // again afterwards.
            if (Player.transform.FindChild("FPSCamera").GetComponent<Camera>().fieldOfView < 59.0f && GameObject.Find("Canvas").transform.FindChild("Scope").gameObject.activeSelf)
            {
                Debug.Log("Inside zoom check");
                wasZooming = true;
                Player.GetComponent<GunHanddle>().Zoom();
            }
            // Reloading sets bullets back to six before it waits, so the next frame no longer sees
            // zero and starts no second coroutine.
            StartCoroutine("Reloading");
        }


        //Game finished 
        if (GameStatus.Finished == true)
        {
            Debug.Log("Game status . finished");
            Debug.Log("Inside game status . finished check");
            // Stops the player from acting once the game is over.
            GameObject.FindWithTag("Player").GetComponent<GunHanddle>().PlayerActive(false);

            if (GameStatus.GameOverStatus == "Completed")
            {
                // The first completion unlocks survival mode and saves it; any later completion
                // only shows the finished message.
                if (PlayerPrefs.GetInt("InfinityModeUnlocked") == 0)
                {
                    PlayerPrefs.SetInt("InfinityModeUnlocked", 1);
                    PlayerPrefs.Save();
                    GameStatus.Message = "CONGRATULATION! SURVIVAL MODE HAS BEEN UNLOCKED.";
                }
                else if (PlayerPrefs.GetInt("InfinityModeUnlocked") == 1)
                {
                    GameStatus.Message = "CONGRATULATION! YOU HAVE FINISHED THE WAVE MODE.";  
                }
                 
                GameStatus.SetCanvasScreen("GameCompletedPanel").transform.FindChild("TextHolder").FindChild("Text").GetComponent<UnityEngine.UI.Text>().text = GameStatus.Message;
            }
            else if (GameStatus.GameOverStatus == "Died")
            {
            }


            GameStatus.Finished = false;
        }
    }

    /// <summary>
    /// Spawns a bullet at the main camera aimed at the last hit transform and sets checkDistance;
    /// it reads hit, so it needs a prior raycast hit.
    /// </summary>
    public void HeadShot()
    {
        headShot = false;
        checkDistance = true;
        bullet = Instantiate(bulletPrefab, Camera.main.transform.position, Camera.main.transform.rotation) as GameObject;
        bullet.transform.LookAt(hit.transform.position);
    }

    /// <summary>
    /// Example: with fireRate 1.5, a shot at Time.time 10 sets nextFire to 11.5, so presses before
    /// then do nothing. An empty magazine fires nothing and leaves nextFire unchanged.
    /// </summary>
    public void SniperFire()
    {
        if (Time.time > nextFire)
        {
            if (bullets > 0)
            {
                nextFire = Time.time + fireRate;
                FireScript();
            }


        }
    }

    /// <summary>
    /// The tag checks below are separate ifs, not an else-if chain, so each applies on its own;
    /// bullets drops by one on every shot, hit or miss.
    /// </summary>
    public void FireScript()
    {  //Fire sound and animations
        
        if (bullets > 0)
        {
            
            audioSource.PlayOneShot(fireClip);
            anim.CrossFade("Fire");
            // The camera kick plays only while scoped.
            if (mCamera.fieldOfView < 59.0f)
            {
                mCamera.GetComponent<Animation>().Play("CamAnimation");
            }
            if (Physics.Raycast(Camera.main.transform.position, Camera.main.transform.forward, out hit, Mathf.Infinity))
            {  //Get hit object by raycast
                


                // A head hit kills at once, while the soldier's body collider is still on. The head
                // collider is a child of the soldier, so movement and firing scripts are found with
                // GetComponentInParent.
                if (hit.collider.tag == "Head" && hit.collider.gameObject.GetComponentInParent<iMove>().GetComponent<BoxCollider>().enabled)
                {
                    // Death picks the death animation from the hit transform's name, which for a
                    // head collider is a head bone name.
                    Instantiate(impact, hit.point, Quaternion.identity);
                    PlayerPrefs.SetInt("KillCounter", PlayerPrefs.GetInt("KillCounter") + 1);
                    Death();
                    PlayerPrefs.SetInt("EnemiesKilled", PlayerPrefs.GetInt("EnemiesKilled") + 1);
                    hit.collider.gameObject.GetComponentInParent<iMove>().Stop(); //Stopping enemy or soldier
                    hit.collider.gameObject.GetComponentInParent<Test>().enabled = false;  //used to disable gun fire from enemy
                    // The body's colliders go off as on a body kill, so the dead soldier takes no
                    // more hits.
                    hit.collider.gameObject.GetComponentInParent<iMove>().GetComponent<BoxCollider>().enabled = false;
                    hit.collider.gameObject.GetComponentInParent<iMove>().GetComponent<SphereCollider>().enabled = false;
                    // Clears this soldier's body hits, so none carries over when it comes back.
                    hitCountG.Remove(hit.collider.gameObject.GetComponentInParent<iMove>().gameObject);
                    // Each kill starts its own ScoreWait, which adds score one second later.
                    StartCoroutine("ScoreWait");     //Check in which wave Reward has to be set
                }
                // Build index 3 counts tank hits in the hitCountTank block below instead.
                if ((hit.transform.tag == "Tank" || hit.transform.tag == "Drone") && UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex != 3)
                {
                    Debug.Log("Tank has been hit");
                    // The count AddHit returns is compared with five: the fifth hit on the same
                    // vehicle burns it.
                    if (GameStatus.AddHit(hitCounter, hit.collider.gameObject) >= 5)
                    {
                        GameObject fire = Instantiate(Resources.Load<GameObject>("Prefab/large flames"), hit.point, Quaternion.identity) as GameObject;
                        Destroy(fire, 5.0f);
                        // A zero-delay Invoke runs Deactivate on a later frame, and Deactivate
                        // reads hit as it stands then.
                        Invoke("Deactivate", 0.0f);
                        // Removing the entry makes a reused vehicle start again from zero hits.
                        hitCounter.Remove(hit.collider.gameObject);
                    }
                }


              
                // Outside build index 3 a rocket is destroyed after 0.05 seconds, with an
                // explosion left at the hit point.
                if (hit.transform.tag == "Rocket" && UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex != 3) {
                    Debug.Log("Rocket hit");
                    Destroy (hit.collider.gameObject, 0.05f);
                    Instantiate (Resources.Load<GameObject> ("Prefab/Explosion"), hit.point, Quaternion.identity);

                }

                // The five enemy tags only take damage in build index 2; in other scenes a hit on
                // them does nothing here.
                if (hit.transform.tag == "Enemy" || hit.transform.tag=="Enemy22" || hit.transform.tag=="Enemy21" || hit.transform.tag=="Enemy31" || hit.transform.tag=="Enemy32")
                {
                   
                    if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex == 2)
                    {
                        Instantiate(impact, hit.point, Quaternion.identity);
                        // Two body hits on the same enemy are needed. A first hit makes the enemy
                        // stop and return fire instead.
                        if (GameStatus.AddHit(hitCountG, hit.collider.gameObject) >= 2)//Check hit countgenerator, Shooting enemy twice will kill the enemy
                        {
                            PlayerPrefs.SetInt("KillCounter", PlayerPrefs.GetInt("KillCounter") + 1);
                            Death();// Check death condition
                            PlayerPrefs.SetInt("EnemiesKilled", PlayerPrefs.GetInt("EnemiesKilled") + 1);
                            
                            hit.collider.gameObject.GetComponent<iMove>().Stop();//Stop the enemy
                            // Both the hit collider and the BoxCollider are turned off so later
                            // rays pass through the dead enemy.
                            hit.collider.enabled = false;
                            hit.collider.gameObject.GetComponent<BoxCollider>().enabled = false;
                            hit.collider.gameObject.GetComponent<Test>().enabled = false;//Check for Fire script

                            hitCountG.Remove(hit.collider.gameObject);// Counter of hits
                            StartCoroutine("ScoreWait");//Set Reward according the wave system
                        }
                        else
                        {
                            // On the first hit the enemy plays a firing animation and its Test
                            // script is turned on, so it returns fire.
                            EnemyFire();//Allow ememy to fire a gun
                            hit.collider.gameObject.GetComponent<iMove>().Stop();//Stop
                            hit.collider.gameObject.GetComponent<Test>().enabled = true;
                        }
                    }

                }
           

                // Build index 3 has its own soldier, rocket, health pack and vehicle handling.
                if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex == 3)//Bazook level
                {

                    if (hit.transform.tag == "Soldier")
                    {
                        // Soldiers here die after two hits, counted in hitCount by Die.
                        Die();
                    }
                    if (hit.transform.tag == "Rocket") {
                        Debug.Log("Rocket hit");
                        Destroy (hit.collider.gameObject, 0.05f);
                        Instantiate (Resources.Load<GameObject> ("Prefab/Explosion"), hit.point, Quaternion.identity);
                    }
                    // The collider goes off first so a second shot cannot use the same pack. Below
                    // 0.9 health it adds 0.5; Unity's Image clamps fillAmount to 1, so 0.6 becomes
                    // 1.0, not 1.1. At 0.9 or more the pack is used up with no heal.
                    if (hit.transform.tag == "HealthPack")
                    {
                        hit.transform.GetComponent<BoxCollider>().enabled = false;
                        if (GameStatus.GetCanvasPanel("HudPanel").transform.FindChild("HealthBar").GetComponent<UnityEngine.UI.Image>().fillAmount < 0.9f)
                        {
                            GameStatus.GetCanvasPanel("HudPanel").transform.FindChild("HealthBar").GetComponent<UnityEngine.UI.Image>().fillAmount += 0.5f;
                        }

                        Destroy(hit.transform.gameObject);
                    }
                    if (hit.transform.tag == "Tank" || hit.transform.tag == "Drone")
                    {
                        Debug.Log("Tank has been hit");
                        // The fifth hit on the same tank or drone destroys it.
                        if (GameStatus.AddHit(hitCountTank, hit.collider.gameObject) >= 5)
                        {
                            hit.collider.gameObject.GetComponent<BoxCollider>().enabled = false;
                            GameObject fire = Instantiate(Resources.Load<GameObject>("Prefab/large flames"), hit.point, Quaternion.identity) as GameObject;
                            Destroy(fire, 5.0f);
                            Invoke("Deactivate", 0.0f);
                            hitCountTank.Remove(hit.collider.gameObject);

                            // GameStatus.Killed is shared with Die, so soldier and vehicle kills
                            // count toward the same thresholds.
                            GameStatus.Killed++;
                            // Reaching either threshold sets EnemyGenerator.onceCalled.
                            if (GameStatus.Killed == Constant.WEAPON_DISPLAY_KILL)//Check for enemy generator
                            {
                                EnemyGenerator.onceCalled = true;
                            }
                            if (GameStatus.Killed == Constant.DRONE_DISPLAY_KILL)//Check for drone generator
                            {
                                EnemyGenerator.onceCalled = true;
                            }

                            // Every PER_KILL-th kill adds 20 machine-gun rounds and 3 rockets;
                            // Variable caps them at 100 and 15.
                            if (GameStatus.Killed % Constant.PER_KILL == 0)//Check for ammo shower
                            {
                                Variable.AddMachineGunAmmo(20);
                                Variable.AddBazookAmmo(3);
                                GameStatus.GetChild("HudPanel", "BulletTextHolder").transform.FindChild("Text").GetComponent<UnityEngine.UI.Text>().text = Variable.GetCurrentAmmo();
                            }
                            if (GameStatus.Killed % Constant.PER_KILL_HEALTH == 0)//Check for health pack shower
                            {
                                if (GameStatus.GetCanvasPanel("HudPanel").transform.FindChild("HealthBar").GetComponent<UnityEngine.UI.Image>().fillAmount < 0.9f)
                                {
                                    // Random.Range with int arguments excludes the upper bound, so
                                    // this picks Position1 to Position6.
                                    Instantiate(Resources.Load<GameObject>("Prefab/HealthPack"),
                                        GameObject.Find("HealthPositions").transform.FindChild("Position" + Random.Range(1, 7)).position, Quaternion.identity);
                                }
                            }
                            // Only survival mode pays 30 points for a vehicle.
                            if (GameStatus.InfinityMode == true)//Allot Reward
                            {
                                PlayerPrefs.SetInt("CurrentPoints", PlayerPrefs.GetInt("CurrentPoints") + 30);
                                PlayerPrefs.Save();
                            }

                            GameStatus.GetCanvasPanel("HudPanel").transform.FindChild("CurrencyTextHolder").transform.FindChild("CurrencyText").GetComponent<UnityEngine.UI.Text>().text =PlayerPrefs.GetInt("CurrentScore").ToString();
                            GameStatus.GetCanvasPanel("HudPanel").transform.FindChild("ScoreTextHolder").transform.FindChild("ScoreText").GetComponent<UnityEngine.UI.Text>().text = PlayerPrefs.GetInt("CurrentPoints").ToString();
                        }
                    }
                }
            }
            // This sits inside the bullets > 0 check, so the count never drops below zero here.
            bullets--;
        }
    }

    /// <summary>
    /// Shows an impact, then counts hits on the hit soldier; the second hit kills it. Both isAlive
    /// checks below read the hit soldier's own component, which is only cleared near the end, so
    /// they give the same answer: a live soldier adds one to Killed and 10 points. An already dead
    /// one adds neither, but the threshold, ammo and health checks still run on the current Killed.
    /// </summary>
    public void Die()
    {
        Instantiate(impact, hit.point, Quaternion.identity);
        // Two hits on the same soldier kill. The count is reset only after a kill.
        if (GameStatus.AddHit(hitCount, hit.collider.gameObject) >= 2)//If enemy kileed by bazook
        {
            PlayerPrefs.SetInt("KillCounter", PlayerPrefs.GetInt("KillCounter") + 1);
            if (hit.collider.gameObject.GetComponent<Soldier>().isAlive)//check if soldier alive
            {
                hit.collider.gameObject.GetComponent<Animation>().Play("Daying_on_belt");
                soldier.isAlive = false;
                GameStatus.Killed++;
            }
            if (GameStatus.Killed == Constant.WEAPON_DISPLAY_KILL)//Call Drone Generator
            {
                EnemyGenerator.onceCalled = true;
            }
            if (GameStatus.Killed == Constant.DRONE_DISPLAY_KILL)//Call Tank Generator
            {
                EnemyGenerator.onceCalled = true;
            }
            // All the soldier's colliders go off so it takes no more hits during the three seconds
            // before it is destroyed.
            hit.transform.GetComponent<SphereCollider>().enabled = false;
            hit.transform.GetComponent<BoxCollider>().enabled = false;
            hit.transform.GetComponent<Collider>().enabled = false;
            PlayerPrefs.SetInt("EnemyKilledInf", PlayerPrefs.GetInt("EnemyKilledInf") + 1);
            hit.collider.gameObject.GetComponent<Animation>().Play("Daying_on_belt");
            Destroy(hit.collider.gameObject, 3.0f);//Destroy enemy and allot reward
            if (hit.collider.gameObject.GetComponent<Soldier>().isAlive)
            {
                    PlayerPrefs.SetInt("CurrentPoints", PlayerPrefs.GetInt("CurrentPoints") + 10);
                    PlayerPrefs.Save();
            }
            GameStatus.GetCanvasPanel("HudPanel").transform.FindChild("ScoreTextHolder").transform.FindChild("ScoreText").GetComponent<UnityEngine.UI.Text>().text = PlayerPrefs.GetInt("CurrentPoints").ToString();
            //Set ammo
            if (GameStatus.Killed % Constant.PER_KILL == 0)
            {
                Variable.AddMachineGunAmmo(20);
                Variable.AddBazookAmmo(3);

                GameStatus.GetChild("HudPanel", "BulletTextHolder").transform.FindChild("Text").GetComponent<UnityEngine.UI.Text>().text = Variable.GetCurrentAmmo();


            }
            //set Health pack
            if (GameStatus.Killed % Constant.PER_KILL_HEALTH == 0)
            {
                Debug.Log(GameStatus.Killed + " Health Pack Constant " + Constant.PER_KILL_HEALTH);
                if (GameStatus.GetCanvasPanel("HudPanel").transform.FindChild("HealthBar").GetComponent<UnityEngine.UI.Image>().fillAmount < 0.9f)
                {
                    Instantiate(Resources.Load<GameObject>("Prefab/HealthPack"),
                        GameObject.Find("HealthPositions").transform.FindChild("Position" + Random.Range(1, 7)).position, Quaternion.identity);
                }
            }
            hit.collider.gameObject.GetComponent<Soldier>().isAlive = false;
            // The entry is removed only on a kill; a soldier hit once keeps its count.
            hitCount.Remove(hit.collider.gameObject);
        }
        else
        {
        }
    }

    /// <summary>
    /// Picks the death animation from the hit transform's name. The three troop names play it on
    /// the hit object, while the three head bone names play it on the Animation found through
    /// GetComponentInParent. Any other name plays nothing.
    /// </summary>
    public void Death()
    {
        if (hit.transform.name == "Marine_Troop_rifle")
        {
            Debug.Log("In name");
            hit.collider.gameObject.GetComponent<Animation>().Play("Daying_on_belt");
        }
        else if (hit.transform.name == "Marine_Troop_gun")
        {
            hit.collider.gameObject.GetComponent<Animation>().Play("MG_Die_on_belt");
        }
        else if (hit.transform.name == "Marine_Troop_sniper")
        {
            hit.collider.gameObject.GetComponent<Animation>().Play("Die");
        }
        else if (hit.transform.name == "Bip01 Head")
        {
            hit.collider.gameObject.GetComponentInParent<Animation>().Play("Daying_on_belt");
        }
        else if (hit.transform.name == "Bip01 Head1")
        {
            hit.collider.gameObject.GetComponentInParent<Animation>().Play("MG_Die_on_belt");
        }
        else if (hit.transform.name == "Bip01 Head2")
        {
            hit.collider.gameObject.GetComponentInParent<Animation>().Play("Die");
        }
    }

    /// <summary>
    /// Plays the firing animation for the three troop names only; it is called from the body-hit
    /// branch, where the hit object is the troop itself.
    /// </summary>
    public void EnemyFire()
    {
        if (hit.transform.name == "Marine_Troop_rifle")
        {
            hit.collider.gameObject.GetComponent<Animation>().Play("Fire_standing");
        }
        else if (hit.transform.name == "Marine_Troop_gun")
        {
            hit.collider.gameObject.GetComponent<Animation>().Play("MG_OneHand_shooting_Squat");
        }
        else if (hit.transform.name == "Marine_Troop_sniper")
        {
            hit.collider.gameObject.GetComponent<Animation>().Play("Fire_squat");
        }
    }
    /// <summary>
    /// Hides whatever object hit points to when this runs, and turns its BoxCollider off too.
    /// </summary>
    public void Deactivate()
    {
        hit.collider.gameObject.SetActive(false);
        if (hit.collider.gameObject.GetComponent<BoxCollider>().enabled == true)
        {
            hit.collider.gameObject.GetComponent<BoxCollider>().enabled = false;
        }
    }

    /// <summary>
    /// After one second adds 5 to CurrentScore and 10 to CurrentPoints. A wave ends when the new
    /// score and WavePoints match exactly: 15 and 1, 40 and 2, 65 and 3, 95 and 4, 115 and 5, or
    /// 150 and 6. Example: starting wave 1 from 0, the third kill brings the score to 15. Each
    /// coroutine reads the score after its own addition, so overlapping kills see different totals.
    /// </summary>
    public IEnumerator ScoreWait()
    {
        yield return new WaitForSeconds(1);

   
        PlayerPrefs.SetInt("CurrentScore", PlayerPrefs.GetInt("CurrentScore") + 5);
        PlayerPrefs.SetInt("CurrentPoints", PlayerPrefs.GetInt("CurrentPoints") + 10);
        GameStatus.GetCanvasPanel("HudPanel").transform.FindChild("ScoreTextHolder").transform.FindChild("ScoreText").GetComponent<UnityEngine.UI.Text>().text = PlayerPrefs.GetInt("CurrentPoints").ToString();
        int currentScore = PlayerPrefs.GetInt("CurrentScore");
        int waveNumber = PlayerPrefs.GetInt("WavePoints");
        // The score this wave ends on, kept for ShowAd and AdCompletedPassed: Update holds cs
        // while ShowAd is waiting.
        if (!IsInvoking("ShowAd"))
        {
            cs = currentScore;
        }

        // Each wave end shows the panel, calls Zoom if wasZooming is set, and schedules ShowAd
        // four seconds later.
        if (currentScore == 15 && waveNumber == 1)
        {
            waveCompletePanel.SetActive(true);
            if (wasZooming)
            {
                Player.GetComponent<GunHanddle>().Zoom();
            }  
            Invoke("ShowAd",4f);
        }
        else if (currentScore == 40 && waveNumber == 2)
        {
            waveCompletePanel.SetActive(true);
            if (wasZooming)
            {
                Player.GetComponent<GunHanddle>().Zoom();
            }
            Debug.Log("Showing Panel and after 4 seconds will show ad");
            Invoke("ShowAd", 4f);
        }
        else if (currentScore == 65 && waveNumber == 3)
        {
            waveCompletePanel.SetActive(true);
            if (wasZooming)
            {
                Player.GetComponent<GunHanddle>().Zoom();
            }
            Debug.Log("Showing Panel and after 4 seconds will show ad");
            Invoke("ShowAd", 4f);
        }
        else if (currentScore == 95 && waveNumber == 4)
        {
            waveCompletePanel.SetActive(true);
            if (wasZooming)
            {
                Player.GetComponent<GunHanddle>().Zoom();
            }
            Debug.Log("Showing Panel and after 4 seconds will show ad");
            Invoke("ShowAd", 4f);
        }
        else if (currentScore == 115 && waveNumber == 5)
        {
            waveCompletePanel.SetActive(true);
            if (wasZooming)
            {
                Player.GetComponent<GunHanddle>().Zoom();
            }
            Debug.Log("Showing Panel and after 4 seconds will show ad");
            Invoke("ShowAd", 4f);
        }
        else if (currentScore == 150 && waveNumber == 6)
        {
            waveCompletePanel.SetActive(true);
            if (wasZooming)
            {
                Player.GetComponent<GunHanddle>().Zoom();
            }
            Debug.Log("Showing Panel and after 4 seconds will show ad");

            Invoke("ShowAd", 4f);
        } 

    }
    /// <summary>
    /// Handler for adManager.adCompleted. It reloads and shows the wave selection panel, then
    /// raises UnlockedLevelIndex to the finished wave unless it is already higher. Example: cs 40
    /// with index 1 stores 2, while cs 40 with index 3 only reloads the panel. cs 150 with an index
    /// of 5 or less ends the game instead.
    /// </summary>
    public void AdCompletedPassed(System.Object source, System.EventArgs args)
    {
        GameObject.Find("Canvas").transform.FindChild("SelectWavePanel").GetComponent<WaveUnlocking>().Reload();
          
        GameObject.Find("Canvas").transform.FindChild("SelectWavePanel").gameObject.SetActive(true);
        // Compares the held cs, not a fresh read, so kills during the four-second wait do not
        // change which wave unlocks.
        if(PlayerPrefs.GetInt("UnlockedLevelIndex") <= 1 && cs == 15)
        {
            Debug.Log("ULI = 1, CS = 15");
            GameObject.Find("Canvas").transform.FindChild("SelectWavePanel").GetComponent<WaveUnlocking>().Reload();
            PlayerPrefs.SetInt("UnlockedLevelIndex", 1);
            PlayerPrefs.Save();
            
        }else if(PlayerPrefs.GetInt("UnlockedLevelIndex") > 1 && cs == 15)
        {
            GameObject.Find("Canvas").transform.FindChild("SelectWavePanel").GetComponent<WaveUnlocking>().Reload();
        }
        else if(PlayerPrefs.GetInt("UnlockedLevelIndex") <=2 && cs == 40)
        {
            Debug.Log("ULI = 2, CS = 40");
            GameObject.Find("Canvas").transform.FindChild("SelectWavePanel").GetComponent<WaveUnlocking>().Reload();
            Debug.Log("Setting locks and unlocks");
            PlayerPrefs.SetInt("UnlockedLevelIndex", 2);
            PlayerPrefs.Save();
        }
        else if (PlayerPrefs.GetInt("UnlockedLevelIndex") > 1 && cs == 40)
        {
            GameObject.Find("Canvas").transform.FindChild("SelectWavePanel").GetComponent<WaveUnlocking>().Reload();
        }
        else if (PlayerPrefs.GetInt("UnlockedLevelIndex") <= 3 && cs == 65)
        {
            Debug.Log("ULI = 3, CS = 65");
            GameObject.Find("Canvas").transform.FindChild("SelectWavePanel").GetComponent<WaveUnlocking>().Reload();
            PlayerPrefs.SetInt("UnlockedLevelIndex", 3);
            PlayerPrefs.Save();
        }
        else if (PlayerPrefs.GetInt("UnlockedLevelIndex") > 1 && cs == 65)
        {
            GameObject.Find("Canvas").transform.FindChild("SelectWavePanel").GetComponent<WaveUnlocking>().Reload();
        }
        else if (PlayerPrefs.GetInt("UnlockedLevelIndex") <= 4 && cs == 95)
        {
            Debug.Log("ULI = 4, CS = 95");
            GameObject.Find("Canvas").transform.FindChild("SelectWavePanel").GetComponent<WaveUnlocking>().Reload();
            PlayerPrefs.SetInt("UnlockedLevelIndex", 4);
            PlayerPrefs.Save();
        }
        else if (PlayerPrefs.GetInt("UnlockedLevelIndex") > 1 && cs == 95)
        {
            GameObject.Find("Canvas").transform.FindChild("SelectWavePanel").GetComponent<WaveUnlocking>().Reload();
        }
        else if (PlayerPrefs.GetInt("UnlockedLevelIndex") <= 5 && cs == 115)
        {
            Debug.Log("ULI = 5, CS = 115");
            GameObject.Find("Canvas").transform.FindChild("SelectWavePanel").GetComponent<WaveUnlocking>().Reload();
            PlayerPrefs.SetInt("UnlockedLevelIndex", 5);
            PlayerPrefs.Save();
        }
        else if (PlayerPrefs.GetInt("UnlockedLevelIndex") > 1 && cs == 115)
        {
            GameObject.Find("Canvas").transform.FindChild("SelectWavePanel").GetComponent<WaveUnlocking>().Reload();
        }
        else if (PlayerPrefs.GetInt("UnlockedLevelIndex") <= 5 && cs == 150)
        {
            Debug.Log("ULI = 6, CS = 145");
            // The last wave hides the wave panel, marks the game completed and sets Finished, so
            // the next Update shows the completion message.
            waveCompletePanel.SetActive(false);
            GameStatus.GameOverStatus = "Completed";
            GameObject.Find("Canvas").transform.FindChild("GameCompletedPanel").gameObject.SetActive(true);
            GameStatus.Finished = true;
            PlayerPrefs.SetInt("UnlockedLevelIndex", 6);
            PlayerPrefs.Save();
        }
        else if (PlayerPrefs.GetInt("UnlockedLevelIndex") > 1 && cs == 150)
        {
            GameObject.Find("Canvas").transform.FindChild("SelectWavePanel").GetComponent<WaveUnlocking>().Reload();
        }





    }
    /// <summary>
    /// bullets is refilled at once, before the wait, so Update stops starting reloads while the
    /// clip plays. The scope returns only after the Reload clip's length has passed.
    /// </summary>
    public IEnumerator Reloading()
    {
        
        anim.CrossFade("Reload");
        bullets = 6;
        yield return new WaitForSeconds(anim.GetClip("Reload").length);
        if (wasZooming == true)
        {
            Player.GetComponent<GunHanddle>().Zoom();
            wasZooming = false;
        }
    }

    /// <summary>
    /// When an interstitial is loaded it is shown, and unlocking is left to AdCompletedPassed
    /// through adCompleted. Otherwise the same cs and UnlockedLevelIndex ladder runs here directly,
    /// without first reloading and showing the wave selection panel as AdCompletedPassed does.
    /// </summary>
    public void ShowAd()
    {
        if (adManager.IsInterstitialLoaded())
        {
            adManager.ShowInterstitial();
        }
        else
        {
            // Same ladder as AdCompletedPassed: each score raises the index to its wave number
            // unless the index is already higher, and 150 finishes the game.
            if (PlayerPrefs.GetInt("UnlockedLevelIndex") <= 1 && cs == 15)
            {
                Debug.Log("ULI = 1, CS = 15");
                GameObject.Find("Canvas").transform.FindChild("SelectWavePanel").GetComponent<WaveUnlocking>().Reload();
                PlayerPrefs.SetInt("UnlockedLevelIndex", 1);
                PlayerPrefs.Save();

            }
            else if (PlayerPrefs.GetInt("UnlockedLevelIndex") > 1 && cs == 15)
            {
                GameObject.Find("Canvas").transform.FindChild("SelectWavePanel").GetComponent<WaveUnlocking>().Reload();
            }
            else if (PlayerPrefs.GetInt("UnlockedLevelIndex") <= 2 && cs == 40)
            {
                Debug.Log("ULI = 2, CS = 40");
                GameObject.Find("Canvas").transform.FindChild("SelectWavePanel").GetComponent<WaveUnlocking>().Reload();
                Debug.Log("Setting locks and unlocks");
                PlayerPrefs.SetInt("UnlockedLevelIndex", 2);
                PlayerPrefs.Save();
            }
            else if (PlayerPrefs.GetInt("UnlockedLevelIndex") > 1 && cs == 40)
            {
                GameObject.Find("Canvas").transform.FindChild("SelectWavePanel").GetComponent<WaveUnlocking>().Reload();
            }
            else if (PlayerPrefs.GetInt("UnlockedLevelIndex") <= 3 && cs == 65)
            {
                Debug.Log("ULI = 3, CS = 65");
                GameObject.Find("Canvas").transform.FindChild("SelectWavePanel").GetComponent<WaveUnlocking>().Reload();
                PlayerPrefs.SetInt("UnlockedLevelIndex", 3);
                PlayerPrefs.Save();
            }
            else if (PlayerPrefs.GetInt("UnlockedLevelIndex") > 1 && cs == 65)
            {
                GameObject.Find("Canvas").transform.FindChild("SelectWavePanel").GetComponent<WaveUnlocking>().Reload();
            }
            else if (PlayerPrefs.GetInt("UnlockedLevelIndex") <= 4 && cs == 95)
            {
                Debug.Log("ULI = 4, CS = 95");
                GameObject.Find("Canvas").transform.FindChild("SelectWavePanel").GetComponent<WaveUnlocking>().Reload();
                PlayerPrefs.SetInt("UnlockedLevelIndex", 4);
                PlayerPrefs.Save();
            }
            else if (PlayerPrefs.GetInt("UnlockedLevelIndex") > 1 && cs == 95)
            {
                GameObject.Find("Canvas").transform.FindChild("SelectWavePanel").GetComponent<WaveUnlocking>().Reload();
            }
            else if (PlayerPrefs.GetInt("UnlockedLevelIndex") <= 5 && cs == 115)
            {
                Debug.Log("ULI = 5, CS = 115");
                GameObject.Find("Canvas").transform.FindChild("SelectWavePanel").GetComponent<WaveUnlocking>().Reload();
                PlayerPrefs.SetInt("UnlockedLevelIndex", 5);
                PlayerPrefs.Save();
            }
            else if (PlayerPrefs.GetInt("UnlockedLevelIndex") > 1 && cs == 115)
            {
                GameObject.Find("Canvas").transform.FindChild("SelectWavePanel").GetComponent<WaveUnlocking>().Reload();
            }
            else if (PlayerPrefs.GetInt("UnlockedLevelIndex") <= 5 && cs == 150)
            {
                Debug.Log("ULI = 6, CS = 145");
                waveCompletePanel.SetActive(false);
                GameStatus.GameOverStatus = "Completed";
                GameObject.Find("Canvas").transform.FindChild("GameCompletedPanel").gameObject.SetActive(true);
                GameStatus.Finished = true;
                PlayerPrefs.SetInt("UnlockedLevelIndex", 6);
                PlayerPrefs.Save();
            }
            else if (PlayerPrefs.GetInt("UnlockedLevelIndex") > 1 && cs == 150)
            {
                GameObject.Find("Canvas").transform.FindChild("SelectWavePanel").GetComponent<WaveUnlocking>().Reload();
            }
        }
    }
}
