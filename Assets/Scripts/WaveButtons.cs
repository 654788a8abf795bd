/*
 * Handles the wave-selection screen. Each WaveN button stores its wave number under levelNumber
 * and WavePoints, then either shows an interstitial ad or goes straight to the loading panel for
 * the S2_WaveMode scene. When an ad is shown, loading continues only through onAdCompletion. Awake
 * subscribes that handler to the ad manager's adCompleted event before showing a banner.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class WaveButtons : MonoBehaviour {

    public Button[] waveButtons;
    public SimpleGoogleAdmobScript adManager;

	public void onAdCompletion (object source, System.EventArgs args) {
        // Loading after an ad happens only while build index 1 is the active scene, so a
        // completion raised in another scene does nothing here.
        if( SceneManager.GetActiveScene().buildIndex == 1 )
            LoadGame();
    }

    public void LoadGame(){
        

        GameStatus.CurrentScene = "S2_WaveMode";
        GameStatus.SetCanvasScreen("LoadingPanel");

    }

    void Awake(){
        // Subscribing in Awake puts the handler in place before any button can show an
        // interstitial.
        adManager.adCompleted += onAdCompletion;
        adManager.ShowBanner();
    }

    void Start () {

        // Gives levelNumber a default of 1 on first launch without overwriting a stored choice.
        if( !PlayerPrefs.HasKey("levelNumber"))
            PlayerPrefs.SetInt("levelNumber", 1);

	}
	
	// Update is called once per frame
	void Update () {
	
	}

    
    public void Wave1(){
        PlayerPrefs.SetInt("levelNumber", 1);
    	// WavePoints is the same key as DataList.WAVE_POINTS; Wave2 to Wave6 repeat this method
    	// with their own number.
    	PlayerPrefs.SetInt("WavePoints", 1);
        if( adManager.IsInterstitialLoaded() )
            adManager.ShowInterstitial();
        else {
            // Without a loaded interstitial, the scene change happens here directly, using the
            // same two steps as LoadGame.
            GameStatus.CurrentScene = "S2_WaveMode";
            GameStatus.SetCanvasScreen("LoadingPanel");
        }
    }
    public void Wave2(){
        PlayerPrefs.SetInt("levelNumber", 2);
        PlayerPrefs.SetInt("WavePoints", 2);
        if( adManager.IsInterstitialLoaded() )
            adManager.ShowInterstitial();
        else {
            GameStatus.CurrentScene = "S2_WaveMode";
            GameStatus.SetCanvasScreen("LoadingPanel");
        }
    }
    public void Wave3(){
        PlayerPrefs.SetInt("levelNumber", 3);
        PlayerPrefs.SetInt("WavePoints", 3);
        Debug.Log( "WavePts value : " + PlayerPrefs.GetInt("WavePoints"));
        if( adManager.IsInterstitialLoaded() )
            adManager.ShowInterstitial();
        else {
            GameStatus.CurrentScene = "S2_WaveMode";
            GameStatus.SetCanvasScreen("LoadingPanel");
        }
    }
    public void Wave4(){
        PlayerPrefs.SetInt("levelNumber", 4);
        PlayerPrefs.SetInt("WavePoints", 4);
        Debug.Log( "WavePts value : " + PlayerPrefs.GetInt("WavePoints"));
        if( adManager.IsInterstitialLoaded() )
            adManager.ShowInterstitial();
        else {
            GameStatus.CurrentScene = "S2_WaveMode";
            GameStatus.SetCanvasScreen("LoadingPanel");
        }
    }
    public void Wave5(){
        PlayerPrefs.SetInt("levelNumber", 5);
        PlayerPrefs.SetInt("WavePoints", 5);
        Debug.Log( "WavePts value : " + PlayerPrefs.GetInt("WavePoints"));
        if( adManager.IsInterstitialLoaded() )
            adManager.ShowInterstitial();
        else {
            GameStatus.CurrentScene = "S2_WaveMode";
            GameStatus.SetCanvasScreen("LoadingPanel");
        }
    }
    public void Wave6(){
        PlayerPrefs.SetInt("levelNumber", 6);
        PlayerPrefs.SetInt("WavePoints", 6);
        Debug.Log( "WavePts value : " + PlayerPrefs.GetInt("WavePoints"));
        if( adManager.IsInterstitialLoaded() )
            adManager.ShowInterstitial();
        else {
            GameStatus.CurrentScene = "S2_WaveMode";
            GameStatus.SetCanvasScreen("LoadingPanel");
        }
    }
}
