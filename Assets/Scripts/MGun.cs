/*
 * Fires the player's machine gun along a ray from the main camera and applies each hit according
 * to the hit object's tag, its name and the active scene's build index. FireScript does the core
 * work: MGFire and the X key reach it through a rate limit, soldier hits in scene 3 go on to Die,
 * and troop kills in scene 2 start the ScoreWait coroutine. The shared hit field carries the
 * current raycast result into Deactivate and Die, and per-object dictionaries count hits until a
 * target dies. ScoreWait adds score and, at fixed score and wave pairs, shows the wave-complete
 * panel and schedules ShowAd. ShowAd either shows an interstitial or unlocks the next wave at
 * once, and AdCompletedPassed unlocks when the ad manager raises its completion event. Progress,
 * scores and kill counts live in PlayerPrefs and GameStatus.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Needs an Animation and an AudioSource on the same GameObject, both fetched in Awake, and an
/// adManager assigned before Awake runs, since Awake subscribes to it straight away.
/// </summary>
public class MGun : MonoBehaviour
{

    /// <summary>
    /// Last raycast result from FireScript. Deactivate and Die read it rather than taking a
    /// parameter, so they act on whatever this holds when they run.
    /// </summary>
    RaycastHit hit;
    Ray ray;
    /// <summary>
    /// Hits on the rifle, gun and sniper troops, counted for each troop on its own. Two hits on the
    /// same troop kill it.
    /// </summary>
    Dictionary<GameObject, int> hitCountR = new Dictionary<GameObject, int>();
    Dictionary<GameObject, int> hitCountG = new Dictionary<GameObject, int>();
    Dictionary<GameObject, int> hitCountS = new Dictionary<GameObject, int>();

    /// <summary>
    /// Hit count used by Die for each Soldier target in scene 3. A soldier's count is cleared when
    /// its second hit kills it.
    /// </summary>
    Dictionary<GameObject, int> hitCount = new Dictionary<GameObject, int>();
    /// <summary>
    /// Tank and drone hits in scene 3. Each tank or drone needs five hits of its own, and its count
    /// is cleared when it is destroyed.
    /// </summary>
    Dictionary<GameObject, int> hitCountTank = new Dictionary<GameObject, int>();
    /// <summary>
    /// Tank and drone hits outside scene 3, counted per object; an entry is removed once its count
    /// reaches five and the target is put out.
    /// </summary>
    Dictionary<GameObject, int> hitCounter = new Dictionary<GameObject, int>();

    /// <summary>
    /// Machine gun rounds left. FireScript spends one per shot and does nothing at zero; the kill
    /// rewards in scene 3 add 20 at a time but never raise it above 100.
    /// </summary>
    public int bullets = 100;

    public GameObject impact;
    public AudioClip fireClip;

    /// <summary>
    /// Time after which the next shot may fire; MGFire moves it forward by fireRate on each
    /// accepted shot.
    /// </summary>
    public float nextFire = 0;
    /// <summary>
    /// Minimum seconds between shots through MGFire. At zero, the strict comparison in MGFire still
    /// allows at most one shot per frame, because Time.time does not change within a frame.
    /// </summary>
    public float fireRate = 0f;
    private GameObject Player;

    Animation anim;
    AudioSource audioSource;

    /// <summary>
    /// Instance made in Awake with new rather than taken from a GameObject in the scene.
    /// </summary>
    Soldier soldier;

    public Text remainingBullets;
    public GameObject waveCompletePanel;
    public GameObject rocketLauncher;

    /// <summary>
    /// Ad service. Awake hides its banner and hooks AdCompletedPassed to its adCompleted event;
    /// ShowAd asks it for an interstitial.
    /// </summary>
    public SimpleGoogleAdmobScript adManager;

    /// <summary>
    /// Cached in Update from PlayerPrefs. ShowAd and AdCompletedPassed compare cs against the wave
    /// thresholds; while ShowAd is waiting, cs keeps the score the wave ended on.
    /// </summary>
    int cs;
    /// <summary>
    /// Refreshed from the WavePoints pref in Update; ScoreWait reads that pref itself instead of
    /// this field.
    /// </summary>
    int wavePoints;


    // Use this for initialization
    void Awake()
    {
        //subscribe to ad completed event

        adManager.adCompleted += new SimpleGoogleAdmobScript.OnAdCompletion(AdCompletedPassed);
        // The banner is hidden as soon as this component wakes.
        adManager.HideBanner();
        soldier = new Soldier();
        // Animation and AudioSource are looked up once here; FireScript uses both on every shot,
        // so a missing one fails there.
        anim = gameObject.GetComponent<Animation>();
        audioSource = gameObject.GetComponent<AudioSource>();
      

    }
    void Start()
    {
        Player = GameObject.FindGameObjectWithTag("Player");

    }
    // Update is called once per frame
    void Update()
    {
        // These values are refreshed every frame so the ad and unlock logic reads up-to-date cs
        // and wavePoints; cs is held while ShowAd is waiting.
        remainingBullets.text = bullets.ToString();

        // For example, a kill scored during the four seconds before ShowAd raises CurrentScore
        // from 15 to 20, but cs stays at 15, so ShowAd still matches the wave 1 branch.
        if (!IsInvoking("ShowAd"))
        {
            cs = PlayerPrefs.GetInt("CurrentScore");
        }
        wavePoints = PlayerPrefs.GetInt("WavePoints");

        // The currency text mirrors CurrentScore and is written only while HudPanel is active.
        if (GameStatus.GetChild("Canvas", "HudPanel").activeSelf)
        {
            GameStatus.GetChild("HudPanel", "CurrencyTextHolder").transform.FindChild("CurrencyText").GetComponent<Text>().text = PlayerPrefs.GetInt("CurrentScore").ToString();
        }

        //For Pc testing 
        if (Input.GetKeyUp(KeyCode.X))
        {
            // Keyboard path that goes through MGFire, so the same rate limit and ammo check apply.
            MGFire();
        }

        if (bullets <= 0 && !gameObject.GetComponent<AudioSource>().isPlaying)
        {

        }
    }

    /// <summary>
    /// Hides the object last hit and turns off its BoxCollider. It takes no argument because
    /// FireScript calls it by name through Invoke, so it reads the shared hit field at the moment
    /// it runs.
    /// </summary>
    public void Deactivate()
    {
        hit.collider.gameObject.SetActive(false);
        if (hit.collider.gameObject.GetComponent<BoxCollider>().enabled == true)
        {
            hit.collider.gameObject.GetComponent<BoxCollider>().enabled = false;
        }
    }
    public void MGFire()
    {
        // A shot is accepted only when the current time is past nextFire and rounds remain. For
        // example, with fireRate 0.1, a shot at 2.0 s sets nextFire to 2.1 s, so a call at 2.05 s
        // is dropped and one at 2.15 s fires.
        if (Time.time > nextFire && bullets > 0)
        {
            nextFire = Time.time + fireRate;
            FireScript();
        }
    }
    /// <summary>
    /// Spends one round and casts an unlimited ray along the main camera's forward axis, then tests
    /// the hit against a series of tag checks. Most are separate ifs; the scene 3 branch is the
    /// else of the enemy-tag check, so it runs only for objects without an enemy tag. Calling this
    /// directly skips the rate limit in MGFire but still checks ammo.
    /// </summary>
    public void FireScript()
    {
        if (bullets > 0)
        {
            // Sound, animation and the spent round all come before the raycast, so a miss still
            // costs a bullet.
            audioSource.PlayOneShot(fireClip);
            anim.CrossFade("Shoot");
            bullets--;

            // Camera.main is the camera tagged MainCamera; the ray starts at its position, not at
            // the gun.
            if (Physics.Raycast(Camera.main.transform.position, Camera.main.transform.forward, out hit, Mathf.Infinity))
            {
                // For Tank and Drone outside scene 3
                if ((hit.transform.tag == "Tank" || hit.transform.tag == "Drone") && SceneManager.GetActiveScene().buildIndex != 3)
                {
                    // Outside scene 3 a tank or drone is put out on its fifth counted hit; no kill
                    // counter, score or reward is touched here, unlike the scene 3 branch.
                    if (GameStatus.AddHit(hitCounter, hit.collider.gameObject) >= 5)
                    {
                        // Flames are spawned at the impact point and removed after five seconds.
                        GameObject tFlames = (GameObject)Instantiate(Resources.Load<GameObject>("Prefab/large flames"), hit.point, Quaternion.identity);
                        Destroy(tFlames, 5);
                        // Deactivate goes through Invoke with no delay, so it runs after this
                        // method returns and reads hit at that time.
                        Invoke("Deactivate", 0);
                        hitCounter.Remove(hit.collider.gameObject);
                    }
                }
                // For Bazook Rocket outside scene 3
                if (hit.transform.tag == "Rocket" && SceneManager.GetActiveScene().buildIndex != 3)
                {
                    // A rocket hit removes the rocket after 0.05 seconds and spawns an explosion
                    // at the impact point; scene 3 has its own copy of this branch below.
                    Debug.Log("Rocket hit");
                    Destroy(hit.collider.gameObject, 0.05f);
                    Instantiate(Resources.Load<GameObject>("Prefab/Explosion"), hit.point, Quaternion.identity);
                }
                // For the enemy tags
                if (hit.transform.tag == "Enemy" || hit.transform.tag == "Enemy22" || hit.transform.tag == "Enemy21" || hit.transform.tag == "Enemy31" || hit.transform.tag == "Enemy32")
                {
                    // Every enemy tag gets an impact effect in any scene, but only scene 2 applies
                    // damage; elsewhere the target is unharmed, and the scene 3 branch below is
                    // skipped because it is this if's else.
                    Instantiate(impact, hit.point, Quaternion.identity);
                    // The troop type is chosen by exact GameObject name, so an instantiated copy
                    // carrying the (Clone) suffix Unity adds matches none of the three and takes
                    // no damage.
                    if (SceneManager.GetActiveScene().buildIndex == 2)
                    {
                        // For Rifle Enemy
                        if (hit.transform.name == "Marine_Troop_rifle")
                        {
                            // The second hit on this troop kills. It disables the colliders and Test
                            // so the body takes no more hits, and it stops iMove.
                            if (GameStatus.AddHit(hitCountR, hit.collider.gameObject) >= 2)
                            {
                                hit.collider.gameObject.GetComponent<Animation>().Play("Daying_on_belt");
                                PlayerPrefs.SetInt("EnemiesKilled", PlayerPrefs.GetInt("EnemiesKilled") + 1);
                                hit.collider.gameObject.GetComponent<iMove>().Stop();
                                hit.collider.enabled = false;
                                hit.collider.gameObject.GetComponent<BoxCollider>().enabled = false;
                                hit.collider.gameObject.GetComponent<Test>().enabled = false;
                                hitCountR.Remove(hit.collider.gameObject);
                                // Started by name, so each kill runs its own ScoreWait and its
                                // score lands one second later.
                                StartCoroutine("ScoreWait");

                            }
                            else
                            {
                                // A first hit halts the troop, plays its firing animation and
                                // turns Test on; the kill branch turns Test off again.
                                hit.collider.gameObject.GetComponent<Animation>().Play("Fire_standing");
                                hit.collider.gameObject.GetComponent<iMove>().Stop();
                                hit.collider.gameObject.GetComponent<Test>().enabled = true;
                            }
                        }
                        // For Gun Enemy
                        else if (hit.transform.name == "Marine_Troop_gun")
                        {
                            // Same two-hit rule as the rifle troop, with its own counter and the
                            // gun troop's animations.
                            if (GameStatus.AddHit(hitCountG, hit.collider.gameObject) >= 2)
                            {
                                hit.collider.gameObject.GetComponent<Animation>().Play("MG_Die_on_belt");
                                PlayerPrefs.SetInt("EnemiesKilled", PlayerPrefs.GetInt("EnemiesKilled") + 1);
                                hit.collider.gameObject.GetComponent<iMove>().Stop();
                                hit.collider.enabled = false;
                                hit.collider.gameObject.GetComponent<BoxCollider>().enabled = false;
                                hit.collider.gameObject.GetComponent<Test>().enabled = false;
                                hitCountG.Remove(hit.collider.gameObject);
                                StartCoroutine("ScoreWait");
                            }
                            else
                            {
                                hit.collider.gameObject.GetComponent<Animation>().Play("MG_OneHand_shooting_Squat");
                                hit.collider.gameObject.GetComponent<iMove>().Stop();
                                hit.collider.gameObject.GetComponent<Test>().enabled = true;
                            }
                        }
                        // For Sniper Enemy
                        else if (hit.transform.name == "Marine_Troop_sniper")
                        {
                            // Same two-hit rule for the sniper, counted in hitCountS.
                            if (GameStatus.AddHit(hitCountS, hit.collider.gameObject) >= 2)
                            {
                                hit.collider.gameObject.GetComponent<Animation>().Play("Die");
                                PlayerPrefs.SetInt("EnemiesKilled", PlayerPrefs.GetInt("EnemiesKilled") + 1);
                                hit.collider.gameObject.GetComponent<iMove>().Stop();
                                hit.collider.enabled = false;
                                hit.collider.gameObject.GetComponent<BoxCollider>().enabled = false;
                                hit.collider.gameObject.GetComponent<Test>().enabled = false;
                                hitCountS.Remove(hit.collider.gameObject);
                                StartCoroutine("ScoreWait");
                            }
                            else
                            {
                                hit.collider.gameObject.GetComponent<Animation>().Play("Fire_squat");
                                hit.collider.gameObject.GetComponent<iMove>().Stop();
                                hit.collider.gameObject.GetComponent<Test>().enabled = true;
                            }
                        }
                    }
                }
                // For Infinity Mode!
                else if (SceneManager.GetActiveScene().buildIndex == 3)
                {
                    if (hit.transform.tag == "Soldier")
                    {
                        // Die reads the same hit field this raycast just filled.
                        Die();
                    }
                    // Remove the rocket shortly after it is hit
                    if (hit.transform.tag == "Rocket")
                    {
                        Debug.Log("Rocket hit");
                        Destroy(hit.collider.gameObject, 0.05f);
                        Instantiate(Resources.Load<GameObject>("Prefab/Explosion"), hit.point, Quaternion.identity);
                    }
                    // Pickup HealthPack and Inscrease its Amount by 50%
                    if (hit.transform.tag == "HealthPack")
                    {
                        // The collider is turned off first so the pack stops taking raycasts while
                        // its Destroy is pending.
                        hit.transform.GetComponent<BoxCollider>().enabled = false;
                        // Health is added only below 0.9 fill, by 0.5: a bar at 0.3 becomes 0.8,
                        // while one at 0.95 gains nothing and the pack is still used up.
                        if (GameStatus.GetCanvasPanel("HudPanel").transform.FindChild("HealthBar").GetComponent<Image>().fillAmount < 0.9f)
                        {
                            GameStatus.GetCanvasPanel("HudPanel").transform.FindChild("HealthBar").GetComponent<Image>().fillAmount += 0.5f;
                        }
                        Destroy(hit.transform.gameObject);
                    }
                    if (hit.transform.tag == "Tank" || hit.transform.tag == "Drone")
                    {
                        // In scene 3 each destroyed tank or drone counts as a kill and feeds the
                        // same reward schedule as a soldier kill in Die.
                        if (GameStatus.AddHit(hitCountTank, hit.collider.gameObject) >= 5)
                        {
                            // Its BoxCollider is turned off at once, so shots fired before
                            // Deactivate runs no longer hit it.
                            hit.collider.gameObject.GetComponent<BoxCollider>().enabled = false;
                            GameObject tFlames = (GameObject)Instantiate(Resources.Load<GameObject>("Prefab/large flames"), hit.point, Quaternion.identity);
                            Destroy(tFlames, 5);
                            Invoke("Deactivate", 0);
                            hitCountTank.Remove(hit.collider.gameObject);

                            GameStatus.Killed++;
                            // Both thresholds set the same EnemyGenerator flag; Killed is compared
                            // exactly, so each matches once as Killed climbs by one.
                            if (GameStatus.Killed == Constant.WEAPON_DISPLAY_KILL)
                            {
                                EnemyGenerator.onceCalled = true;
                            }
                            if (GameStatus.Killed == Constant.DRONE_DISPLAY_KILL)
                            {
                                EnemyGenerator.onceCalled = true;
                            }
                            // Every PER_KILL kills, ammo is added through Variable, and this gun
                            // and the rocket launcher are topped up. For example, 90 rounds become
                            // 110 and are clamped to 100; at 100 nothing is added.
                            if (GameStatus.Killed % Constant.PER_KILL == 0)
                            {
                                Variable.AddMachineGunAmmo(20);
                                Variable.AddBazookAmmo(3);
                                Debug.Log("Increasing bullets in tank drone");
                                if (bullets < 100)
                                {
                                    bullets += 20;
                                    if (bullets > 100)
                                    {
                                        bullets = 100;
                                    }

                                }
                                // Below 15, three rockets are added, capped at 15. For example, 14
                                // becomes 15.
                                if (rocketLauncher.GetComponent<RLauncher>().bullets < 15)
                                {
                                    rocketLauncher.GetComponent<RLauncher>().bullets += 3;
                                }
                                if (rocketLauncher.GetComponent<RLauncher>().bullets >= 15)
                                {
                                    rocketLauncher.GetComponent<RLauncher>().bullets = 15;
                                }
                                // The bullet HUD shows Variable's text, not the bullets field of
                                // this class.
                                GameStatus.GetChild("HudPanel", "BulletTextHolder").transform.FindChild("Text").GetComponent<Text>().text = Variable.GetCurrentAmmo();
                            }
                            // A health pack spawns every PER_KILL_HEALTH kills, unless health is
                            // already at 0.9 or above.
                            if (GameStatus.Killed % Constant.PER_KILL_HEALTH == 0 && GameStatus.GetCanvasPanel("HudPanel").transform.FindChild("HealthBar").GetComponent<Image>().fillAmount < 0.9f)
                            {
                                // Random.Range with int bounds excludes the upper bound, so the
                                // pack goes to one of Position1 to Position6 under
                                // HealthPositions.
                                Instantiate(Resources.Load<GameObject>("Prefab/HealthPack"), GameObject.Find("HealthPositions").transform.FindChild("Position" + UnityEngine.Random.Range(1, 7)).position, Quaternion.identity);
                            }

                            // In this branch a tank or drone kill adds 30 CurrentPoints only in
                            // infinity mode, saved at once.
                            if (GameStatus.InfinityMode)
                            {
                                PlayerPrefs.SetInt("CurrentPoints", PlayerPrefs.GetInt("CurrentPoints") + 30);
                                PlayerPrefs.Save();
                            }
                            // Both HUD texts are refreshed from prefs after every scene 3 tank or
                            // drone kill.
                            GameStatus.GetCanvasPanel("HudPanel").transform.FindChild("CurrencyTextHolder").transform.FindChild("CurrencyText").GetComponent<Text>().text = PlayerPrefs.GetInt("CurrentScore").ToString();
                            GameStatus.GetCanvasPanel("HudPanel").transform.FindChild("ScoreTextHolder").transform.FindChild("ScoreText").GetComponent<Text>().text = PlayerPrefs.GetInt("CurrentPoints").ToString();
                            
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Handles a hit on a Soldier in scene 3. The second hit on the same soldier kills the soldier
    /// that hit currently points at.
    /// </summary>
    public void Die()
    {
        // The impact effect shows on every hit, the first, non-fatal one included.
        Instantiate(impact, hit.point, Quaternion.identity);
        if (GameStatus.AddHit(hitCount, hit.collider.gameObject) >= 2)
        {
            // Kill credit and the death animation apply only while the hit soldier's component
            // still reports alive; that flag is cleared at the end of this branch, so a repeat
            // call for the same body gives no second kill.
            if (hit.collider.gameObject.GetComponent<Soldier>().isAlive)
            {
                hit.collider.gameObject.GetComponent<Animation>().Play("Daying_on_back");
                Debug.Log(hit.collider.gameObject.GetComponent<Animation>().Play("Daying_on_back"));
                // This clears the flag on the instance made in Awake, not on the soldier that was
                // hit.
                soldier.isAlive = false;
                GameStatus.Killed++;
            }
            // These checks run whether or not Killed rose on this call.
            if (GameStatus.Killed == Constant.WEAPON_DISPLAY_KILL)
            {
                EnemyGenerator.onceCalled = true;
            }
            if (GameStatus.Killed == Constant.DRONE_DISPLAY_KILL)
            {
                EnemyGenerator.onceCalled = true;
            }
            // The hit soldier needs both a SphereCollider and a BoxCollider, or this lookup fails
            // before any scoring.
            hit.transform.GetComponent<SphereCollider>().enabled = false;
            hit.transform.GetComponent<BoxCollider>().enabled = false;
            hit.transform.GetComponent<Collider>().enabled = false;

            // EnemyKilledInf rises on every fatal hit handled here, even when Killed did not.
            PlayerPrefs.SetInt("EnemyKilledInf", PlayerPrefs.GetInt("EnemyKilledInf") + 1);

            hit.collider.gameObject.GetComponent<Animation>().Play("Daying_on_back");
            // The body is removed three seconds later, leaving time for the death animation.
            Destroy(hit.collider.gameObject, 3f);

            // Still true here whenever the soldier was alive above, since its own flag is cleared
            // only at the end, so the 10 points go with the kill credit.
            if (hit.collider.gameObject.GetComponent<Soldier>().isAlive)
            {
                PlayerPrefs.SetInt("CurrentPoints", PlayerPrefs.GetInt("CurrentPoints") + 10);
                PlayerPrefs.Save();
            }
            GameStatus.GetCanvasPanel("HudPanel").transform.FindChild("ScoreTextHolder").transform.FindChild("ScoreText").GetComponent<Text>().text = PlayerPrefs.GetInt("CurrentPoints").ToString();
            // The modulo check uses Killed as it stands, so it can match again on a call that did
            // not raise Killed. Each refill is capped: 95 rounds become 100, and 14 rockets become
            // 17 and then 15.
            if (GameStatus.Killed % Constant.PER_KILL == 0)
            {
                Variable.AddMachineGunAmmo(20);
                Variable.AddBazookAmmo(3);
                if (SceneManager.GetActiveScene().buildIndex == 3)
                {
                    Debug.Log("Increasing bullets check scene 3");
                    if (bullets < 100)
                    {
                        bullets += 20;
                        if (bullets >= 100)
                        {
                            bullets = 100;
                        }
                    }
                    if (rocketLauncher.GetComponent<RLauncher>().bullets < 15)
                    {
                        rocketLauncher.GetComponent<RLauncher>().bullets += 3;
                        if (rocketLauncher.GetComponent<RLauncher>().bullets >= 15)
                        {
                            rocketLauncher.GetComponent<RLauncher>().bullets = 15;
                        }
                    }
                }
                GameStatus.GetChild("HudPanel", "BulletTextHolder").transform.FindChild("Text").GetComponent<Text>().text = Variable.GetCurrentAmmo();
            }
            // A health pack spawns at one of Position1 to Position6 every PER_KILL_HEALTH kills
            // while health is under 0.9.
            if (GameStatus.Killed % Constant.PER_KILL_HEALTH == 0)
            {
                Debug.Log(GameStatus.Killed + " Health Pack Constant " + Constant.PER_KILL_HEALTH);
                if (GameStatus.GetCanvasPanel("HudPanel").transform.FindChild("HealthBar").GetComponent<Image>().fillAmount < 0.9f)
                {
                    Instantiate(Resources.Load<GameObject>("Prefab/HealthPack"), GameObject.Find("HealthPositions").transform.FindChild("Position" + UnityEngine.Random.Range(1, 7)).position, Quaternion.identity);
                }
            }
            // Clearing the hit soldier's flag and counter entry last marks the body as scored; its
            // colliders are already off, so raycasts no longer reach it.
            hit.collider.gameObject.GetComponent<Soldier>().isAlive = false;
            hitCount.Remove(hit.collider.gameObject);
        }
    }
    public void WaveComplete()
    {
    }
    // Wait for 1 second to show score while enemy dies 
    public IEnumerator ScoreWait()
    {
        // The reward lands one second after the kill.
        yield return new WaitForSeconds(1f);
        // Each troop kill adds 5 to CurrentScore, which drives wave progress, and 10 to
        // CurrentPoints, which the score HUD shows.
        PlayerPrefs.SetInt("CurrentScore", PlayerPrefs.GetInt("CurrentScore") + 5);
        PlayerPrefs.SetInt("CurrentPoints", PlayerPrefs.GetInt("CurrentPoints") + 10);
        GameStatus.GetCanvasPanel("HudPanel").transform.FindChild("ScoreTextHolder").transform.FindChild("ScoreText").GetComponent<UnityEngine.UI.Text>().text = PlayerPrefs.GetInt("CurrentPoints").ToString();

        // Both values are read back after the write, so overlapping coroutines each see a distinct
        // score.
        int currentScore = PlayerPrefs.GetInt("CurrentScore");
        int waveNumber = PlayerPrefs.GetInt("WavePoints");
        // The score this wave ends on, kept for ShowAd and AdCompletedPassed: Update holds cs
        // while ShowAd is waiting.
        if (!IsInvoking("ShowAd"))
        {
            cs = currentScore;
        }
        // For each level, choosen the score and how much score mean to pass 
        // This will check the score you are, if you reached the score for each level
        // It will show a add and unlock next wave/level if there is next wave/level

        if (currentScore == 15 && waveNumber == 1)
        {
            // A wave ends only on an exact match of score and wave: at 5 per kill, a wave 1 run
            // starting from 0 ends on its third kill, at 15. A score reaching a threshold during a
            // different wave triggers nothing.
            waveCompletePanel.SetActive(true);
            // The panel stays up for four seconds before ShowAd runs.
            Invoke("ShowAd", 4);
           
        }
        else if (currentScore == 40 && waveNumber == 2)
        {
            waveCompletePanel.SetActive(true);
            Invoke("ShowAd", 4);
        }
        else if (currentScore == 65 && waveNumber == 3)
        {
            waveCompletePanel.SetActive(true);
            Invoke("ShowAd", 4);
        }
        else if (currentScore == 95 && waveNumber == 4)
        {
            waveCompletePanel.SetActive(true);
            Invoke("ShowAd", 4);
        }
        else if (currentScore == 115 && waveNumber == 5)
        {
            waveCompletePanel.SetActive(true);
            Invoke("ShowAd", 4);
        }
        else if (currentScore == 150 && waveNumber == 6)
        {
            waveCompletePanel.SetActive(true);
            Invoke("ShowAd", 4);
        }



    }

    // Setting locks and unlocks ( inside AdCompletedPassed)
    public void AdCompletedPassed(object source, EventArgs args)
    {

        // Runs from the ad manager's adCompleted event. The wave select panel is reloaded and
        // shown first for every cs value, then cs picks the branch.
        GameObject.Find("Canvas").transform.FindChild("SelectWavePanel").GetComponent<WaveUnlocking>().Reload();
        GameObject.Find("Canvas").transform.FindChild("SelectWavePanel").gameObject.SetActive(true);

        // For each threshold, the first branch sets UnlockedLevelIndex to that wave's number when
        // the index is at most that number, and the next branch only reloads the panel. For
        // example, cs 65 with an index of 2 saves 3, while with an index of 5 it just reloads. A
        // cs matching no threshold changes nothing more.
        if (PlayerPrefs.GetInt("UnlockedLevelIndex") <= 1 && cs == 15)
        {
            //Show next wave panel for the next level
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

            //Show next wave panel for the next level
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

            //Show next wave panel for the next level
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

            //Show next wave panel for the next level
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

            //Show next wave panel for the next level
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
            //Show game complete panel
            Debug.Log("ULI = 6, CS = 145");
            // The last threshold, 150, ends the game: the wave panel is hidden, GameStatus is
            // marked completed and finished, and the index is saved as 6.
            waveCompletePanel.SetActive(false);
            GameStatus.GameOverStatus = "Completed";
            GameObject.Find("Canvas").transform.FindChild("GameCompletedPanel").gameObject.SetActive(true);
            GameStatus.Finished = true;
            PlayerPrefs.SetInt("UnlockedLevelIndex", 6);
            PlayerPrefs.Save();

        }
        else if (PlayerPrefs.GetInt("UnlockedLevelIndex") > 1 && cs == 150)
        {


            // With an index already above 5 at 150, only the select panel is reloaded.
            GameObject.Find("Canvas").transform.FindChild("SelectWavePanel").GetComponent<WaveUnlocking>().Reload();
        }

    }
    /// <summary>
    /// Runs by Invoke four seconds after a wave ends.
    /// </summary>
    public void ShowAd()
    {

        // If an interstitial is ready it is shown and nothing is unlocked in this method;
        // unlocking then depends on AdCompletedPassed running through adCompleted.
        if (adManager.IsInterstitialLoaded())
        {
            adManager.ShowInterstitial();
            return;
        }
        // Without a loaded ad, the same threshold chain as AdCompletedPassed runs at once, except
        // that the select panel is only reloaded, not made active.
        if (PlayerPrefs.GetInt("UnlockedLevelIndex") <= 1 && cs == 15)
        {
            //Show next wave panel for the next level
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
            //Show next wave panel for the next level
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
            //Show next wave panel for the next level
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

            //Show next wave panel for the next level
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
            //Show next wave panel for the next level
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
            //Show game complete panel
            Debug.Log("ULI = 6, CS = 145");
            // At 150 with an index up to 5, the game-complete panel replaces the wave panel here
            // too.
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
