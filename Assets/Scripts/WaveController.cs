/*
 * Runs the six-wave mode. On scene start it reads the saved wave number from the PlayerPrefs key
 * WavePoints and calls the matching StartWave method here and on PlayerPosition. Those methods
 * switch the wavePoint groups on or off, revive that wave's enemy arrays and store the wave number
 * and a fixed starting score. The GameplayStartWave methods restart a chosen wave in a running
 * scene: they reset weapon, ammo, ads, panels and health before doing the same layout work, and
 * waves 5 and 6 also reload the scene. Update polls GameStatus each frame and, once Finished is
 * set, sets up the completed or game-over panel and clears the flag. PlayerPrefs carries state
 * between these paths: WavePoints, CurrentScore, KillCounter, EnemiesKilled and levelNumber.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class WaveController : MonoBehaviour {

	private Sniper snp;

	/// <summary>
	/// Root of the player rig. The wave methods drive its PlayerPosition, GunHanddle and Player
	/// components, and the field of view of its FPSCamera child decides whether Zoom is called.
	/// </summary>
	public GameObject Player;
	
	// Wave GameObject
	public GameObject wavePoint1;
	/// <summary>
	/// Parent groups of each wave's objects. There is no wavePoint4: wave 4 reuses wavePoint1 to
	/// wavePoint3 plus enemyArrayWave4. ResetThings turns all five groups off.
	/// </summary>
	public GameObject wavePoint2;
	public GameObject wavePoint3;
	public GameObject wavePoint5;
	public GameObject wavePoint6;

	//wave 4
	public GameObject[] enemyArrayWave4;
	/// <summary>
	/// When its wave starts, each enemy in these arrays is activated, sent ResetHits and StartMove,
	/// marked Alive and has every Collider on its own GameObject re-enabled.
	/// </summary>
	public GameObject[] enemyArrayWave5;
	public GameObject[] enemyArrayWave6;
	/// <summary>
	/// Shared counter for the enemy-array loops; it carries no meaning between calls.
	/// </summary>
	int loop;

	//Status GameObject
	public GameObject newWaveObj;
	public GameObject finalWaveObj;
	public GameObject diedObj;
	public GameObject completedObj;
	public GameObject WaveCompletePanel;
	/// <summary>
	/// Copied into GameStatus.InfinityMode in Start.
	/// </summary>
	public bool InfinityMode;


	/// <summary>
	/// Objects switched off when wave 4, 5 or 6 starts, in that order; no method in this class
	/// switches them back on.
	/// </summary>
	public GameObject[] wave4DisabledObjects;
	public GameObject[] wave5DisabledObjects;
	public GameObject[] wave6DisabledObjects;

	//---wave complete--//

	public GameObject WCPanel;
	/// <summary>
	/// When assigned, ResetPlayer re-enables its Collider.
	/// </summary>
	public GameObject Rocket;
	public Transform pos1,pos2,pos3;
	public static bool waveOver = false;
	private float alpha = 255f;
	   
	private bool once;
	private bool reload = true;
	/// <summary>
	/// Score and wave read in Start before CurrentScore is reset; Update compares them with 95 and
	/// 4.
	/// </summary>
	private int loadScore;
	private int lastWave;

	public GameObject actionCamera;
	/// <summary>
	/// The banner is hidden on Awake and at each wave restart, and an interstitial is requested
	/// whenever none is loaded.
	/// </summary>
	public SimpleGoogleAdmobScript adManager;

	/// <summary>
	/// ResetWeapon makes SniperGun the only active one of these three.
	/// </summary>
	public GameObject SniperGun,rifle,RLauncher;

	/// <summary>
	/// The wave 5 restart places tank at tankPos and activates it; the wave 6 restart hides tank
	/// and shows drone.
	/// </summary>
	public GameObject tank,tankPivot,drone,tankPos;

	// Use this for initialization
	void Awake () {

		// Awake runs before Start, so the banner is hidden before any wave setup.
		adManager.HideBanner ();
		snp = new Sniper ();
		
	}

	

	// Use this for initialization
	void Start ()
	{

		// Read before CurrentScore is reset to 0 below, so loadScore keeps the value left by the
		// previous scene.
		loadScore = PlayerPrefs.GetInt ("CurrentScore");
		lastWave = PlayerPrefs.GetInt ("WavePoints");
		actionCamera.SetActive (false);
		GameStatus.InfinityMode = InfinityMode;
		GameStatus.GamePlay ();
		GameStatus.UpdateSensitivity (GameStatus.Sensitivity);
		GameStatus.UpdateVolume (GameStatus.Volume);
		// Health is refilled once here; the StartWave methods do not call ResetPlayer themselves.
		ResetPlayer ();
		PlayerStatus.Reset ();
		// Cleared here, then overwritten by the StartWave call below with that wave's fixed
		// starting score.
		PlayerPrefs.SetInt ("CurrentScore", 0);
		PlayerPrefs.SetInt ("CurrentPoints", 0);

		Variable.ResetAmmo();
		
		GameStatus.CurrentScreen = "GamePlay";
		Variable.WaveModeFireRate=2f;
		// PlayerPrefs.GetInt returns 0 for a missing key. With 0, or any value outside 1 to 6, no
		// wave is started and CurrentScore stays 0.
		int wave = PlayerPrefs.GetInt ("WavePoints");

		// Each branch lays out this class's wave objects first, then moves the player through
		// PlayerPosition's method of the same name.
		if (wave ==1) {
				
			StartWave1 ();
			this.Player.GetComponent<PlayerPosition> ().StartWave1 ();
		} else if (wave == 2) {
			StartWave2 ();
			this.Player.GetComponent<PlayerPosition> ().StartWave2 ();
		} else if (wave == 3) {
			StartWave3 ();
			this.Player.GetComponent<PlayerPosition> ().StartWave3 ();
			
		} else if (wave == 4) {
			
			StartWave4 ();
			this.Player.GetComponent<PlayerPosition> ().StartWave4 ();
			
		} else if (wave == 5) {
			StartWave5 ();
			this.Player.GetComponent<PlayerPosition> ().StartWave5 ();
			

		} else if (wave == 6) {
			StartWave6 ();
			this.Player.GetComponent<PlayerPosition> ().StartWave6 ();
		}

		// Shows the starting score stored by the wave call. For example, WavePoints 3 runs
		// StartWave3, which stores 40, so the HUD shows 40.
		GameStatus.GetChild("HudPanel", "CurrencyTextHolder").transform.FindChild ("CurrencyText").GetComponent<Text> ().text = PlayerPrefs.GetInt ("CurrentScore").ToString ();
		

	}

	/// <summary>
	/// Polled every frame: HUD buttons for the early waves, the pause button once play has started,
	/// and one-time handling of the end of the game.
	/// </summary>
	void Update(){

		Debug.Log ("Current Wave :" + PlayerPrefs.GetInt("WavePoints"));
		Debug.Log("Current Score :"+PlayerPrefs.GetInt ("CurrentScore"));
		// Below wave 5 the weapon swap button is hidden, and the zoom button is shown while
		// HudPanel is active. From wave 5 on, this method leaves both buttons alone.
		if (PlayerPrefs.GetInt("WavePoints")<5) {
			if (GameObject.Find("Canvas").transform.FindChild("HudPanel").FindChild("WeaponSwapButton").gameObject != null)
				GameObject.Find("Canvas").transform.FindChild("HudPanel").FindChild("WeaponSwapButton").gameObject.SetActive(false);
			if (GameObject.Find("Canvas").transform.FindChild("HudPanel").FindChild("ZoomButton").gameObject != null && GameObject.Find("Canvas").transform.FindChild("HudPanel").gameObject.activeSelf==true)
				GameObject.Find("Canvas").transform.FindChild("HudPanel").FindChild("ZoomButton").gameObject.SetActive(true);
		}



		if (PlayerPrefs.GetInt("WavePoints") == 2) {
		}
		
		if (GameStatus.Started) {

			// Pause is turned off and back on within the same frame, so while Started holds it
			// ends each frame active.
			GameStatus.GetCanvasPanel ("HudPanel").transform.FindChild ("pause").gameObject.SetActive (false);
			if (loadScore ==95 && lastWave==4) {
			}
			
			GameStatus.GetCanvasPanel ("HudPanel").transform.FindChild ("pause").gameObject.SetActive (true);
		}
		
		// Finished is cleared at the end of this block, so the end panel is set up once per
		// finish, not every frame.
		if (GameStatus.Finished) {

			Debug.Log("Game status . finished");
			Debug.Log("Inside game status . finished check");
			GameObject.FindWithTag("Player").GetComponent<GunHanddle>().PlayerActive(false);
			if(GameStatus.GameOverStatus == "Completed"){
				// The first completion flips InfinityModeUnlocked from 0 to 1 and saves at once;
				// later completions read 1 and get the finished message. Any other stored value
				// leaves GameStatus.Message as it was.
				if (PlayerPrefs.GetInt ("InfinityModeUnlocked") == 0) {
					PlayerPrefs.SetInt ("InfinityModeUnlocked", 1);
					PlayerPrefs.Save ();
					GameStatus.Message = "CONGRATULATION! SURVIVAL MODE HAS BEEN UNLOCKED.";
				}else if(PlayerPrefs.GetInt ("InfinityModeUnlocked") == 1){
					GameStatus.Message = "CONGRATULATION! YOU HAVE FINISHED THE WAVE MODE.";
				}

				// The object returned by SetCanvasScreen is used to reach TextHolder/Text.
				// CoinScore1.Reload is then called on the same panel, found again through
				// GetChild.
				GameStatus.SetCanvasScreen ("GameCompletedPanel").transform.FindChild ("TextHolder").FindChild ("Text").GetComponent<Text>().text = GameStatus.Message;
				GameStatus.GetChild ("Canvas", "GameCompletedPanel").GetComponent<CoinScore1> ().Reload ();
			}else if(GameStatus.GameOverStatus == "Died"){
				// Same panel switch for a death, without a message text.
				GameStatus.SetCanvasScreen ("GameOverPanel").GetComponent<CoinScore1> ().Reload ();
			}
			
			GameStatus.Finished = false;
		}
	}
	/// <summary>
	/// Acts only when the sniper is inactive. If the sniper is already active, rifle and RLauncher
	/// are left as they are.
	/// </summary>
	public void ResetWeapon(){
		if (!this.SniperGun.activeSelf) {
			SniperGun.SetActive(true);
			rifle.SetActive(false);
			RLauncher.SetActive(false);
		}
	}
	/// <summary>
	/// Adds 0.15 only when the fill is at most 0.85, so the bar never goes above 1. For example,
	/// 0.85 becomes 1.0, 0.6 becomes 0.75, and 0.9 is left alone. Callers that run it twice raise
	/// health by up to 0.30, e.g. from 0.5 to 0.8.
	/// </summary>
	public void ResetPlayer(){

		float healthFill = GameStatus.GetCanvasPanel ("HudPanel").transform.FindChild ("HealthBar").GetComponent<Image> ().fillAmount;  
		if (healthFill <=0.85f) {

			GameStatus.GetCanvasPanel("HudPanel").transform.FindChild ("HealthBar").GetComponent<Image> ().fillAmount += 0.15f;//replenish health by 15% at the beginning of every wave 
		}
		if (Rocket != null) {
			Rocket.GetComponent<Collider> ().enabled = true;
			
		}

	
	}

	public void WavePassed(){
		// A field of view below 59 with the Scope overlay showing counts as zoomed in; only then
		// is GunHanddle.Zoom called.
		if (this.Player.transform.FindChild("FPSCamera").GetComponent<Camera>().fieldOfView <59 && GameObject.Find ("Canvas").transform.FindChild ("Scope").gameObject.activeSelf) {
			this.Player.GetComponent<GunHanddle>().Zoom();

		}
		actionCamera.SetActive (false);//wave complete action camera off
		// WaveUnlocking.Reload on the wave complete panel runs after the action camera is off.
		this.WaveCompletePanel.GetComponent<WaveUnlocking> ().Reload ();
	}
	/// <summary>
	/// Scene-start setup for wave 1, called from Start; it does not touch weapon, ads or health.
	/// </summary>
	public void StartWave1(){
		
		
        PlayerPrefs.SetInt("KillCounter",0);
		// Both checks test for build index 2. Only in that scene are the wave selection panel
		// hidden, the HUD shown, EnemiesKilled reset and time resumed.
		if(Application.loadedLevel == 2 || SceneManager.GetActiveScene().buildIndex == 2)
		{		
					GameObject.Find("Canvas").transform.FindChild("SelectWavePanel").gameObject.SetActive(false); 
					GameObject.Find("Canvas").transform.FindChild("HudPanel").gameObject.SetActive(true); 
					PlayerPrefs.SetInt("EnemiesKilled",0);							
					Time.timeScale = 1f;
		}
		// Only wavePoint1 stays active for wave 1.
		wavePoint1.SetActive (true);
		
		wavePoint2.SetActive (false);
		
		wavePoint3.SetActive (false);
		wavePoint5.SetActive (false);
		wavePoint6.SetActive (false);
		// Wave number and starting score (0 for wave 1) are saved at once, so a later scene load
		// reads them.
		PlayerPrefs.SetInt("WavePoints",1);
		PlayerPrefs.SetInt ("CurrentScore", 0);
		PlayerPrefs.Save ();
		
		
		
	}
	
	/// <summary>
	/// Same as StartWave1, but only wavePoint2 is active and the starting score is 15.
	/// </summary>
	public void StartWave2(){

        PlayerPrefs.SetInt("KillCounter",0);
		if(Application.loadedLevel == 2 || SceneManager.GetActiveScene().buildIndex == 2)
		{		
					GameObject.Find("Canvas").transform.FindChild("SelectWavePanel").gameObject.SetActive(false); 
					GameObject.Find("Canvas").transform.FindChild("HudPanel").gameObject.SetActive(true); 
					PlayerPrefs.SetInt("EnemiesKilled",0);							
					Time.timeScale = 1f;
		}
		wavePoint1.SetActive (false);
		
		wavePoint2.SetActive (true);
		
		wavePoint3.SetActive (false);
        wavePoint5.SetActive (false);
		    wavePoint6.SetActive (false);
		PlayerPrefs.SetInt("WavePoints",2);
		
		PlayerPrefs.SetInt ("CurrentScore", 15);
		PlayerPrefs.Save ();
		
		
	}
	
	/// <summary>
	/// Same as StartWave1, but only wavePoint3 is active and the starting score is 40.
	/// </summary>
	public void StartWave3(){
		
		
        PlayerPrefs.SetInt("KillCounter",0);
		if(Application.loadedLevel == 2 || SceneManager.GetActiveScene().buildIndex == 2)
		{		
					GameObject.Find("Canvas").transform.FindChild("SelectWavePanel").gameObject.SetActive(false); 
					GameObject.Find("Canvas").transform.FindChild("HudPanel").gameObject.SetActive(true); 
					PlayerPrefs.SetInt("EnemiesKilled",0);							
					Time.timeScale = 1f;  
		}
		wavePoint1.SetActive (false);
		
		wavePoint2.SetActive (false);
		
		wavePoint3.SetActive (true);
        wavePoint5.SetActive (false);
		    wavePoint6.SetActive (false);
		PlayerPrefs.SetInt("WavePoints",3);
		PlayerPrefs.SetInt ("CurrentScore", 40);
		PlayerPrefs.Save ();
		
		
	}
	/// <summary>
	/// Wave 4 activates wavePoint1 to wavePoint3 together, switches off wave4DisabledObjects and
	/// revives every enemy in enemyArrayWave4; its starting score is 65.
	/// </summary>
	public void StartWave4(){
		
		
        PlayerPrefs.SetInt("KillCounter",0);
		if(Application.loadedLevel == 2 || SceneManager.GetActiveScene().buildIndex == 2)
		{		
					GameObject.Find("Canvas").transform.FindChild("SelectWavePanel").gameObject.SetActive(false); 
					GameObject.Find("Canvas").transform.FindChild("HudPanel").gameObject.SetActive(true); 
					PlayerPrefs.SetInt("EnemiesKilled",0);							
					Time.timeScale = 1f; 
		}
		wavePoint1.SetActive (true);
		
		wavePoint2.SetActive (true);
		
		wavePoint3.SetActive (true);   
		wavePoint5.SetActive (false);
		wavePoint6.SetActive (false);
		
		for (int i=0; i < wave4DisabledObjects.Length; i++) {
			wave4DisabledObjects[i].SetActive(false);
			
		}
		
		
		for (loop=0; loop < enemyArrayWave4.Length; loop++) {
			enemyArrayWave4[loop].SetActive(true);
			
			// Component.SendMessage calls ResetHits on every script of the enemy's GameObject that
			// defines it, not only on Hit_Body; StartMove below works the same way.
			enemyArrayWave4[loop].GetComponent("Hit_Body").SendMessage("ResetHits");
			
			enemyArrayWave4[loop].GetComponent("iMove").SendMessage("StartMove");
			
			enemyArrayWave4[loop].GetComponent<Hit_Body>().Alive();
			
			// GetComponents returns only colliders on the enemy's own GameObject, not those on its
			// children.
			Collider[] bodyColliders = enemyArrayWave4[loop].GetComponents<Collider>();
			foreach (Collider col in bodyColliders)
			{
				col.enabled = true;
			}
			
		}
		
		
		PlayerPrefs.SetInt("WavePoints",4);
		PlayerPrefs.SetInt ("CurrentScore", 65);
		PlayerPrefs.Save ();
		
		
		
		
	}
	
	/// <summary>
	/// Wave 5 activates wavePoint1, wavePoint2 and wavePoint5 and leaves wavePoint3 and wavePoint6
	/// as they were. It also unlocks the tank and enables the Player component; its starting score
	/// is 95.
	/// </summary>
	public void StartWave5(){
		
        PlayerPrefs.SetInt("KillCounter",0);
		if(Application.loadedLevel == 2 || SceneManager.GetActiveScene().buildIndex == 2)
		{		
					GameObject.Find("Canvas").transform.FindChild("SelectWavePanel").gameObject.SetActive(false); 
					GameObject.Find("Canvas").transform.FindChild("HudPanel").gameObject.SetActive(true); 
					PlayerPrefs.SetInt("EnemiesKilled",0);							
					Time.timeScale = 1f;
		}
		// Invoke finds WeaponMsg by name after one second, so renaming that method silently stops
		// the message.
		Invoke ("WeaponMsg", 1.0f);
		wavePoint1.SetActive (true);
		wavePoint2.SetActive (true);
		wavePoint5.SetActive (true);
		tank.GetComponent<Tank> ().Unlock ();
		for (int i=0; i < wave5DisabledObjects.Length; i++) {
			wave5DisabledObjects[i].SetActive(false);
			
		}
		
		
		for (loop=0; loop < enemyArrayWave5.Length; loop++) {
			enemyArrayWave5[loop].SetActive(true);
			
			enemyArrayWave5[loop].GetComponent("Hit_Body").SendMessage("ResetHits");
			
			enemyArrayWave5[loop].GetComponent("iMove").SendMessage("StartMove");
			enemyArrayWave5[loop].GetComponent<Hit_Body>().Alive();
			
			Collider[] bodyColliders = enemyArrayWave5[loop].GetComponents<Collider>();
			foreach (Collider col in bodyColliders)
			{
				col.enabled = true;
				
			}
			
			
		}
		// Player is enabled only for waves 5 and 6; the restarts of waves 1 to 4 disable it again
		// and reset the weapon.
		Player.GetComponent<Player> ().enabled = true;
		
		PlayerPrefs.SetInt("WavePoints",5);
		PlayerPrefs.SetInt ("CurrentScore", 95);
		PlayerPrefs.Save ();

	}
	
	/// <summary>
	/// Wave 6 activates wavePoint1 to wavePoint3 and wavePoint6, leaves wavePoint5 untouched,
	/// revives enemyArrayWave6 and stores a starting score of 115.
	/// </summary>
	public void StartWave6(){
		
        PlayerPrefs.SetInt("KillCounter",0);
		if(Application.loadedLevel == 2 || SceneManager.GetActiveScene().buildIndex == 2)
		{		
					GameObject.Find("Canvas").transform.FindChild("SelectWavePanel").gameObject.SetActive(false); 
					GameObject.Find("Canvas").transform.FindChild("HudPanel").gameObject.SetActive(true); 
					PlayerPrefs.SetInt("EnemiesKilled",0);							
					Time.timeScale = 1f;
		}
		// DroneMsg is likewise looked up by name one second later.
		Invoke ("DroneMsg", 1.0f);
		wavePoint1.SetActive (true);
		wavePoint2.SetActive (true);
		wavePoint3.SetActive (true);
		wavePoint6.SetActive (true);
		for (int i=0; i < wave6DisabledObjects.Length; i++) {
			wave6DisabledObjects[i].SetActive(false);
			
		}
		
		
		for (loop=0; loop < enemyArrayWave6.Length; loop++) {
			enemyArrayWave6[loop].SetActive(true);
			
			enemyArrayWave6[loop].GetComponent("Hit_Body").SendMessage("ResetHits");
			
			enemyArrayWave6[loop].GetComponent("iMove").SendMessage("StartMove");
			
			enemyArrayWave6[loop].GetComponent<Hit_Body>().Alive();
			
			Collider[] bodyColliders = enemyArrayWave6[loop].GetComponents<Collider>();
			foreach (Collider col in bodyColliders)
			{
				col.enabled = true;
				
			}
			
			
		}
		Player.GetComponent<Player> ().enabled = true;
		
		PlayerPrefs.SetInt("WavePoints",6);
		PlayerPrefs.SetInt ("CurrentScore", 115);
		PlayerPrefs.Save ();
	

	}

	/// <summary>
	/// In-scene restart of wave 1. The weapon goes back to the sniper, the player is moved, coins
	/// are refreshed, ads are prepared and panels hidden; then ResetThings clears all wave groups
	/// before wavePoint1 and its children are reactivated.
	/// </summary>
	public void GameplayStartWave1(){

		GameStatus.CurrentGun = "SNP";
		this.Player.GetComponent<GunHanddle>().SwitchGun(0);
		// An enabled Player means a wave 5 or 6 run was going on, so it is disabled and the sniper
		// restored.
		if (this.Player.GetComponent<Player> ().enabled) {
			this.Player.GetComponent<Player>().enabled =false;//disable tank and drone
			ResetWeapon();
		}
		this.Player.GetComponent<PlayerPosition> ().StartWave1 ();
		DataList.UpdateCoin ();
		if (!this.adManager.IsInterstitialLoaded())
			this.adManager.LoadInterstitial();
		
		adManager.HideBanner ();
		
		// ResetPlayer runs again near the end of this method, so health can rise by up to 0.30 in
		// one restart.
		ResetPlayer ();
		Sniper.bullets = 6;
		// Only WCPanel is hidden here; the wave selection panel is hidden without condition
		// further down.
		if (WCPanel.activeSelf || GameObject.Find("Canvas").transform.FindChild("SelectWavePanel").gameObject.activeSelf) {
			WCPanel.SetActive (false);
		}
		if (this.Player.transform.FindChild("FPSCamera").GetComponent<Camera>().fieldOfView <59 && GameObject.Find ("Canvas").transform.FindChild ("Scope").gameObject.activeSelf) {
			this.Player.GetComponent<GunHanddle>().Zoom();
		}
		PlayerPrefs.SetInt ("KillCounter", 0);
		PlayerPrefs.SetInt("levelNumber",1);
		GameObject.Find("Canvas").transform.FindChild("SelectWavePanel").gameObject.SetActive(false); // disable select wave panel
		GameObject.Find("Canvas").transform.FindChild("HudPanel").gameObject.SetActive(true); 
		PlayerPrefs.SetInt("EnemiesKilled",0);							
		Time.timeScale = 1f;//turn time ignition
		// Clears all five wave groups, so only the group switched on next stays active.
		ResetThings();

		wavePoint1.SetActive (true);
		// Reactivates every child with Test disabled and WaveReset.Reset called, and also clears
		// EnemiesKilled.
		EnableAllChildren(wavePoint1,true,true);
		wavePoint2.SetActive (false);
		
		wavePoint3.SetActive (false);
		wavePoint5.SetActive (false);
		wavePoint6.SetActive (false);
		// These values go to the Gun on the player's Sniper 40A3 child.
		this.Player.transform.FindChild("Sniper 40A3").gameObject.GetComponent<Gun>().AmmoIn = 5;//bullet refills
		this.Player.transform.FindChild("Sniper 40A3").gameObject.GetComponent<Gun>().Clip = 1000;
		ResetPlayer ();

		PlayerPrefs.SetInt("WavePoints",1);
		PlayerPrefs.SetInt ("CurrentScore", 0);
		PlayerPrefs.Save ();

	}

	
	/// <summary>
	/// Same sequence as GameplayStartWave1, for wavePoint2, with levelNumber 2 and a starting score
	/// of 15.
	/// </summary>
	public void GameplayStartWave2(){

		GameStatus.CurrentGun = "SNP";
		this.Player.GetComponent<GunHanddle>().SwitchGun(0);
		if (this.Player.GetComponent<Player> ().enabled) {
			ResetWeapon();
			this.Player.GetComponent<Player>().enabled =false;//disable tank and drone
		}
		this.Player.GetComponent<PlayerPosition> ().StartWave2 ();
		DataList.UpdateCoin ();
		if (!this.adManager.IsInterstitialLoaded())
			this.adManager.LoadInterstitial();
		adManager.HideBanner ();
		Sniper.bullets = 6;
		ResetPlayer ();
		// Here WCPanel and the wave selection panel are both hidden when either one is showing.
		if (WCPanel.activeSelf || GameObject.Find("Canvas").transform.FindChild("SelectWavePanel").gameObject.activeSelf) {
			WCPanel.SetActive (false);
			GameObject.Find("Canvas").transform.FindChild("SelectWavePanel").gameObject.SetActive(false);// disable Wave panel
		}
		if (this.Player.transform.FindChild("FPSCamera").GetComponent<Camera>().fieldOfView <59 && GameObject.Find ("Canvas").transform.FindChild ("Scope").gameObject.activeSelf) {
			this.Player.GetComponent<GunHanddle>().Zoom();
		}
		PlayerPrefs.SetInt ("KillCounter", 0);
		PlayerPrefs.SetInt("levelNumber",2);
		GameObject.Find("Canvas").transform.FindChild("SelectWavePanel").gameObject.SetActive(false); //disable select wave panel
		GameObject.Find("Canvas").transform.FindChild("HudPanel").gameObject.SetActive(true); 
		PlayerPrefs.SetInt("EnemiesKilled",0);							
		Time.timeScale = 1f;//turn time ignition
		ResetThings();
		wavePoint1.SetActive (false);
		wavePoint2.SetActive (true);
		EnableAllChildren(wavePoint2,true,true);
		
		wavePoint3.SetActive (false);
		wavePoint5.SetActive (false);
		wavePoint6.SetActive (false);
		PlayerPrefs.SetInt ("CurrentScore", 15);
		PlayerPrefs.SetInt("WavePoints",2);
		PlayerPrefs.Save ();
		ResetPlayer ();
		
	}
	
	/// <summary>
	/// Same sequence as GameplayStartWave2, for wavePoint3, with levelNumber 3 and a starting score
	/// of 40.
	/// </summary>
	public void GameplayStartWave3(){

		GameStatus.CurrentGun = "SNP";
		this.Player.GetComponent<GunHanddle>().SwitchGun(0);
		if (this.Player.GetComponent<Player> ().enabled) {
			ResetWeapon();
			this.Player.GetComponent<Player>().enabled =false;//disable tank and drone
		}
		this.Player.GetComponent<PlayerPosition> ().StartWave3 ();
		DataList.UpdateCoin ();
		if (!this.adManager.IsInterstitialLoaded())
			this.adManager.LoadInterstitial();
		adManager.HideBanner ();
		Sniper.bullets = 6;
		ResetPlayer ();
		if (WCPanel.activeSelf || GameObject.Find("Canvas").transform.FindChild("SelectWavePanel").gameObject.activeSelf) {
			WCPanel.SetActive (false);
			GameObject.Find("Canvas").transform.FindChild("SelectWavePanel").gameObject.SetActive(false);//disable select wave panel
		}
		if (this.Player.transform.FindChild("FPSCamera").GetComponent<Camera>().fieldOfView <59 && GameObject.Find ("Canvas").transform.FindChild ("Scope").gameObject.activeSelf) {
			this.Player.GetComponent<GunHanddle>().Zoom();

		}
		PlayerPrefs.SetInt ("KillCounter", 0);
		PlayerPrefs.SetInt("levelNumber",3);
		GameObject.Find("Canvas").transform.FindChild("SelectWavePanel").gameObject.SetActive(false);//disable select wave panel
		GameObject.Find("Canvas").transform.FindChild("HudPanel").gameObject.SetActive(true); 
		PlayerPrefs.SetInt("EnemiesKilled",0);							
		Time.timeScale = 1f;//turn time ignition
		ResetThings();
		wavePoint1.SetActive (false);
		wavePoint2.SetActive (false);
		
		wavePoint3.SetActive (true);
		EnableAllChildren(wavePoint3,true,true);
		wavePoint5.SetActive (false);
		wavePoint6.SetActive (false);
		PlayerPrefs.SetInt("WavePoints",3);
		PlayerPrefs.SetInt ("CurrentScore", 40);
		PlayerPrefs.Save ();
		ResetPlayer ();
		
	}
	/// <summary>
	/// Restart of wave 4: the same weapon, ad and panel reset, then the StartWave4 layout with
	/// wavePoint1 to wavePoint3 and enemyArrayWave4, and a starting score of 65.
	/// </summary>
	public void GameplayStartWave4(){

		GameStatus.CurrentGun = "SNP";
		this.Player.GetComponent<GunHanddle>().SwitchGun(0);
		if (this.Player.GetComponent<Player> ().enabled) {
			ResetWeapon();
			this.Player.GetComponent<Player>().enabled =false;//disable tank and drone
		}
		this.Player.GetComponent<PlayerPosition> ().StartWave4 ();
		DataList.UpdateCoin ();
		if (!this.adManager.IsInterstitialLoaded())
			this.adManager.LoadInterstitial();
		adManager.HideBanner ();
		Sniper.bullets = 6;
		ResetPlayer ();
		if (WCPanel.activeSelf || GameObject.Find("Canvas").transform.FindChild("SelectWavePanel").gameObject.activeSelf) {
			WCPanel.SetActive (false);
			GameObject.Find("Canvas").transform.FindChild("SelectWavePanel").gameObject.SetActive(false);//disable select wave panel
		}
		// These checks only log whether a panel is still visible after the hiding above.
		if (GameObject.Find("Canvas").transform.FindChild("SelectWavePanel").gameObject.activeSelf) {
			Debug.Log("SWPanel visible");
		}
		if (WCPanel.activeSelf) {
			Debug.Log("WCPanel visible");
		}
		if (this.Player.transform.FindChild("FPSCamera").GetComponent<Camera>().fieldOfView <59 && GameObject.Find ("Canvas").transform.FindChild ("Scope").gameObject.activeSelf) {
			this.Player.GetComponent<GunHanddle>().Zoom();
		}
		PlayerPrefs.SetInt ("KillCounter", 0);
		PlayerPrefs.SetInt("levelNumber",4);
		if(Application.loadedLevel == 2 || SceneManager.GetActiveScene().buildIndex == 2)
		{		
			GameObject.Find("Canvas").transform.FindChild("SelectWavePanel").gameObject.SetActive(false); 
			GameObject.Find("Canvas").transform.FindChild("HudPanel").gameObject.SetActive(true); 
			PlayerPrefs.SetInt("EnemiesKilled",0);							
			Time.timeScale = 1f;
		}
		// ResetThings runs before the three groups are switched on, so wavePoint5 and wavePoint6
		// stay off.
		ResetThings();
		wavePoint1.SetActive (true);
		
		wavePoint2.SetActive (true);
		
		wavePoint3.SetActive (true);   
		wavePoint5.SetActive (false);
		wavePoint6.SetActive (false);
		
		for (int i=0; i < wave4DisabledObjects.Length; i++) {
			wave4DisabledObjects[i].SetActive(false);
			
		}
		
		
		for (loop=0; loop < enemyArrayWave4.Length; loop++) {
			enemyArrayWave4[loop].SetActive(true);
			
			enemyArrayWave4[loop].GetComponent("Hit_Body").SendMessage("ResetHits");
			
			enemyArrayWave4[loop].GetComponent("iMove").SendMessage("StartMove");
			
			enemyArrayWave4[loop].GetComponent<Hit_Body>().Alive();
			
			Collider[] bodyColliders = enemyArrayWave4[loop].GetComponents<Collider>();
			foreach (Collider col in bodyColliders)
			{
				col.enabled = true;
			}
			
		}
		
		
		PlayerPrefs.SetInt("WavePoints",4);
		PlayerPrefs.SetInt ("CurrentScore", 65);
		PlayerPrefs.Save ();
		ResetPlayer ();
		wavePoint5.SetActive (false);

		
		
	}
	
	/// <summary>
	/// WavePoints is written before the reload, so the reloaded scene's Start reads 5 and runs
	/// StartWave5. The method carries on after the call, so the statements below act on the objects
	/// of the scene as it is now.
	/// </summary>
	public void GameplayStartWave5(){

		PlayerPrefs.SetInt("WavePoints",5);
		Application.LoadLevel (Application.loadedLevel);//reload game scene
		GameStatus.CurrentGun = "SNP";
		ResetWeapon ();
		this.Player.GetComponent<GunHanddle>().SwitchGun(0);
		this.Player.GetComponent<PlayerPosition> ().StartWave5 ();
		DataList.UpdateCoin ();
		if (!this.adManager.IsInterstitialLoaded())
			this.adManager.LoadInterstitial();
		adManager.HideBanner ();
		Sniper.bullets = 6;
		if (rifle != null) {
			// The rifle gets 100 bullets and the launcher 15, each only when assigned.
			rifle.GetComponent<MGun>().bullets = 100;

		}
		if (RLauncher != null) {
			RLauncher.GetComponent<RLauncher>().bullets = 15;
		}
		ResetPlayer ();
		WCPanel.SetActive (false);
		GameObject.Find("Canvas").transform.FindChild("SelectWavePanel").gameObject.SetActive(false);//disable select wave panel
		if (this.Player.transform.FindChild("FPSCamera").GetComponent<Camera>().fieldOfView <59 && GameObject.Find ("Canvas").transform.FindChild ("Scope").gameObject.activeSelf) {
			this.Player.GetComponent<GunHanddle>().Zoom();

		}
		PlayerPrefs.SetInt ("KillCounter", 0);
		PlayerPrefs.SetInt("levelNumber",5);
		if(Application.loadedLevel == 2 || SceneManager.GetActiveScene().buildIndex == 2)
		{		
			GameObject.Find("Canvas").transform.FindChild("SelectWavePanel").gameObject.SetActive(false); 
			GameObject.Find("Canvas").transform.FindChild("HudPanel").gameObject.SetActive(true); 
			PlayerPrefs.SetInt("EnemiesKilled",0);							
			Time.timeScale = 1f;
		}
		ResetThings();
		Invoke ("WeaponMsg", 1.0f);// show weapon message
		wavePoint1.SetActive (true);
		wavePoint2.SetActive (true);
		wavePoint3.SetActive (false);
		wavePoint5.SetActive (true);
		wavePoint6.SetActive (false);
		
		// The tank is shown at tankPos, with the static Tank.locked set and its BoxCollider
		// enabled.
		tank.SetActive (true);
		tank.transform.position=tankPos.transform.position;

		Tank.locked = true;
		if (!tank.GetComponent<BoxCollider>().enabled) {
			tank.GetComponent<BoxCollider>().enabled = true;
		}


		for (int i=0; i < wave5DisabledObjects.Length; i++) {

			wave5DisabledObjects[i].SetActive(false);
			
		}
		
		
		for (loop=0; loop < enemyArrayWave5.Length; loop++) {
			enemyArrayWave5[loop].SetActive(true);
			enemyArrayWave5[loop].GetComponent("Hit_Body").SendMessage("ResetHits");
			enemyArrayWave5[loop].GetComponent("iMove").SendMessage("StartMove");
			enemyArrayWave5[loop].GetComponent<Hit_Body>().Alive();
			enemyArrayWave5[loop].GetComponent<Test>().enabled = false;
			Collider[] bodyColliders = enemyArrayWave5[loop].GetComponents<Collider>();
			foreach (Collider col in bodyColliders)
			{
				col.enabled = true;
			}
		}
		Player.GetComponent<Player> ().enabled = true;
		PlayerPrefs.SetInt("WavePoints",5);
		PlayerPrefs.SetInt ("CurrentScore", 95);
		PlayerPrefs.Save ();
		ResetPlayer ();
		// wavePoint3 was already turned off above; this check logs and turns it off again if it is
		// active at this point.
		if (wavePoint3.activeSelf) {
			Debug.Log("Wave 3 objs on");
			wavePoint3.SetActive(false);
		}


	}
	
	/// <summary>
	/// Like GameplayStartWave5, but it stores 6 before the reload, hides the tank, shows the drone
	/// and uses wavePoint1 to wavePoint3 plus wavePoint6, with a starting score of 115.
	/// </summary>
	public void GameplayStartWave6(){
	
		PlayerPrefs.SetInt("WavePoints",6);
		Application.LoadLevel (Application.loadedLevel);//reload game scene
		ResetWeapon ();
		this.Player.GetComponent<GunHanddle>().SwitchGun(0);
		GameStatus.CurrentGun = "SNP";
		this.Player.GetComponent<PlayerPosition> ().StartWave6 ();
		DataList.UpdateCoin ();
		if (!this.adManager.IsInterstitialLoaded())
			this.adManager.LoadInterstitial();
		adManager.HideBanner ();
		Sniper.bullets = 6;

		if (rifle != null) {
			rifle.GetComponent<MGun>().bullets = 100;
		}
		if (RLauncher != null) {
			RLauncher.GetComponent<RLauncher>().bullets = 15;
		}
		ResetPlayer ();
		WCPanel.SetActive (false);
		GameObject.Find("Canvas").transform.FindChild("SelectWavePanel").gameObject.SetActive(false);//disable select wave panel
		if (this.Player.transform.FindChild("FPSCamera").GetComponent<Camera>().fieldOfView <59 && GameObject.Find ("Canvas").transform.FindChild ("Scope").gameObject.activeSelf) {
			this.Player.GetComponent<GunHanddle>().Zoom();

		}
		PlayerPrefs.SetInt ("KillCounter", 0);
		PlayerPrefs.SetInt("levelNumber",6);
		if(Application.loadedLevel == 2 || SceneManager.GetActiveScene().buildIndex == 2)
		{		
			GameObject.Find("Canvas").transform.FindChild("SelectWavePanel").gameObject.SetActive(false); 
			GameObject.Find("Canvas").transform.FindChild("HudPanel").gameObject.SetActive(true); 
			PlayerPrefs.SetInt("EnemiesKilled",0);							
			Time.timeScale = 1f;
		}
		ResetThings();
		Invoke ("DroneMsg", 1.0f);
		wavePoint1.SetActive (true);
		wavePoint2.SetActive (true);
		wavePoint3.SetActive (true);
		wavePoint6.SetActive (true);
		tank.SetActive (false);
		drone.SetActive (true);

		for (int i=0; i < wave6DisabledObjects.Length; i++) {
			wave6DisabledObjects[i].SetActive(false);
			
		}

		// Unlike StartWave6, this loop neither sends ResetHits nor calls Alive. It activates each
		// enemy, starts movement, disables Test and re-enables colliders.
		for (loop=0; loop < enemyArrayWave6.Length; loop++) {

			enemyArrayWave6[loop].SetActive(true);
			// The typed GetComponent finds the same component as the string lookup used in the
			// other loops.
			enemyArrayWave6[loop].GetComponent<iMove>().SendMessage("StartMove");
			enemyArrayWave6[loop].GetComponent<Test>().enabled = false;
			
			Collider[] bodyColliders = enemyArrayWave6[loop].GetComponents<Collider>();
			foreach (Collider col in bodyColliders)
			{
				col.enabled = true;
				
			}
			
			
		}
		Player.GetComponent<Player> ().enabled = true;
		PlayerPrefs.SetInt("WavePoints",6);
		PlayerPrefs.SetInt ("CurrentScore", 115);
		PlayerPrefs.Save ();
		
		ResetPlayer ();

	}

	/// <summary>
	/// Shows HudPanel's DroneInfo, called one second after a wave 6 start through Invoke.
	/// </summary>
	public void DroneMsg(){
		GameStatus.GetChild ("HudPanel", "DroneInfo").SetActive (true);
	}

	/// <summary>
	/// Shows HudPanel's WeaponInfo, called one second after a wave 5 start through Invoke.
	/// </summary>
	public void WeaponMsg(){
		GameStatus.GetChild ("HudPanel", "WeaponInfo").SetActive (true);
	}

	/// <summary>
	/// Deactivates all five wave groups; the restart methods call it before switching on the groups
	/// they need.
	/// </summary>
	public void ResetThings(){
		wavePoint1.SetActive (false);
		wavePoint2.SetActive (false);
		wavePoint3.SetActive (false);
		wavePoint5.SetActive (false);
		wavePoint6.SetActive (false);
	}

	/// <summary>
	/// Sets each direct child of obj to active; grandchildren are not touched. Each child is
	/// expected to carry Test and, when reset is true, WaveReset. EnemiesKilled is cleared even
	/// when obj has no children.
	/// </summary>
	public void EnableAllChildren(GameObject obj,bool active,bool reset){
		PlayerPrefs.SetInt ("EnemiesKilled", 0);
		int count = obj.transform.childCount;
		if (count > 0) {
			for (int i = 0; i < count; i++) {
				Transform point = obj.transform.GetChild (i);
				point.gameObject.SetActive (active);
				point.gameObject.GetComponent<Test>().enabled = false;//stop enemy to shot
				if(reset){
					point.GetComponent<WaveReset>().Reset();
				}
			}
		}
	}
	
}
