/*
 * Handles bullet impacts on enemy soldier and tank colliders. OnHit damages any Status on the
 * root. A sphere-collider, Head or rocket hit kills at once; otherwise body hits are counted, the
 * first making a soldier fire back and the second killing it. Each kill raises the EnemiesKilled
 * key in PlayerPrefs and starts WaitnIncrementScore, which adds score, refreshes the HUD and
 * deactivates the object. Update watches EnemiesKilled against levelNumber to switch the action
 * camera on, and the static flags are shared by every instance.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Hit_Body : AS_BulletHiter
{
	// Soldier Infantry
	public static bool isAlive=true;
	GameObject Blood;
	/// <summary>
	/// Body hits on this instance: 1 triggers return fire, 2 kills, and every kill resets it to 0.
	/// Update also lifts it from 0 to 1 once the action camera turns on.
	/// </summary>
	public int gotHits;
	public GameObject player;
	public bool gotbonus1;
	public bool gotbonus2;
	public bool gotbonus3;
	public bool gotbonus4;
	public bool gotbonus5;
	public bool gotbonus6;
	public bool isRunning;
	public bool isGameEnded;
	public bool showBonusAcheivement;
	public static bool showNextWave;
	public static bool showFinalWave;
	public static bool showGameEnd;	
	public Texture2D texNextWavePoint;
	public Texture2D texFinalWavePoint;
	public Texture2D texBonusWavePoint;
	public Texture2D GameOverBG;
	public GUISkin guiSkin;
	public AudioClip playPlayerSound;

	/// <summary>
	/// Static, so a single flag serves all enemies. Update sets it while any of the three firing
	/// clips plays, and WaitnIncrementScore and FireOnPlayer clear it.
	/// </summary>
	public static bool isFiringBack=false;
	public GameObject PlayerObj
	{
		get
		{
			return GameObject.FindWithTag("Player");
		}
	}
	/* End Soldier Infantry */
	public GameObject Explosion;
	
	
	/// <summary>
	/// Must be assigned, because Start and Update call SetActive on it without a null check.
	/// </summary>
	public GameObject actionCamera;
	
	private RaycastHit targetHit;
	
	private void Start()
	{		
		actionCamera.SetActive(false);
		// Every instance writes 0 to the shared EnemiesKilled key when it starts, so the count
		// restarts whenever any Hit_Body starts.
		PlayerPrefs.SetInt("EnemiesKilled",0);

		gotbonus1=false;
		gotbonus2=false;
		gotbonus3=false;
		gotbonus4=false;
		gotbonus5=false;
		gotbonus6=false;
		
		
		
		isFiringBack=false;
		gotHits=0;
		showGameEnd=false;


		// The as-cast yields null if the path is missing under a Resources folder; Explosion is
		// replaced here even if it was set in the inspector.
		Blood=Resources.Load("Prefab/BloodSplatter1") as GameObject;
		Explosion=Resources.Load("Prefab/Explosion") as GameObject;
		
		
	}

	void Update()
	{
		if(SceneManager.GetActiveScene().buildIndex==2 )
		{
			
			
			// Only in build index 2. Kills required per level: level 1 needs 2, levels 2 and 3
			// need 4, level 4 needs 5, levels 5 and 6 need 3. Example: level 4 with 4 kills
			// matches no branch, and the fifth kill turns the camera on. This runs every frame, so
			// SetActive(true) repeats once the threshold is reached.
			if(PlayerPrefs.GetInt("EnemiesKilled")>=2 && PlayerPrefs.GetInt("levelNumber")==1)
			{
				actionCamera.SetActive(true);		
				if(gotHits==0)
				{
					gotHits=1;
				}
			}
			
			else if(PlayerPrefs.GetInt("EnemiesKilled")>=4 && PlayerPrefs.GetInt("levelNumber")==2)				
			{
				actionCamera.SetActive(true);		
				if(gotHits==0)
				{
					gotHits=1;
				}
			}
			
			else if(PlayerPrefs.GetInt("EnemiesKilled")>=4 && PlayerPrefs.GetInt("levelNumber")==3)				
			{
				actionCamera.SetActive(true);		
				if(gotHits==0)
				{
					gotHits=1;
				}
			}
			
			else if(PlayerPrefs.GetInt("EnemiesKilled")>=5 && PlayerPrefs.GetInt("levelNumber")==4)				
			{
				actionCamera.SetActive(true);		
				if(gotHits==0)
				{
					gotHits=1;
				}
			}
			
			else if(PlayerPrefs.GetInt("EnemiesKilled")>=3 && PlayerPrefs.GetInt("levelNumber")==5)				
			{
				actionCamera.SetActive(true);		
				if(gotHits==0)
				{
					gotHits=1;
				}
			}
			
			else if(PlayerPrefs.GetInt("EnemiesKilled")>=3 && PlayerPrefs.GetInt("levelNumber")==6)				
			{
				actionCamera.SetActive(true);		
				if(gotHits==0)
				{
					gotHits=1;
				}
			}
			
		}
		
		// These are the clips OnHit plays on a first body hit, so this flag marks that a hit
		// soldier has started firing back. It requires an Animation component.
		if(GetComponent<Animation>().IsPlaying("Fire_squat")||GetComponent<Animation>().IsPlaying("Point")||GetComponent<Animation>().IsPlaying("MG_OneHand_shooting_Squat"))		
		{
			if(!isFiringBack)
			{
				isFiringBack=true;
			}			
		}
	}


	public override void OnHit (RaycastHit hit, AS_Bullet bullet)
	{
		targetHit=hit;
		
		if(bullet.tag=="Enemy")
		{
			Debug.Log("Bullet hit enemy");
		}
		

		// Random.Range with int bounds excludes the upper bound, so the force is the bullet's
		// forward scaled by 50 to 149, and the last argument is 0 or 1.
		if(RootObject.GetComponent<Status>())
			RootObject.GetComponent<Status>().ApplyDamage(100, bullet.transform.forward*Random.Range(50,150), Random.Range(0,2));


		AddAudio(hit.point);
		base.OnHit(hit,bullet);
		
		
		// The explosion spawns at the hit point before the kill checks, whatever the rocket
		// struck.
		if(bullet.tag=="BazookaRocket")
			Instantiate(Explosion,hit.point,Quaternion.identity);
				
		
		// Object.ToString includes the component type, so any sphere collider counts as a killing
		// hit, as does the Head tag; every rocket hit also takes this branch.
		if(hit.collider.ToString().Contains("SphereCollider")||hit.collider.tag=="Head" || bullet.tag=="BazookaRocket")
		{					
			if(bullet.tag=="BazookaRocket")
			{

				hit.collider.GetComponent<Hit_Body>().ParticleHit=ParticleHit;
			}

			isAlive=false;
			
			// The kill steps for each soldier type disable the struck collider and the BoxCollider
			// on its object so later raycasts miss it. They restore time scale to 1 if it was
			// slowed and leave scoring to the coroutine. A collider matching none of these names
			// only clears isAlive.
			if(hit.collider.name=="Marine_Troop_gun"){
				PlayerPrefs.SetInt("EnemiesKilled",PlayerPrefs.GetInt("EnemiesKilled")+1);
				GetComponent<iMove>().Stop();
				hit.collider.enabled=false;
				hit.collider.gameObject.GetComponent<BoxCollider>().enabled=false;
				GetComponent<Animation>().Play("MG_Die_on_belt");
				gotHits=0;
				if(Time.timeScale<1){
					Time.timeScale=1;
				}
				
				StartCoroutine(WaitnIncrementScore());
				AudioSource.PlayClipAtPoint(playPlayerSound, player.transform.position);
			}
			if(hit.collider.name=="Marine_Troop_rifle"){
				PlayerPrefs.SetInt("EnemiesKilled",PlayerPrefs.GetInt("EnemiesKilled")+1);
				GetComponent<iMove>().Stop();
				
				hit.collider.enabled=false;				
				hit.collider.gameObject.GetComponent<BoxCollider>().enabled=false;
				GetComponent<Animation>().Play("Daying_on_belt");
				gotHits=0;
				if(Time.timeScale<1){
					Time.timeScale=1;
				}
				
				StartCoroutine(WaitnIncrementScore());
				AudioSource.PlayClipAtPoint(playPlayerSound, player.transform.position);
			}
			if(hit.collider.name=="Marine_Troop_sniper"){
				PlayerPrefs.SetInt("EnemiesKilled",PlayerPrefs.GetInt("EnemiesKilled")+1);
				GetComponent<iMove>().Stop();				
				hit.collider.enabled=false;
				
				hit.collider.gameObject.GetComponent<BoxCollider>().enabled=false;
				GetComponent<Animation>().Play("Die");
				gotHits=0;
				if(Time.timeScale<1){
					Time.timeScale=1;
				}				
				StartCoroutine(WaitnIncrementScore());
				AudioSource.PlayClipAtPoint(playPlayerSound, player.transform.position);
			}
			
			
		}
		else if (hit.collider.name=="Marine_Troop_gun" || hit.collider.name=="Marine_Troop_rifle" ||
			hit.collider.name=="Marine_Troop_sniper" || hit.collider.name=="TankPivot")
		{
			
			// A first hit on a soldier starts return fire and a second kills it; TankPivot hits
			// are counted as well but decide nothing.
			gotHits++;
			
			// The enemy stops, turns to face the player and plays its firing clip, which Update
			// then detects; a Test component, if present, is enabled.
			if(gotHits==1 && hit.collider.name=="Marine_Troop_rifle")
			{
				GetComponent<iMove>().Stop();
				
				transform.LookAt(GameObject.FindWithTag("Player").transform);
				GetComponent<Animation>().Play("Fire_squat");
				if(gameObject.GetComponent<Test>()!=null){
					gameObject.GetComponent<Test>().enabled=true;
				}
				
				
				
			}
			
			if(gotHits==1 && hit.collider.name=="Marine_Troop_sniper")
			{
				GetComponent<iMove>().Stop();
				
				transform.LookAt(GameObject.FindWithTag("Player").transform);
				GetComponent<Animation>().Play("Point");
				
				if(gameObject.GetComponent<Test>()!=null)
				{
					gameObject.GetComponent<Test>().enabled=true;
				}
				
				
				
				
			}
			
			if(gotHits==1 && hit.collider.name=="Marine_Troop_gun")
			{
				GetComponent<iMove>().Stop();
				
				transform.LookAt(GameObject.FindWithTag("Player").transform);
				GetComponent<Animation>().Play("MG_OneHand_shooting_Squat");
				if(gameObject.GetComponent<Test>()!=null)
				{
					gameObject.GetComponent<Test>().enabled=true;
				}
				
			}
			
			
			
			// On the second body hit the kill steps match the instant-kill branch, except that the
			// SphereCollider is disabled instead of the BoxCollider.
			if(hit.collider.name=="Marine_Troop_gun" && gotHits==2){
				PlayerPrefs.SetInt("EnemiesKilled",PlayerPrefs.GetInt("EnemiesKilled")+1);
				isAlive=false;				
				GetComponent<iMove>().Stop();
				hit.collider.enabled=false;
				
				hit.collider.gameObject.GetComponent<SphereCollider>().enabled=false;
				GetComponent<Animation>().Play("MG_Die_on_belt");
				gotHits=0;
				if(Time.timeScale<1){
					Time.timeScale=1;
				}
				
				StartCoroutine(WaitnIncrementScore());
				AudioSource.PlayClipAtPoint(playPlayerSound, player.transform.position);
				
			}
			if(hit.collider.name=="Marine_Troop_rifle" && gotHits==2){
				PlayerPrefs.SetInt("EnemiesKilled",PlayerPrefs.GetInt("EnemiesKilled")+1);
				
				isAlive=false;
				
				
				GetComponent<iMove>().Stop();
				
				
				hit.collider.enabled=false;
				
				hit.collider.gameObject.GetComponent<SphereCollider>().enabled=false;
				GetComponent<Animation>().Play("Daying_on_belt");
				gotHits=0;
				if(Time.timeScale<1){
					Time.timeScale=1;
				}
				
				StartCoroutine(WaitnIncrementScore());
				AudioSource.PlayClipAtPoint(playPlayerSound, player.transform.position);
			}
			if(hit.collider.name=="Marine_Troop_sniper" && gotHits==2){
				
				PlayerPrefs.SetInt("EnemiesKilled",PlayerPrefs.GetInt("EnemiesKilled")+1);
				
				isAlive=false;
				GetComponent<iMove>().Stop();				
				hit.collider.enabled=false;
				
				hit.collider.gameObject.GetComponent<SphereCollider>().enabled=false;
				GetComponent<Animation>().Play("Die");
				gotHits=0;
				if(Time.timeScale<1){
					Time.timeScale=1;
				}
				
				StartCoroutine(WaitnIncrementScore());
				AudioSource.PlayClipAtPoint(playPlayerSound, player.transform.position);
			}
			if(hit.collider.name=="TankPivot"){

				// Every TankPivot hit calls Die at the hit point with false, regardless of
				// gotHits.
				hit.collider.GetComponent<Tank>().Die(hit.point,false);
			}
		}
	}
	
	/// <summary>
	/// Plays idle and waits 2 seconds. It then resumes movement, plus the Run clip for rifle or
	/// sniper, only if gotHits is still 1, so a soldier killed or reset in the meantime stays put.
	/// isRunning is set either way.
	/// </summary>
	IEnumerator WaitnMove(RaycastHit hit)
	{
		GetComponent<iMove>().PlayIdle();
		yield return new WaitForSeconds(2);
		if(gotHits==1)
		{
			GetComponent<iMove>().StartMove();
		}
		
		if(gotHits==1 && hit.collider.name=="Marine_Troop_rifle"){
			GetComponent<Animation>().Play("Run");
		}
		
		if(gotHits==1 && hit.collider.name=="Marine_Troop_sniper"){
			GetComponent<Animation>().Play("Run");
		}
		isRunning=true;
		
	}
	
	IEnumerator WaitnIncrementScore()
	{
		
		// These wave checks read CurrentScore before this kill's 5 points are added: at 10 with
		// WavePoints 1, the NewWave panel opens and the score then becomes 15. Thresholds 10, 35,
		// 60, 90 and 110 match waves 1 to 5, and 145 with wave 6 opens FinalWave.
		if(PlayerPrefs.GetInt("CurrentScore")==10 && PlayerPrefs.GetInt("WavePoints")==1){
			Debug.Log("In increment wave 1");
			GameStatus.GetChild("Canvas", "NewWave").SetActive(true);
		}
		else if(PlayerPrefs.GetInt("CurrentScore")==35 && PlayerPrefs.GetInt("WavePoints")==2){
			Debug.Log("In increment wave 2");
			GameStatus.GetChild("Canvas", "NewWave").SetActive(true);
		}else if(PlayerPrefs.GetInt("CurrentScore")==60 && PlayerPrefs.GetInt("WavePoints")==3){
			Debug.Log("In increment wave 3");
			GameStatus.GetChild("Canvas", "NewWave").SetActive(true);
		}
		else if(PlayerPrefs.GetInt("CurrentScore")==90 && PlayerPrefs.GetInt("WavePoints")==4){
			Debug.Log("In increment wave 4");
			GameStatus.GetChild("Canvas", "NewWave").SetActive(true);
		}
		else if(PlayerPrefs.GetInt("CurrentScore")==110 && PlayerPrefs.GetInt("WavePoints")==5){
			Debug.Log("In increment wave 5");
			GameStatus.GetChild("Canvas", "NewWave").SetActive(true);
		}
		else if(PlayerPrefs.GetInt("CurrentScore")==145 && PlayerPrefs.GetInt("WavePoints")==6){
			Debug.Log("In increment wave 6");
			GameStatus.GetChild("Canvas", "FinalWave").SetActive(true);
			
		}
		
		// Unity stops a coroutine when its object is deactivated, so if this enemy is disabled
		// during this wait, the score is never added.
		yield return new WaitForSeconds(1);



		GameStatus.Killed++;
		PlayerPrefs.SetInt("CurrentScore",PlayerPrefs.GetInt("CurrentScore")+5);
		PlayerPrefs.SetInt("CurrentPoints",PlayerPrefs.GetInt("CurrentPoints")+10);
		PlayerPrefs.Save();
		
		// CurrencyText shows CurrentScore and ScoreText shows CurrentPoints, both read back after
		// saving.
		GameStatus.GetCanvasPanel("HudPanel").transform.FindChild("CurrencyTextHolder").transform.FindChild("CurrencyText").GetComponent<Text>().text = PlayerPrefs.GetInt("CurrentScore").ToString();
		GameStatus.GetCanvasPanel("HudPanel").transform.FindChild("ScoreTextHolder").transform.FindChild("ScoreText").GetComponent<Text>().text = PlayerPrefs.GetInt("CurrentPoints").ToString();
		isFiringBack=false;
		gameObject.SetActive(false);
	}
	
	public void showOffIncrementedBonus()
	{
		
		showBonusAcheivement=false;
		
						
		print("BonusScore: "+PlayerPrefs.GetInt("BonusScore"));
		
		
		// A chain of steps, each needing the previous total and the next wave: 0 at wave 2 becomes
		// 5, then 13, 23, 38, 56, and finally 76 at wave 7. Each step needs a different
		// WavePoints, so at most one applies per call, and a BonusScore that is off the chain
		// gains nothing.
		if(PlayerPrefs.GetInt("BonusScore")==0 && PlayerPrefs.GetInt("WavePoints")==2){
			PlayerPrefs.SetInt("BonusScore",PlayerPrefs.GetInt("BonusScore")+5);
			PlayerPrefs.Save();
			
		}
		
		if(PlayerPrefs.GetInt("BonusScore")==5 && PlayerPrefs.GetInt("WavePoints")==3){
			PlayerPrefs.SetInt("BonusScore",PlayerPrefs.GetInt("BonusScore")+8);
			PlayerPrefs.Save();
		}
		
		if(PlayerPrefs.GetInt("BonusScore")==13 && PlayerPrefs.GetInt("WavePoints")==4){
			PlayerPrefs.SetInt("BonusScore",PlayerPrefs.GetInt("BonusScore")+10);
			PlayerPrefs.Save();
		}
		
		if(PlayerPrefs.GetInt("BonusScore")==23 && PlayerPrefs.GetInt("WavePoints")==5){
			PlayerPrefs.SetInt("BonusScore",PlayerPrefs.GetInt("BonusScore")+15);
			PlayerPrefs.Save();
		}
		
		if(PlayerPrefs.GetInt("BonusScore")==38 && PlayerPrefs.GetInt("WavePoints")==6){
			PlayerPrefs.SetInt("BonusScore",PlayerPrefs.GetInt("BonusScore")+18);
			PlayerPrefs.Save();
		}
		
		if(PlayerPrefs.GetInt("BonusScore")==56 && PlayerPrefs.GetInt("WavePoints")==7){
			PlayerPrefs.SetInt("BonusScore",PlayerPrefs.GetInt("BonusScore")+20);
			PlayerPrefs.Save();
		}
		
		
		CancelInvoke("showOffIncrementedBonus");
	}

	public void OnGUI()
	{
		GUI.skin = guiSkin;
	}
	

	
	public void ResetHits(){
		gotHits=0;
		isRunning=false;
	}
	
		

	
	/// <summary>
	/// Waits Variable.WaveModeFireRate seconds; then, only if the player is still alive, clears
	/// isFiringBack and calls PlayerStatus.CheckDie.
	/// </summary>
	public System.Collections.IEnumerator FireOnPlayer()
	{
		yield return new WaitForSeconds(Variable.WaveModeFireRate);
		
		
		if(PlayerStatus.IsPlayerAlive)
		{
			isFiringBack=false;
			
			PlayerStatus.CheckDie();
		}
	}
	
	/// <summary>
	/// Apart from the initializer, this is the only place the shared isAlive flag is set back to
	/// true.
	/// </summary>
	public void Alive()
	{
		isAlive=true;
	}
	
	/// <summary>
	/// Runs when WaitnIncrementScore deactivates the enemy, so any remaining slow motion ends with
	/// the kill.
	/// </summary>
	void OnDisable()
	{
		if(Time.timeScale<1){
			Time.timeScale=1;
		}
	}
}
