/*
 * Drives an enemy tank that faces the object tagged "Player" and drives toward it until within 125
 * units, then fires on a timer. Each time more than 5 seconds have accumulated in range, it either
 * spawns a rocket aimed near the player or, once the stored "CurrentScore" reaches 115, disables
 * the collider of one rocket clone found by name. A static lock flag shared by all tanks pauses
 * this behaviour. Die counts hits and, at ten, kills the tank; in infinity mode it also advances
 * the kill count, hands out rewards at thresholds and refreshes the HUD text.
 */
using UnityEngine;
using UnityEngine.UI;

public class Tank : MonoBehaviour
{
    GameObject Rocket;
    /// <summary>
    /// While true, the fire timer stops advancing; Reload and Fire both clear it.
    /// </summary>
    bool fired;
    float fireTime;
    public int hitCount;
    public bool destroyed;
    /// <summary>
    /// Static, so Lock or Unlock on any tank stops or resumes movement and firing for every tank.
    /// </summary>
    public static bool locked = false;
    public static bool newGame;
    public void Reload()
    {
        fired = false;
    }
    /// <summary>
    /// Runs a tag search on every access, and Update reads it several times per frame.
    /// </summary>
    public GameObject Player { get { return GameObject.FindWithTag("Player"); } }
    void Start()
    {
        Rocket = Resources.Load<GameObject>("Prefab/Rocket");
    }
    void Update()
    {
        if (!destroyed)
        {
            if (!locked)
            {
                
                if (!GameStatus.InfinityMode)
                {
                    // In infinity mode the tank keeps its current facing, so the forward Translate
                    // below moves it along that heading rather than toward the player.
                    this.transform.LookAt(Player.transform);
                }
                float distance = Vector3.Distance(Player.transform.position, this.transform.position);
                // At a distance of 200, for example, the tank moves 24 units per second along its
                // local z axis; at 125 or less it stops and starts timing.
                if (distance > 125)
                {
                    this.transform.Translate(0, 0, 24 * Time.deltaTime);
                }
                else if (!fired)
                {
                    fireTime += Time.deltaTime;
                    if (fireTime > 5)
                    {
                        if (PlayerPrefs.GetInt("CurrentScore") < 115)
                        {
                            Transform firingPosition = this.transform.FindChild("Tiger").FindChild("Turret").FindChild("FiringPosition");
                            GameObject rocket = Instantiate(Rocket, firingPosition.position, firingPosition.rotation) as GameObject;
                            // Each coordinate is drawn from [p, p+1.5]; a player at x=10 gives an
                            // aim x between 10 and 11.5, so shots land slightly off.
                            rocket.transform.LookAt(new Vector3(Random.Range(Player.transform.position.x, Player.transform.position.x + 1.5f), Random.Range(Player.transform.position.y, Player.transform.position.y + 1.5f), Random.Range(Player.transform.position.z, Player.transform.position.z + 1.5f)));
                        }
                        else if (PlayerPrefs.GetInt("CurrentScore") >= 115)
                        {
                            // Find returns only one match, so with several clones only one loses
                            // its collider.
                            if (GameObject.Find("Rocket(Clone)") != null)
                            {
                                if (GameObject.Find("Rocket(Clone)").GetComponent<Collider>().enabled == true)
                                {
                                    GameObject.Find("Rocket(Clone)").GetComponent<Collider>().enabled = false;
                                }
                            }
                        }
                        // The timer resets whether or not a rocket was spawned.
                        fireTime = 0;
                    }
                }
            }
        }
    }
    public void Fire()
    {
        fired = false;
    }
    public void Lock()
    {
        locked = true;
    }
    public void Unlock()
    {
        locked = false;
    }
    public void Deactivate()
    {
        this.gameObject.SetActive(false);
    }
    public void Die(Vector3 hitPoint, bool mustDie)
    {
        if (mustDie == false)
        {
            hitCount += 1;
        }
        else
        {
            // Setting 15 crosses the threshold of 10 in a single call, while ordinary hits need
            // ten calls.
            hitCount = 15;
        }

        if (hitCount >= 10)
        {
            // Turning off the collider stops further hits on this tank before it is deactivated.
            this.GetComponent<BoxCollider>().enabled = false;
            var flames = Instantiate(Resources.Load<GameObject>("Prefab/large flames"), hitPoint, Quaternion.identity);
            Destroy(flames, 5.0f);
            destroyed = true;
            Invoke("Deactivate", 0f);

            if (GameStatus.InfinityMode)
            {
                GameStatus.Killed++;
                // Reaching either display threshold sets the same flag on EnemyGenerator.
                if (GameStatus.Killed == Constant.WEAPON_DISPLAY_KILL)
                {
                    EnemyGenerator.onceCalled = true;
                }
                if (GameStatus.Killed == Constant.DRONE_DISPLAY_KILL)
                {
                    EnemyGenerator.onceCalled = true;
                }
                // Ammo is added and the ammo text refreshed on every multiple of PER_KILL kills.
                if (GameStatus.Killed % Constant.PER_KILL == 0)
                {
                    Variable.AddMachineGunAmmo(20);
                    Variable.AddBazookAmmo(3);
                    GameStatus.GetChild("HudPanel", "BulletTextHolder").transform.FindChild("Text").GetComponent<Text>().text = Variable.GetCurrentAmmo();
                }
                if (GameStatus.Killed % Constant.PER_KILL_HEALTH == 0)
                {
                    // A health pack appears only when the health bar is under 90% full; the
                    // integer Random.Range(1, 7) excludes 7, so it picks Position1 to Position6.
                    if (GameStatus.GetCanvasPanel("HudPanel").transform.FindChild("HealthBar").GetComponent<Image>().fillAmount < 0.9f)
                    {

                        Instantiate(Resources.Load<GameObject>("Prefab/HealthPack"), GameObject.Find("HealthPositions").transform.FindChild("Position" + Random.Range(1, 7)).position, Quaternion.identity);
                    }
                }

                if (GameStatus.InfinityMode)
                {
                    // Adds 20 points per kill and saves them right away.
                    PlayerPrefs.SetInt("CurrentPoints", PlayerPrefs.GetInt("CurrentPoints") + 20);
                    PlayerPrefs.Save();
                }
                GameStatus.GetCanvasPanel("HudPanel").transform.FindChild("CurrencyTextHolder").transform.FindChild("CurrencyText").GetComponent<Text>().text = PlayerPrefs.GetInt("CurrentScore").ToString();
                GameStatus.GetCanvasPanel("HudPanel").transform.FindChild("ScoreTextHolder").transform.FindChild("ScoreText").GetComponent<Text>().text = PlayerPrefs.GetInt("CurrentPoints").ToString();
            }
        }
    }
}
