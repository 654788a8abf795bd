using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Player : MonoBehaviour
{
    
    public GameObject[] Positions;
    /// <summary>
    /// Units per second, scaled by Time.deltaTime in SwapPosition so the movement does not depend
    /// on frame rate.
    /// </summary>
    private float speed =12f;
    private int index;
    private bool zooming;
    static public bool Hiding = false;

    private GameObject Blood;
    private GameObject Explosion;

    void Start()
    {
        Blood = Resources.Load<GameObject>("Prefab/BloodSplatter1");
        Explosion = Resources.Load<GameObject>("Prefab/Explosion");
    }

    void OnCollisionEnter(Collision collision)
    {
        if (collision.collider.tag.Equals("Rocket"))
        {
            if (!Hiding)
            {
                // Each unhidden hit takes a fifth of a full bar; CheckDie tests the bar against 0
                // right after.
                GameStatus.GetCanvasPanel("HudPanel").transform.FindChild("HealthBar").GetComponent<Image>().fillAmount = GameStatus.GetCanvasPanel("HudPanel").transform.FindChild("HealthBar").GetComponent<Image>().fillAmount - 0.2f;
                Instantiate(Blood, this.transform.position, Quaternion.identity);
                Instantiate(Explosion, this.transform.position, Quaternion.identity);
            }
            // Called even while hiding, so a bar already at 0 still ends the game on a hidden hit.
            PlayerStatus.CheckDie();
            Destroy(collision.transform.gameObject);

        }
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.K))
        {
            ToggleSwap();
        }
        // Runs every frame, not only on K, so the player keeps gliding toward the current target
        // until it arrives.
        SwapPosition(index);
        if(Application.loadedLevel == 2 && this.gameObject.transform.FindChild("FPSCamera").gameObject.activeSelf == true)
        {
           
        }
        if(Input.GetKeyDown(KeyCode.I))
        {
            SetHudVisibility(false);
        }
        if(Input.GetKeyDown(KeyCode.O))
        {
            SetHudVisibility(true);
        }
     
    }

    public void ToggleZoom()
    {
        zooming = !zooming;
    }
    public void SwapPosition(int index)
    {
        float step = speed * Time.deltaTime;
        this.transform.position = Vector3.MoveTowards(this.transform.position, Positions[index].transform.position, step);

    }
    public void ToggleSwap()
    {
        index++;
        // Wraps past the last entry: with three positions the index goes 0, 1, 2, 0.
        if(index > Positions.Length-1)
        {
            index = 0;
        }
        // Hiding follows the index, so with a single entry in Positions the index stays 0 and
        // Hiding never turns on.
        if(index>0)
        {
            Hiding = true;
        }
        else
        {
            Hiding = false;
        }
    }

    /// <summary>
    /// True when the camera's forward ray, up to 1000 units, first hits a collider whose ToString
    /// contains SphereCollider.
    /// </summary>
    public bool HeashotLocked()
    {
        RaycastHit hit;
        if(Physics.Raycast(Camera.main.transform.position,Camera.main.transform.forward,out hit,1000))
        {
            if(hit.collider.ToString().Contains("SphereCollider"))
            {
                return true;

            }
        }
        return false;

    }
    public void SetHudVisibility(bool value)
    {
        Image[] images = GameStatus.GetCanvasPanel("HudPanel").GetComponentsInChildren<Image>();
        RawImage[] raws = GameStatus.GetCanvasPanel("HudPanel").GetComponentsInChildren<RawImage>();
        Text[] texts = GameStatus.GetCanvasPanel("HudPanel").GetComponentsInChildren<Text>();
       
        if(images.Length > 0)
        {
            for(int i = 0; i < images.Length; i++)
            {
        
               images[i].enabled = value;
                
            }
        }
        if (raws.Length > 0)
        {
            for (int i = 0; i < raws.Length; i++)
            {
               
                raws[i].enabled = value;
            }
        }
        if (texts.Length > 0)
        {
            for (int i = 0; i < texts.Length; i++)
            {
             
                texts[i].enabled = value;
            }
        }
    }
}
