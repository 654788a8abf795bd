// A replacement for the outside ad plugin: banner and interstitial calls as the game makes them.
// No ad network here: an interstitial is "loaded" once the game asks for one, showing it uses it
// up and it closes at once, raising the completion event that the waiting screen listens to.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public class SimpleGoogleAdmobScript : MonoBehaviour {

	public delegate void OnAdCompletion(object source, EventArgs args);

	// Closing an ad after the player died raises adCompletedFailed (wave mode) or
	// adCompletedFailedInf (survival mode); any other ad raises adCompleted.
	public event OnAdCompletion adCompleted;
	public event OnAdCompletion adCompletedFailed;
	public event OnAdCompletion adCompletedFailedInf;

	// The ad service is one for the whole app, so a loaded interstitial outlives a scene change.
	static bool interstitialLoaded;
	bool bannerShown;

	public void ShowBanner()
	{
		if (!bannerShown)
			Debug.Log("Ad: banner shown");
		bannerShown = true;
	}

	public void HideBanner()
	{
		if (bannerShown)
			Debug.Log("Ad: banner hidden");
		bannerShown = false;
	}

	public bool IsInterstitialLoaded()
	{
		return interstitialLoaded;
	}

	public void LoadInterstitial()
	{
		interstitialLoaded = true;
		Debug.Log("Ad: interstitial loaded");
	}

	public void ShowInterstitial()
	{
		if (!interstitialLoaded)
			return;
		interstitialLoaded = false;
		Debug.Log("Ad: interstitial shown");

		// Closed: build index 2 is wave mode, 3 survival mode.
		OnAdCompletion done = adCompleted;
		if (!PlayerStatus.IsPlayerAlive && SceneManager.GetActiveScene().buildIndex == 2)
			done = adCompletedFailed;
		else if (!PlayerStatus.IsPlayerAlive && SceneManager.GetActiveScene().buildIndex == 3)
			done = adCompletedFailedInf;
		Debug.Log("Ad: interstitial closed");
		if (done != null)
			done(this, EventArgs.Empty);
	}
}
