/*
 * Pushes an enemy bullet along its forward axis each frame. A hit on anything tagged Player or
 * Sniper hides its trail and, after 0.1 seconds, lowers the HUD health bar and spawns blood if the
 * player is alive and not hiding; any other hit destroys the bullet at once.
 */
using UnityEngine;
using System.Collections;

public class BulletScript : MonoBehaviour 
{

    private Rigidbody rb;
    private GameObject PlayerObj;
    private GameObject Blood;

    void Awake()
    {
        rb = gameObject.GetComponent<Rigidbody>();
        PlayerObj = GameObject.FindGameObjectWithTag("Player");
        Blood = Resources.Load<GameObject>("Prefab/BloodSplatter1");
    }

    // Use this for initialization
    void Start () {
	
	}

    // Update is called once per frame
    void Update()
    {
        rb.AddForce(transform.forward * 1000 * Time.deltaTime);      
    }

    void OnCollisionEnter(Collision col)
    {
        if(col.transform.tag == "Player" || col.transform.tag == "Sniper")
        {
            int randomNum = Random.Range(1, 2);
           	gameObject.GetComponent<TrailRenderer>().enabled = false;
            StartCoroutine("FireOnPlayer");
        }
        // Player and Sniper hits skip the destroy, so the FireOnPlayer coroutine can still run.
        if (col.transform.tag != "Player" && col.transform.tag != "Sniper")
        {
            Destroy(gameObject);
        }
    }

    public IEnumerator FireOnPlayer()
    {
        yield return new WaitForSeconds(0.1f);


        if (PlayerStatus.IsPlayerAlive)
        {

            if (!Player.Hiding && Hit_Body.isAlive)
            {
                // Each hit removes 1% to 4% of the bar's 0 to 1 fill.
                GameStatus.GetCanvasPanel("HudPanel").transform.FindChild("HealthBar").GetComponent<UnityEngine.UI.Image>().fillAmount -= Random.Range(0.01f, 0.04f);
                Instantiate(Blood, PlayerObj.transform.position, Quaternion.identity);
            }

            PlayerStatus.CheckDie();
        }
    }
}
