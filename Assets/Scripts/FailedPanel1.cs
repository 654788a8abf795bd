/*
 * Shows a failure message for 2 seconds, then the game-over panel with its restart and menu
 * objects hidden, and 4 seconds later tries an interstitial ad. The two buttons return in one of
 * two ways: through Open half a second after an ad is shown, or at once when none is loaded. The
 * adCompletedFailedInf event also turns them on.
 */
using UnityEngine;
using UnityEngine.UI;
 
public class FailedPanel1 : MonoBehaviour {
    public SimpleGoogleAdmobScript adManager;
    public GameObject restart, menu, gameOverPanel;

    void Awake()
    {
        gameObject.GetComponent<Text>().enabled=true;
        adManager.adCompletedFailedInf += this.AdCompletedFailedInf;
    }
    // Use this for initialization
    void Start () {

        Invoke("Failed", 2.0f);
        adManager.HideBanner();
    }
 
    // Update is called once per frame
    void Update () {
 
    }

    public void Failed()
    {
        adManager.HideBanner();
        gameObject.GetComponent<Text>().enabled=false;
        restart.SetActive(false);
        menu.SetActive(false);
        gameOverPanel.gameObject.SetActive(true);
        Debug.Log("Before showing ad");
        // ShowAd runs 6 seconds after Start: 2 seconds for the message, then this delay.
        Invoke("ShowAd", 4.0f);
    }
    
    public void AdCompletedFailedInf(System.Object source, System.EventArgs args)
    {
        restart.SetActive(true);
        menu.SetActive(true);
        gameOverPanel.SetActive(true);
    }

    public void ShowAd()
    {

        if (adManager.IsInterstitialLoaded())
        {
            adManager.ShowInterstitial();
            // The buttons come back 0.5 seconds after the ad is requested, not when it closes. A
            // later AdCompletedFailedInf only sets the same objects active again.
            Invoke("Open", 0.5f);
        }
        else
        {
            restart.SetActive(true);
            menu.SetActive(true);
            gameOverPanel.gameObject.SetActive(true);
        }

    }

    public void Open()
    {
        restart.SetActive(true);
        menu.SetActive(true);
    }
}
