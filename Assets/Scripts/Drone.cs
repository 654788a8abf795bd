/*
 * Flies a drone forward that, once within 100 units of the player, fires one rocket at it and
 * turns toward a random look-at point; beyond 500 units it returns to a fixed start pose facing
 * the player and is rearmed. Die counts hits, and the fifth disables and deactivates the drone; in
 * infinity mode each such kill also updates the kill count, rewards, points and HUD text.
 */
using UnityEngine;

public class Drone : MonoBehaviour {


	/// <summary>
	/// Start pose restored when the drone flies out of range.
	/// </summary>
	Vector3 InitPosition = new Vector3(370.9818f,46.32749f,19.6437f);
    Vector3 InitRotation = new Vector3(0, 270, 0);
    
    /// <summary>
    /// Z values for the look-at point, one picked at random after each shot; the second table
    /// replaces the first in infinity mode.
    /// </summary>
    float[] lookAtZ = new float[4] { 229, -229,710,-710 };
    float[] infinityLookAtZ = new float[4] { -5, -150,  -116 , -136  };

    
    

    GameObject Rocket;

    GameObject Player
    {
        get
        {
            return GameObject.FindWithTag("Player");
        }
    }
	

    public void GenerateLookAtPoint()
    {
        // Int Random.Range excludes its upper bound, so indices 0 to 3 reach all four entries.
        toLookAt = new Vector3(354f, 172f, lookAtZ[Random.Range(0, 4)]);

        if(GameStatus.InfinityMode)
        {
            toLookAt = new Vector3(354f, 172f, infinityLookAtZ[Random.Range(0, 4)]);
        }
      
    }

    void Start()
    {       
        Rocket = Resources.Load<GameObject>("Prefab/Rocket");       
    }

    /// <summary>
    /// Cleared only by Rearm, so the drone fires once per approach.
    /// </summary>
    bool fired;

    int hitCount=0;

    Vector3 toLookAt;

    GameObject rocket;
	// Update is called once per frame
    void Update()
    {        
        transform.Translate(0, 0, 30 * Time.deltaTime);      
      
        float d = Vector3.Distance(Player.transform.position, transform.position);

        if (d < 100)
        {
            // Rockets are fired only while CurrentScore is below 140; above 140 any live rocket's
            // collider is disabled instead, and at exactly 140 neither branch runs.
            if (!fired&&PlayerPrefs.GetInt("CurrentScore")<140)
            {
                rocket = Instantiate(Rocket, transform.FindChild("Drone").transform.FindChild("FiringPosition").transform.position,
                    transform.FindChild("Drone").transform.FindChild("FiringPosition").transform.rotation) as GameObject;

                rocket.transform.LookAt(Player.transform.position);
                fired = true;
                GenerateLookAtPoint();
            }
            else if(PlayerPrefs.GetInt("CurrentScore")>140)
            {
                if(GameObject.Find("Rocket(Clone)")!=null&&GameObject.Find("Rocket(Clone)")!=null)
                {
                    GameObject.Find("Rocket(Clone)").GetComponent<Collider>().enabled = false;                
                }
            }

            Helper.SmoothLookAt(transform, toLookAt, true, true, true, 50);                       
        }

        // The return aim is levelled at the start height so the drone does not pitch toward the
        // player.
        if (d > 500)
        {
            transform.position = InitPosition;
            transform.localEulerAngles = InitRotation;
            Vector3 playerPos = Player.transform.position;
            playerPos.y = 46.32749f;
            transform.LookAt(playerPos);
            Rearm();
        }

      

    }
	
	void Rearm()
	{
        fired = false;
	}

    public void Deactivate()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Example: normal hits 1 to 4 only spawn explosions and the fifth takes the drone down, while
    /// mustDie sets the count to 10 so one call is enough.
    /// </summary>
    public void Die(Vector3 hitPoint,bool mustDie)
    {
        if(!mustDie)
        {
            hitCount++;
        }
        else
        {
            hitCount = 10;
        }
       

        Instantiate(Resources.Load<GameObject>("Prefab/Explosion"), hitPoint, Quaternion.identity);

        if (hitCount >= 5)
        {
            GetComponent<BoxCollider>().enabled = false;
            GameObject flames= Instantiate(Resources.Load<GameObject>("Prefab/large flames"), hitPoint, Quaternion.identity) as GameObject;
            Destroy(flames,5);
            Debug.Log("Deactivating drones C#");
            Invoke("Deactivate", 0.0f);

            if (GameStatus.InfinityMode)
            {
                GameStatus.Killed += 1;
                if (GameStatus.Killed == Constant.WEAPON_DISPLAY_KILL)
                {
                    EnemyGenerator.onceCalled = true;
                }
                if (GameStatus.Killed == Constant.DRONE_DISPLAY_KILL)
                {
                    EnemyGenerator.onceCalled = true;
                }


                // Every PER_KILL kills add 20 machine gun and 3 bazooka rounds and refresh the
                // ammo text.
                if (GameStatus.Killed % Constant.PER_KILL == 0)
                {
                    Variable.AddMachineGunAmmo(20);
                    Variable.AddBazookAmmo(3);
                    GameStatus.GetChild("HudPanel", "BulletTextHolder").transform.FindChild("Text").GetComponent<UnityEngine.UI.Text>().text = Variable.GetCurrentAmmo();
                }

                if (GameStatus.Killed % Constant.PER_KILL_HEALTH == 0)
                {
                    // A pack appears at one of Position1 to Position6, since Random.Range(1, 7)
                    // excludes 7, and only while the bar is under 90%.
                    if (GameStatus.GetCanvasPanel("HudPanel").transform.FindChild("HealthBar").GetComponent<UnityEngine.UI.Image>().fillAmount < 0.9f)
                    {
                        Instantiate(Resources.Load<GameObject>("Prefab/HealthPack"), GameObject.Find("HealthPositions").transform.FindChild("Position" + Random.Range(1, 7)).position, Quaternion.identity);
                    }
                }

                if (GameStatus.InfinityMode)
                {
                    PlayerPrefs.SetInt("CurrentPoints", PlayerPrefs.GetInt("CurrentPoints") + 30);
                    PlayerPrefs.Save();
                }
                GameStatus.GetCanvasPanel("HudPanel").transform.FindChild("CurrencyTextHolder").transform.FindChild("CurrencyText").GetComponent<UnityEngine.UI.Text>().text = PlayerPrefs.GetInt("CurrentScore").ToString();
                GameStatus.GetCanvasPanel("HudPanel").transform.FindChild("ScoreTextHolder").transform.FindChild("ScoreText").GetComponent<UnityEngine.UI.Text>().text = PlayerPrefs.GetInt("CurrentPoints").ToString();
            }
        
        }    
    }

    /// <summary>
    /// Resets the Drone
    /// </summary>
    public void Reset()
    {
        // Leaves the drone inactive, so whatever reuses it must activate it again.
        hitCount = 0;
        GetComponent<BoxCollider>().enabled = true;
        gameObject.SetActive(false);
    }
}
