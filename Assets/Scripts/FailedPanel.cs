/*
 * Shows a failure message, then a waiting panel, then an interstitial ad, and finally the
 * game-over panel. Start schedules Failed after 2 seconds, and Failed schedules ShowAd 4 seconds
 * later. The game-over panel then appears at once if no interstitial is loaded, or when the ad
 * manager raises adCompletedFailed.
 */
using UnityEngine;
using UnityEngine.UI;
 
public class FailedPanel : MonoBehaviour {
    public SimpleGoogleAdmobScript adManager;
    public GameObject WFPanel;
    public GameObject gameOverPanel;


    void Awake()
    {
        gameObject.GetComponent<Text>().enabled=true;
        adManager.adCompletedFailed += this.AdCompletedFailed;
    }
    // Use this for initialization
    void Start () {

        // Invoke looks up methods by name, so renaming Failed or ShowAd stops the sequence without
        // a compile error.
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
        WFPanel.SetActive(true);
        
        Debug.Log("Before showing ad");
        Invoke("ShowAd", 4.0f);
    }
    
    /// <summary>
    /// Does the same panel swap as the no-ad branch of ShowAd.
    /// </summary>
    public void AdCompletedFailed(System.Object source, System.EventArgs args)
    {
        WFPanel.SetActive(false);
        gameOverPanel.SetActive(true);
    }

    public void ShowAd()
    {

        if (adManager.IsInterstitialLoaded())
        {
            adManager.ShowInterstitial();
        }
        else
        {
            WFPanel.SetActive(false);
            gameOverPanel.gameObject.SetActive(true);
        }



    }
}
