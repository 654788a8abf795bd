/*
 * Runs a rocket launcher weapon: X fires when the fire-rate timer allows and ammo remains, and
 * each shot plays sound and animation, spends a round and raycasts from the main camera. What the
 * ray hit is then handled by tag and scene build index. In scene 2, named marine troops die and
 * ScoreWait adds their score a second later; scene 3 covers soldiers, rockets, health packs, tanks
 * and drones, with kill counting and ammo and health-pack rewards. ScoreWait spots a wave's end
 * from fixed CurrentScore and WavePoints pairs, shows the wave panel and schedules ShowAd. ShowAd
 * either shows an interstitial, whose completion event leads back into ShowAd, or records the wave
 * unlock in PlayerPrefs.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class RLauncher : MonoBehaviour
{

    /// <summary>
    /// Last raycast result. Deactivate and Die take no parameters and act on the object FireScript
    /// stored here.
    /// </summary>
    RaycastHit hit;
    Ray ray;
    int hitCountR = 0;
    int hitCountG = 0;
    int hitCountS = 0;
    int hitCount = 0;
    /// <summary>
    /// CurrentScore snapshot that ShowAd matches against 15, 40, 65, 95, 115 and 150 to pick which
    /// wave to unlock.
    /// </summary>
    int cs;
    int wavePoints;
    /// <summary>
    /// Rocket rounds. Update adds 10 once they run out and the fire sound has stopped, and kill
    /// rewards add 3 up to a cap of 15.
    /// </summary>
    public int bullets = 15;
    GameObject Player;
    public GameObject impact;
    Animation anim;
    AudioSource audioSource;
    public AudioClip fireClip;
    Soldier soldier;
    /// <summary>
    /// Time.time after which the next shot may fire; RLFire sets it to the current time plus
    /// fireRate.
    /// </summary>
    public float nextFire;
    public float fireRate;
    public Text remainingBullets;
    public GameObject waveCompletePanel;
    public GameObject machineGun;
    public SimpleGoogleAdmobScript adManager;

    void Awake()
    {
        // A finished interstitial then runs AdCompletedPassed, which calls ShowAd again for the
        // unlock. adManager must be assigned before Awake runs, or this line throws.
        adManager.adCompleted += AdCompletedPassed;
        adManager.HideBanner();
        soldier = new Soldier();

        anim = this.gameObject.GetComponent<Animation>();
        audioSource = this.gameObject.GetComponent<AudioSource>();
       
    }
    // Use this for initialization
    void Start()
    {
        Player = GameObject.FindGameObjectWithTag("Player");
    }

    // Update is called once per frame
    void Update()
    {

        // Refreshed every frame so the label tracks bullets changed by firing, refills and
        // rewards.
        remainingBullets.text = bullets.ToString();

       
            // Cached each frame because ShowAd reads cs when it is invoked later; held while ShowAd
            // is waiting, so a later kill does not change the wave's score.
            if (!IsInvoking("ShowAd"))
            {
                cs = PlayerPrefs.GetInt("CurrentScore");
            }
            wavePoints = PlayerPrefs.GetInt("WavePoints");
   

        // Only while the HUD is shown; the currency label mirrors CurrentScore from PlayerPrefs.
        if (GameStatus.GetChild("Canvas","HudPanel").activeSelf)
        {
            GameStatus.GetChild("HudPanel", "CurrencyTextHolder").transform.FindChild("CurrencyText").GetComponent<Text>().text = PlayerPrefs.GetInt("CurrentScore").ToString();
        }

        // Acts on key release, so one press fires at most once.
        if (Input.GetKeyUp(KeyCode.X))
        {
            RLFire();
        }
        // Waits until this object's AudioSource is not playing before the refill, so a magazine
        // emptied to 0 becomes 10.
        if (bullets <= 0 && !this.gameObject.GetComponent<AudioSource>().isPlaying)
        {
            bullets += 10;
        }
    }
    public void RLFire()
    {
        // Both checks gate the shot. With fireRate 0.5, a shot at Time.time 3.0 blocks further
        // shots until after 3.5; an empty magazine leaves nextFire unchanged.
        if (Time.time > nextFire)
        {
            if (bullets > 0)
            {
                nextFire = Time.time + fireRate;
                FireScript();
            }
        }
    }
    public void Deactivate()
    {

        // Deactivates the object holding the hit collider, then turns off its BoxCollider. That
        // object must carry a BoxCollider, or the GetComponent result is null and this throws.
        hit.collider.gameObject.SetActive(false);
        if (hit.collider.gameObject.GetComponent<BoxCollider>().enabled == true)
        {
            hit.collider.gameObject.GetComponent<BoxCollider>().enabled = false;
        }
    }
    public void FireScript()
    {


        // Checked again because FireScript is public and can be called without RLFire's gate.
        if (bullets > 0)
        {
            audioSource.PlayOneShot(fireClip);
            anim.CrossFade("Shoot");
            bullets--;

            // Unlimited range from the camera along its view, so the shot goes where the player
            // looks.
            if (Physics.Raycast(Camera.main.transform.position, Camera.main.transform.forward, out hit, Mathf.Infinity))
            {
                // The impact effect spawns at the hit object's pivot, while the flames and
                // explosions below use the contact point hit.point.
                Instantiate(impact, hit.transform.position, Quaternion.identity);
                // Outside scene 3; scene 3 handles tanks and rockets in its own branch below.
                if ((hit.transform.tag == "Tank" || hit.transform.tag == "Drone") && SceneManager.GetActiveScene().buildIndex != 3)
                {

               
                    // Flames are removed after 5 seconds. The target is turned off through
                    // Deactivate on a zero-delay Invoke, which runs after this call rather than
                    // inside it.
                    GameObject flames = Instantiate(Resources.Load<GameObject>("Prefab/large flames"), hit.point, Quaternion.identity) as GameObject;
                    Destroy(flames, 5);
                    Invoke("Deactivate", 0);
                }
                if (hit.transform.tag == "Rocket" && SceneManager.GetActiveScene().buildIndex != 3)
                {
                    Debug.Log("Rocket hit");
                    // The rocket is removed after 0.05 s, with an explosion at the contact point.
                    Destroy(hit.collider.gameObject, .05f);
                    Instantiate(Resources.Load<GameObject>("Prefab/Explosion"), hit.point, Quaternion.identity);

                }
                // Enemy tags are handled only in build index 2, and the else-if takes scene 3 for
                // other tags. An Enemy-tagged hit in scene 3 enters this branch, fails the scene
                // test and so gets no handling.
                if (hit.transform.tag == "Enemy" || hit.transform.tag == "Enemy22" || hit.transform.tag == "Enemy21" || hit.transform.tag == "Enemy31" || hit.transform.tag == "Enemy32")
                {
                   if (SceneManager.GetActiveScene().buildIndex == 2)
                   {


                        // The three troop names differ only in death animation and in which
                        // counter is reset. Each adds a kill to EnemiesKilled, stops iMove, turns
                        // off the colliders and the Test component, then starts ScoreWait.
                        if (hit.transform.gameObject.name == "Marine_Troop_rifle")
                        {
                            hit.collider.gameObject.GetComponent<Animation>().Play("Daying_on_belt");
                            PlayerPrefs.SetInt("EnemiesKilled", PlayerPrefs.GetInt("EnemiesKilled") + 1);
                            hit.collider.gameObject.GetComponent<iMove>().Stop();
                            // With the colliders off, later rays pass through the dying troop, so
                            // each one is counted and scored once.
                            hit.collider.enabled = false;
                            hit.collider.gameObject.GetComponent<BoxCollider>().enabled = false;
                            hit.collider.gameObject.GetComponent<Test>().enabled = false;
                            hitCountR = 0;
                            StartCoroutine("ScoreWait");

                        }
                        else if (hit.transform.gameObject.name == "Marine_Troop_gun")
                        {
                            hit.collider.gameObject.GetComponent<Animation>().Play("MG_Die_on_belt");
                            PlayerPrefs.SetInt("EnemiesKilled", PlayerPrefs.GetInt("EnemiesKilled") + 1);
                            hit.collider.gameObject.GetComponent<iMove>().Stop();
                            hit.collider.enabled = false;
                            hit.collider.gameObject.GetComponent<BoxCollider>().enabled = false;
                            hit.collider.gameObject.GetComponent<Test>().enabled = false;
                            hitCountG = 0;
                            StartCoroutine("ScoreWait");


                        }
                        else if (hit.transform.gameObject.name == "Marine_Troop_sniper")
                        {
                            hit.collider.gameObject.GetComponent<Animation>().Play("Die");
                            PlayerPrefs.SetInt("EnemiesKilled", PlayerPrefs.GetInt("EnemiesKilled") + 1);
                            hit.collider.gameObject.GetComponent<iMove>().Stop();
                            hit.collider.enabled = false;
                            hit.collider.gameObject.GetComponent<BoxCollider>().enabled = false;
                            hit.collider.gameObject.GetComponent<Test>().enabled = false;
                            hitCountS = 0;
                            StartCoroutine("ScoreWait");


                        }
                   }
                }
                else if(SceneManager.GetActiveScene().buildIndex == 3)
                {
                    // Soldier hits go to Die, which reads the same hit field.
                    if (hit.transform.tag == "Soldier")
                    {
                        Die();
                    }
                    if (hit.transform.tag == "Rocket")
                    {
                        Debug.Log("Rocket hit");
                        Destroy(hit.collider.gameObject, .05f);
                        Instantiate(Resources.Load<GameObject>("Prefab/Explosion"), hit.point, Quaternion.identity);

                    }
                    if (hit.transform.tag == "HealthPack")
                    {
                        // The collider goes off first so another ray can't collect the pack again
                        // before Destroy takes effect.
                        hit.transform.GetComponent<BoxCollider>().enabled = false;
                        // Adds half a bar only below 0.9. At 0.6 the bar becomes 1.0, since
                        // fillAmount is clamped from 1.1; at 0.95 nothing is added, but the pack
                        // is still used up.
                        if (GameStatus.GetCanvasPanel("HudPanel").transform.FindChild("HealthBar").GetComponent<Image>().fillAmount < 0.9f)
                        {
                            GameStatus.GetCanvasPanel("HudPanel").transform.FindChild("HealthBar").GetComponent<Image>().fillAmount = GameStatus.GetCanvasPanel("HudPanel").transform.FindChild("HealthBar").GetComponent<Image>().fillAmount + 0.5f;

                        }
                        Destroy(hit.transform.gameObject);

                    }
                    // Unlike the tank branch outside scene 3, this one counts the kill and hands
                    // out rewards.
                    if (hit.transform.tag == "Tank" || hit.transform.tag == "Drone")
                    {
                        hit.collider.gameObject.GetComponent<BoxCollider>().enabled = false;

                        
                        GameObject flames = Instantiate(Resources.Load<GameObject>("Prefab/large flames"), hit.point, Quaternion.identity) as GameObject;
                        Destroy(flames, 5);
                        Invoke("Deactivate", 0);
                        GameStatus.Killed++;
                        // Both thresholds set the same EnemyGenerator flag, only when the kill
                        // count equals them exactly.
                        if (GameStatus.Killed == Constant.WEAPON_DISPLAY_KILL)
                        {
                            EnemyGenerator.onceCalled = true;
                        }
                        if (GameStatus.Killed == Constant.DRONE_DISPLAY_KILL)
                        {
                            EnemyGenerator.onceCalled = true;
                        }

                        // Every PER_KILL-th kill adds to the Variable ammo counters shown in the
                        // HUD text, adds 3 rockets capped at 15 (13 becomes 15), and adds 20
                        // machine-gun rounds capped at 100.
                        if (GameStatus.Killed % Constant.PER_KILL == 0)
                        {

                            Variable.AddMachineGunAmmo(20);
                            Variable.AddBazookAmmo(3);

                            if (bullets < 15)
                            {
                                bullets = bullets + 3;
                                if (bullets >= 15)
                                {
                                    bullets = 15;
                                }
                            }
                            if (machineGun.GetComponent<MGun>().bullets < 100)
                            {
                                machineGun.GetComponent<MGun>().bullets = machineGun.GetComponent<MGun>().bullets + 20;
                                if (machineGun.GetComponent<MGun>().bullets >= 100)
                                {
                                    machineGun.GetComponent<MGun>().bullets = 100;
                                }
                            }
                            GameStatus.GetChild("HudPanel", "BulletTextHolder").transform.FindChild("Text").GetComponent<Text>().text = Variable.GetCurrentAmmo();
                        }

                        // Every PER_KILL_HEALTH-th kill, if the bar is below 0.9, spawns a health
                        // pack at a random child Position1 to Position6 of HealthPositions.
                        // Random.Range with ints leaves out the upper bound 7.
                        if (GameStatus.Killed % Constant.PER_KILL_HEALTH == 0)
                        {
                            if (GameStatus.GetCanvasPanel("HudPanel").transform.FindChild("HealthBar").GetComponent<Image>().fillAmount < 0.9f)
                            {
                                Instantiate(Resources.Load<GameObject>("Prefab/HealthPack"), GameObject.Find("HealthPositions").transform.FindChild("Position" + UnityEngine.Random.Range(1, 7)).position, Quaternion.identity);
                            }

                        }

                        // Infinity mode pays 30 points for each tank or drone and saves them at
                        // once.
                        if (GameStatus.InfinityMode)
                        {
                            PlayerPrefs.SetInt("CurrentPoints", PlayerPrefs.GetInt("CurrentPoints") + 30);
                            PlayerPrefs.Save();
                        }

                        ((GameStatus.GetCanvasPanel("HudPanel").transform.FindChild("CurrencyTextHolder")).transform.FindChild("CurrencyText")).GetComponent<Text>().text = (PlayerPrefs.GetInt("CurrentScore")).ToString();
                        ((GameStatus.GetCanvasPanel("HudPanel").transform.FindChild("ScoreTextHolder")).transform.FindChild("ScoreText")).GetComponent<Text>().text = (PlayerPrefs.GetInt("CurrentPoints")).ToString();



                    }
                }
            }
        }
    }
    /// <summary>
    /// Kills the soldier held in hit. The kill counts only if its Soldier component still had
    /// isAlive set. Its colliders then go off, EnemyKilledInf rises, the death animation plays, and
    /// the object is destroyed after 3 seconds.
    /// </summary>
    public void Die()
    {
        Instantiate(impact, hit.point, Quaternion.identity);

        if (hit.collider.gameObject.GetComponent<Soldier>().isAlive == true)
        {


            hit.collider.gameObject.GetComponent<Animation>().Play("Daying_on_belt");
            // Play is called a second time here to log its bool result.
            Debug.Log(hit.collider.gameObject.GetComponent<Animation>().Play("Daying_on_belt"));
            // This clears the separate soldier instance made in Awake, not the hit soldier's
            // component.
            soldier.isAlive = false;
            GameStatus.Killed++;
        }
        if (GameStatus.Killed == Constant.WEAPON_DISPLAY_KILL)
        {
            EnemyGenerator.onceCalled = true;
        }
        if (GameStatus.Killed == Constant.DRONE_DISPLAY_KILL)
        {
            EnemyGenerator.onceCalled = true;
        }
        // The hit object needs both a SphereCollider and a BoxCollider, or these calls throw.
        // GetComponent<Collider> returns the first collider of any type, which may be one already
        // turned off.
        hit.transform.GetComponent<SphereCollider>().enabled = false;
        hit.transform.GetComponent<BoxCollider>().enabled = false;
        hit.transform.GetComponent<Collider>().enabled = false;
        PlayerPrefs.SetInt("EnemyKilledInf", PlayerPrefs.GetInt("EnemyKilledInf") + 1);
        hit.collider.gameObject.GetComponent<Animation>().Play("Daying_on_belt");
        // The object survives until the 3-second delay ends, so the rest of this method can still
        // read its components.
        Destroy(hit.collider.gameObject, 3);

        // The component's flag is cleared only at the end of Die, so this still sees the value
        // tested above. The 10 points are paid just on the hit that killed the soldier.
        if (hit.collider.gameObject.GetComponent<Soldier>().isAlive == true)
        {
            PlayerPrefs.SetInt("CurrentPoints", PlayerPrefs.GetInt("CurrentPoints") + 10);
            PlayerPrefs.Save();
        }
        ((GameStatus.GetCanvasPanel("HudPanel").transform.FindChild("ScoreTextHolder")).transform.FindChild("ScoreText")).GetComponent<Text>().text = (PlayerPrefs.GetInt("CurrentPoints")).ToString();
        // Same reward rules as the tank and drone branch in FireScript.
        if (GameStatus.Killed % Constant.PER_KILL == 0)
        {
            Variable.AddMachineGunAmmo(20);
            Variable.AddBazookAmmo(3);

            if (bullets < 15)
            {
                bullets = bullets + 3;
                if (bullets >= 15)
                {
                    bullets = 15;
                }
            }
            if (machineGun.GetComponent<MGun>().bullets < 100)
            {
                machineGun.GetComponent<MGun>().bullets = machineGun.GetComponent<MGun>().bullets + 20;
                if (machineGun.GetComponent<MGun>().bullets >= 100)
                {
                    machineGun.GetComponent<MGun>().bullets = 100;
                }
            }
            GameStatus.GetChild("HudPanel", "BulletTextHolder").transform.FindChild("Text").GetComponent<Text>().text = Variable.GetCurrentAmmo();
        }
        if (GameStatus.Killed % Constant.PER_KILL_HEALTH == 0)
        {
            Debug.Log(GameStatus.Killed + " Health Pack Constant " + Constant.PER_KILL_HEALTH);
            if (GameStatus.GetCanvasPanel("HudPanel").transform.FindChild("HealthBar").GetComponent<Image>().fillAmount < 0.9f)
            {
                Instantiate(Resources.Load<GameObject>("Prefab/HealthPack"), GameObject.Find("HealthPositions").transform.FindChild("Position" + UnityEngine.Random.Range(1, 7)).position, Quaternion.identity);
            }

        }

        // Cleared last, after both isAlive tests, so later hits on this soldier neither count a
        // kill nor pay points.
        hit.collider.gameObject.GetComponent<Soldier>().isAlive = false;

        hitCount = 0;
    }

    /// <summary>
    /// One second after a scene-2 kill, adds 5 to CurrentScore and 10 to CurrentPoints, then checks
    /// whether the new score ends a wave.
    /// </summary>
    public IEnumerator ScoreWait()
    {
        yield return new WaitForSeconds(1f);
       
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


        // Each wave ends at an exact total score (15, 40, 65, 95, 115, 150) paired with WavePoints
        // 1 to 6. At 5 per kill, wave 1 takes 3 kills and wave 2 another 5. A score that equals no
        // mark, or a mark with the wrong WavePoints, shows nothing.
        if (currentScore == 15)
        {
            if (waveNumber == 1)
            {



                waveCompletePanel.SetActive(true);

                // The wave panel stays up for 4 seconds before ShowAd runs.
                Invoke("ShowAd", 4);
            }

        }
        else if (currentScore == 40)
        {
            if (waveNumber == 2)
            {
                waveCompletePanel.SetActive(true);

                Invoke("ShowAd", 4);
            }

        }
        else if (currentScore == 65)
        {
            if (waveNumber == 3)
            {
                waveCompletePanel.SetActive(true);

                Invoke("ShowAd", 4);
            }

        }
        else if (currentScore == 95)
        {
            if (waveNumber == 4)
            {
                waveCompletePanel.SetActive(true);

                Invoke("ShowAd", 4);
            }
        }
        else if (currentScore == 115)
        {
            if (waveNumber == 5)
            {
                waveCompletePanel.SetActive(true);


                Invoke("ShowAd", 4);
            }

        }
        else if (currentScore == 150)
        {
            if (waveNumber == 6)
            {
                waveCompletePanel.SetActive(true);

                Invoke("ShowAd", 4);
            }

        }
       
    }

    /// <summary>
    /// After an interstitial closes, the wave select panel is refreshed and shown, and the wave's
    /// unlock runs: the ad is used up by now, so ShowAd takes its no-ad branches.
    /// </summary>
    public void AdCompletedPassed(System.Object source, EventArgs args)
    {
        ((GameObject.Find("Canvas").transform.FindChild("SelectWavePanel"))).GetComponent<WaveUnlocking>().Reload();
        ((GameObject.Find("Canvas").transform.FindChild("SelectWavePanel"))).gameObject.SetActive(true);
        ((GameObject.Find("Canvas").transform.FindChild("SelectWavePanel"))).GetComponent<WaveUnlocking>().Reload();
        ((GameObject.Find("Canvas").transform.FindChild("SelectWavePanel"))).gameObject.SetActive(true);
        ShowAd();
    }

    /// <summary>
    /// Takes one branch. An interstitial is shown if one is loaded; otherwise the branch for cs
    /// runs. For each wave mark, an UnlockedLevelIndex at or below that wave number (at or below 5
    /// for the last mark) reloads the wave panel and stores the wave number, and a higher index
    /// only reloads. A cs matching no mark does nothing.
    /// </summary>
    public void ShowAd()
    {
        if (adManager.IsInterstitialLoaded())
        {
            adManager.ShowInterstitial();
        }
        else if (PlayerPrefs.GetInt("UnlockedLevelIndex") <= 1 && cs == 15)
        {
            Debug.Log("ULI = 1, CS = 15");
            ((GameObject.Find("Canvas").transform.FindChild("SelectWavePanel"))).GetComponent<WaveUnlocking>().Reload();

            PlayerPrefs.SetInt("UnlockedLevelIndex", 1);
            PlayerPrefs.Save();

        }
        else if (PlayerPrefs.GetInt("UnlockedLevelIndex") > 1 && cs == 15)
        {
            ((GameObject.Find("Canvas").transform.FindChild("SelectWavePanel"))).GetComponent<WaveUnlocking>().Reload();
        }

        // Place for 40
        else if (PlayerPrefs.GetInt("UnlockedLevelIndex") <= 2 && cs == 40)
        {
            Debug.Log("ULI = 2, CS = 40");
            ((GameObject.Find("Canvas").transform.FindChild("SelectWavePanel"))).GetComponent<WaveUnlocking>().Reload();
            Debug.Log("Setting locks and unlocks");



            PlayerPrefs.SetInt("UnlockedLevelIndex", 2);
            PlayerPrefs.Save();



        }
        else if (PlayerPrefs.GetInt("UnlockedLevelIndex") > 1 && cs == 40)
        {
            ((GameObject.Find("Canvas").transform.FindChild("SelectWavePanel"))).GetComponent<WaveUnlocking>().Reload();
        }

        // Place for 65
        else if (PlayerPrefs.GetInt("UnlockedLevelIndex") <= 3 && cs == 65)
        {
            Debug.Log("ULI = 3, CS = 65");
            ((GameObject.Find("Canvas").transform.FindChild("SelectWavePanel"))).GetComponent<WaveUnlocking>().Reload();

            PlayerPrefs.SetInt("UnlockedLevelIndex", 3);
            PlayerPrefs.Save();

        }
        else if (PlayerPrefs.GetInt("UnlockedLevelIndex") > 1 && cs == 65)
        {
            ((GameObject.Find("Canvas").transform.FindChild("SelectWavePanel"))).GetComponent<WaveUnlocking>().Reload();
        }


        // Place for 95
        else if (PlayerPrefs.GetInt("UnlockedLevelIndex") <= 4 && cs == 95)
        {
            Debug.Log("ULI = 4, CS = 95");
            ((GameObject.Find("Canvas").transform.FindChild("SelectWavePanel"))).GetComponent<WaveUnlocking>().Reload();

            PlayerPrefs.SetInt("UnlockedLevelIndex", 4);
            PlayerPrefs.Save();

        }
        else if (PlayerPrefs.GetInt("UnlockedLevelIndex") > 1 && cs == 95)
        {
            ((GameObject.Find("Canvas").transform.FindChild("SelectWavePanel"))).GetComponent<WaveUnlocking>().Reload();
        }

        // Place for 115
        else if (PlayerPrefs.GetInt("UnlockedLevelIndex") <= 5 && cs == 115)
        {
            Debug.Log("ULI = 5, CS = 115");
            ((GameObject.Find("Canvas").transform.FindChild("SelectWavePanel"))).GetComponent<WaveUnlocking>().Reload();

            PlayerPrefs.SetInt("UnlockedLevelIndex", 5);
            PlayerPrefs.Save();

        }
        else if (PlayerPrefs.GetInt("UnlockedLevelIndex") > 1 && cs == 115)
        {
            ((GameObject.Find("Canvas").transform.FindChild("SelectWavePanel"))).GetComponent<WaveUnlocking>().Reload();
        }

        // Place for 150
        else if (PlayerPrefs.GetInt("UnlockedLevelIndex") <= 5 && cs == 150)
        {
            Debug.Log("ULI = 6, CS = 145");

            // The last mark ends the game: the wave panel is swapped for the completed panel, and
            // the status is set to Completed and Finished.
            waveCompletePanel.SetActive(false);
            GameStatus.GameOverStatus = "Completed";
            GameObject.Find("Canvas").transform.FindChild("GameCompletedPanel").gameObject.SetActive(true);
            GameStatus.Finished = true;

            PlayerPrefs.SetInt("UnlockedLevelIndex", 6);
            PlayerPrefs.Save();

        }
        else if (PlayerPrefs.GetInt("UnlockedLevelIndex") > 1 && cs == 150)
        {
            ((GameObject.Find("Canvas").transform.FindChild("SelectWavePanel"))).GetComponent<WaveUnlocking>().Reload();
        }
    }
}
