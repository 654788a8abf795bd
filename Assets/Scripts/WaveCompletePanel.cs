/*
 * Starts a chosen wave. Each WaveN method hides the wave-select panel and shows the HUD. It then
 * toggles the wave point objects and stores the wave number, the unlocked index, a starting score
 * and a zeroed kill count in PlayerPrefs, and finally sets time to run. Waves 4 to 6 also hide
 * listed scenery and revive listed enemies. Those waves use Player, which Awake looks up by tag,
 * so they must run after Awake. Wave 4 alone also heals and moves the player, then ends in
 * WavePassed, which pauses the game.
 */
using UnityEngine;
using UnityEngine.UI;

public class WaveCompletePanel : MonoBehaviour {

	public GameObject actionCamera;
	public GameObject WaveComplete;
	/// <summary>
	/// Shared index for the enemy loops, reset to 0 before each loop.
	/// </summary>
	int loop;
	/// <summary>
	/// Found once in Awake by the Player tag. It is null if no tagged object exists at that moment.
	/// </summary>
	private GameObject Player;
	public GameObject wavePoint1; 	// points of wave
	public GameObject wavePoint2; 	// points of wave
	public GameObject wavePoint3; 	// points of wave  
	public GameObject wavePoint5;	// points of wave  
	public GameObject wavePoint6;  	// points of wave

	/// <summary>
	/// Objects switched off when the matching wave starts. A null entry throws when that wave
	/// starts.
	/// </summary>
	public GameObject[] wave4DisabledObjects;
	public GameObject[] wave5DisabledObjects;
	public GameObject[] wave6DisabledObjects;
	
	/// <summary>
	/// Every entry needs Hit_Body and iMove components, because both are looked up by name and then
	/// sent messages.
	/// </summary>
	public GameObject[] enemyArrayWave4; //to enable enemys at wave 4
	public GameObject[] enemyArrayWave5; //to enable enemys at wave 5
	public GameObject[] enemyArrayWave6; //to enable enemys at wave 6
	
	void Awake(){
		Player = GameObject.FindGameObjectWithTag("Player");

	}
	
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {

		
	}

	//RESET WAVES 
	public void Wave1(){	

		// Both panels are looked up by name under the object called Canvas on every call.
		GameObject.Find("Canvas").transform.FindChild("SelectWavePanel").gameObject.SetActive(false);
		GameObject.Find("Canvas").transform.FindChild("HudPanel").gameObject.SetActive(true);
		wavePoint1.SetActive(true);	
		wavePoint2.SetActive(false);
		wavePoint3.SetActive(false);	
		wavePoint5.SetActive(false);
		wavePoint6.SetActive(false);
		// Starting scores by wave are 0, 15, 40, 65, 95 and 115, and the unlocked index is always
		// one less than the wave number.
		PlayerPrefs.SetInt("EnemiesKilled", 0);
		PlayerPrefs.SetInt("WavePoints", 1);
		PlayerPrefs.SetInt("UnlockedWaveIndex", 0);	
		PlayerPrefs.SetInt("CurrentScore",0);
		// Save writes the keys to disk now instead of waiting for the application to quit.
		PlayerPrefs.Save();
		// WavePassed is the only method here that sets the time scale to 0.
		Time.timeScale = 1;

	}
	public void Wave2(){
		
		GameObject.Find("Canvas").transform.FindChild("SelectWavePanel").gameObject.SetActive(false);
		GameObject.Find("Canvas").transform.FindChild("HudPanel").gameObject.SetActive(true);

		// The kill count restarts at 0 in every wave.
		PlayerPrefs.SetInt("EnemiesKilled", 0);

		wavePoint1.SetActive(false);	
		// Waves 1 to 3 each turn on only their own wave point.
		wavePoint2.SetActive(true);
		wavePoint3.SetActive(false);	
		wavePoint5.SetActive(false);
		wavePoint6.SetActive(false);

		PlayerPrefs.SetInt("WavePoints", 2);
		PlayerPrefs.SetInt("UnlockedWaveIndex", 1);
		PlayerPrefs.SetInt("CurrentScore",15);
		PlayerPrefs.Save();
		Time.timeScale = 1;

	}
	public void Wave3(){
		
		GameObject.Find("Canvas").transform.FindChild("SelectWavePanel").gameObject.SetActive(false);
		GameObject.Find("Canvas").transform.FindChild("HudPanel").gameObject.SetActive(true);
		
		PlayerPrefs.SetInt("EnemiesKilled", 0);
		
		wavePoint1.SetActive(false);	
		wavePoint2.SetActive(false);
		wavePoint3.SetActive(true);	
		wavePoint5.SetActive(false);
		wavePoint6.SetActive(false);
		PlayerPrefs.SetInt("WavePoints", 3);
		PlayerPrefs.SetInt("UnlockedWaveIndex", 2);
		PlayerPrefs.SetInt("CurrentScore",40);
		PlayerPrefs.Save();
		Time.timeScale = 1;
		
	}
	public void Wave4(){
		
		GameObject.Find("Canvas").transform.FindChild("SelectWavePanel").gameObject.SetActive(false);
		GameObject.Find("Canvas").transform.FindChild("HudPanel").gameObject.SetActive(true);
		
		PlayerPrefs.SetInt("EnemiesKilled", 0);
		
		// From wave 4 on, points 1 to 3 stay active together. Wave 4 adds no point of its own.
		wavePoint1.SetActive(true);	
		wavePoint2.SetActive(true);	
		wavePoint3.SetActive(true);
		wavePoint5.SetActive(false);
		wavePoint6.SetActive(false);
		// Hides the scenery listed for this wave before its enemies come back.
		for(int i=0;i<wave4DisabledObjects.Length;i++){
			wave4DisabledObjects[i].SetActive(false);
		}			
		loop=0;
		// For each listed enemy: activate it, send it ResetHits and StartMove, call Alive, then
		// re-enable every collider it has.
		while (loop<enemyArrayWave4.Length){
			enemyArrayWave4[loop].SetActive(true);
			enemyArrayWave4[loop].GetComponent("Hit_Body").SendMessage("ResetHits");
			enemyArrayWave4[loop].GetComponent("iMove").SendMessage("StartMove");
			enemyArrayWave4[loop].GetComponent<Hit_Body>().Alive();
			Collider[] colliders=enemyArrayWave4[loop].GetComponents<Collider>();
			foreach(Collider c in colliders){
				c.enabled=true;
			}
			
			loop++;
		}
		PlayerPrefs.SetInt("WavePoints", 4);
		PlayerPrefs.SetInt("UnlockedWaveIndex", 3);
		PlayerPrefs.SetInt("CurrentScore",65);

		PlayerPrefs.Save();

		// Only wave 4 heals the player, moves them on and shows the wave-complete panel, which
		// pauses the game.
		ResetPlayer();
		Player.GetComponent<PlayerPosition>().NextPosition();
		Time.timeScale = 1;
		WavePassed();
	}
	public void Wave5(){
		
		GameObject.Find("Canvas").transform.FindChild("SelectWavePanel").gameObject.SetActive(false);
		GameObject.Find("Canvas").transform.FindChild("HudPanel").gameObject.SetActive(true);
		
		PlayerPrefs.SetInt("EnemiesKilled", 0);

		// WeaponMsg is invoked by name one second later, counted in scaled game time.
		Invoke("WeaponMsg",1f);
		wavePoint1.SetActive(true);
		wavePoint2.SetActive(true);
		wavePoint3.SetActive(true);
		// Wave 5 adds point 5 to points 1 to 3 and keeps point 6 off.
		wavePoint5.SetActive(true);
		wavePoint6.SetActive(false);
		
		for(int i=0;i<wave5DisabledObjects.Length;i++){
			wave5DisabledObjects[i].SetActive(false);
		}
		loop=0;
		while (loop<enemyArrayWave5.Length){
			enemyArrayWave5[loop].SetActive(true);
			enemyArrayWave5[loop].GetComponent("Hit_Body").SendMessage("ResetHits");
			enemyArrayWave5[loop].GetComponent("iMove").SendMessage("StartMove");
			enemyArrayWave5[loop].GetComponent<Hit_Body>().Alive();
			Collider[] colliders=enemyArrayWave5[loop].GetComponents<Collider>();
			foreach(Collider c in colliders){
				c.enabled=true;
			}
			
			loop++;
		}
		
		// Only waves 5 and 6 re-enable the Player component. Earlier waves leave it as it is.
		Player.GetComponent<Player>().enabled=true;
		PlayerPrefs.SetInt("WavePoints", 5);
		PlayerPrefs.SetInt("UnlockedWaveIndex", 4);
		PlayerPrefs.SetInt("CurrentScore",95);
		PlayerPrefs.Save();
		
		Time.timeScale = 1;
	}
	public void Wave6(){
		
		GameObject.Find("Canvas").transform.FindChild("SelectWavePanel").gameObject.SetActive(false);
		GameObject.Find("Canvas").transform.FindChild("HudPanel").gameObject.SetActive(true);
		
		PlayerPrefs.SetInt("EnemiesKilled", 0);
		// DroneMsg follows one second later, invoked the same way as WeaponMsg in wave 5.
		Invoke("DroneMsg",1f);
		wavePoint1.SetActive(true);
		wavePoint2.SetActive(true);
		wavePoint3.SetActive(true);
		wavePoint5.SetActive(false);
		// Point 6 takes the place of point 5, so point 5 is off in wave 6.
		wavePoint6.SetActive(true);

		for(int i=0;i<wave6DisabledObjects.Length;i++){
			wave6DisabledObjects[i].SetActive(false);
		}
		loop=0;
		while (loop<enemyArrayWave6.Length){
			enemyArrayWave6[loop].SetActive(true);
			enemyArrayWave6[loop].GetComponent("Hit_Body").SendMessage("ResetHits");
			enemyArrayWave6[loop].GetComponent("iMove").SendMessage("StartMove");
			enemyArrayWave6[loop].GetComponent<Hit_Body>().Alive();
			Collider[] colliders=enemyArrayWave6[loop].GetComponents<Collider>();
			foreach(Collider c in colliders){
				c.enabled=true;
			}
			
			loop++;
		}
		
		Player.GetComponent<Player>().enabled=true;
		PlayerPrefs.SetInt("WavePoints", 6);
		PlayerPrefs.SetInt("UnlockedWaveIndex", 5);
		PlayerPrefs.SetInt("CurrentScore",115);
		PlayerPrefs.Save();
		Time.timeScale = 1;

	}

	
	/// <summary>
	/// Zoom is called first when both conditions hold: the FPS camera's field of view is below 59
	/// and the Scope overlay is showing. A view of 30 with the scope shown meets both. After that
	/// the method hides the action camera and shows the wave-complete panel.
	/// </summary>
	public void WavePassed(){
		if(Player.transform.FindChild("FPSCamera").GetComponent<Camera>().fieldOfView<59 &&  GameObject.Find("Canvas").transform.FindChild("Scope").gameObject.activeSelf){
			Player.GetComponent<GunHanddle>().Zoom();
		}
		actionCamera.SetActive(false);

		WaveComplete.SetActive(true);
		// A time scale of 0 stops physics and any motion scaled by deltaTime until a WaveN method
		// sets the scale back to 1.
		Time.timeScale = 0.0f;
	}
	
	public void ResetPlayer(){
		float life=GameStatus.GetCanvasPanel("HudPanel").transform.FindChild("HealthBar").GetComponent<Image>().fillAmount;

		// Heals 0.15 only at or below 0.85, so 0.85 becomes 1.0 and 0.9 stays unchanged. The Image
		// keeps fillAmount within 0 to 1.
		if(life<=0.85f ){
			GameStatus.GetCanvasPanel("HudPanel").transform.FindChild("HealthBar").GetComponent<Image>().fillAmount+=0.15f;
		}
		
	}
}
