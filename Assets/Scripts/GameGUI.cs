/*
 * Runs the level's HUD with immediate-mode GUI: countdown clock, scores, scope, fire and pause
 * buttons, and full-screen pause, game-over and level-complete panels. Progress lives in
 * PlayerPrefs. Update compares CurrentScore with WavePoints to unlock each wave and restart the
 * clock. OnGUI draws from the same keys and writes TotalScore. Update reads touches into
 * isFireHeld, which OnGUI uses to call GunHanddle.Shoot. Game end depends on Hit_Body's static
 * flags and PlayerStatus.IsPlayerAlive.
 */
using UnityEngine;

public class GameGUI : MonoBehaviour {

	public Texture2D texFire, texFireFocus, textBG, texScope, pauseBG, GameOverBG, pauselogo, gameover_logo, gamecomplete_logo, health;
	private bool isFireHeld;
    public static bool isGameOver;
    public static bool isPause = false;
    
    private Rect rectFire;
    public GUISkin guiSkin;
    private int loop;
	private GunHanddle gunHanddle;
	private float countDownSeconds;
	private int displayMinutes;
	private float displaySeconds;
    public GameObject wavePoint1, wavePoint2, wavePoint3, wavePoint5, wavePoint6, SoldierMan;
    public GameObject[] enemyArrayWave4, enemyArrayWave5, enemyArrayWave6;
    public GameObject hideSniper40A3,hideSniperDragu;
	private float guiTime = 0;
	private float startTime = 0;
	private float restSeconds;
	private float roundedRestSeconds;
	/// <summary>
	/// Time.time when the current wave after the first began; the first wave counts from startTime
	/// instead.
	/// </summary>
	private float waveStartTime = 0.0f;
	/// <summary>
	/// pausedTime sums the pauses finished since the current wave began and is added back to the
	/// remaining time, so pausing does not use up the clock.
	/// </summary>
	private float pauseStartTime = 0.0f,pausedTime = 0.0f;
    public static int lastWaveRemTime;

	// Use this for initialization
	void Awake () {
        // The fire area is tested against Touch.position, whose origin is the bottom-left corner,
        // unlike GUI rects. It is a square 0.216 of the screen height on a side, 0.2 of the height
        // up from the bottom.
        rectFire = new Rect (Screen.width - Screen.height * 0.275f, Screen.height - Screen.height * 0.8f, Screen.height * 0.216f, Screen.height * 0.216f);
		gunHanddle = GetComponent<GunHanddle> ();
        PlayerPrefs.SetInt ("CurrentScore", 0);
        PlayerPrefs.Save();
        PlayerPrefs.SetInt ("BonusScore", 0);
        PlayerPrefs.Save();
		startTime = Time.time;

        // Only the exact strings enabled and muted change AudioListener.pause; any other stored
        // value leaves it as it was.
        if (PlayerPrefs.GetString("Sound") == "enabled")
        {
            AudioListener.pause = false;
        }
        if (PlayerPrefs.GetString("Sound") == "muted")
        {
            AudioListener.pause = true;
        }
	}

	void Start () {
        isPause = false;
        isGameOver = false;
		loop = 0;
		waveStartTime = 0.0f;
		pauseStartTime = 0.0f;
		pausedTime = 0.0f;
		// 1120 seconds shows as 18:40, and every later wave restarts from this value.
		countDownSeconds= 1120;
	}

	void Update () {
        int getCurrentScore = PlayerPrefs.GetInt("CurrentScore");
        int getWavePoints = PlayerPrefs.GetInt("WavePoints");
        // A wave unlocks when the score equals its threshold exactly while WavePoints holds the
        // previous wave: 15, 35, 60, 90 and 110 open waves two to six. Incrementing WavePoints
        // makes each block run once. A score that jumps past a threshold without landing on it
        // leaves that wave locked.
        if (getCurrentScore == 15 && getWavePoints == 1)
        {
            // Starting a wave resets its clock: waveStartTime becomes now, earlier pauses are
            // dropped and the countdown returns to 1120.
            waveStartTime = Time.time;
            pausedTime = 0.0f;
            countDownSeconds = 1120;
            wavePoint2.SetActive(true);
            PlayerPrefs.SetInt("WavePoints", getWavePoints + 1);
            PlayerPrefs.Save();
        }
        if (getCurrentScore == 35 && getWavePoints == 2)
        {
            waveStartTime = Time.time;
            pausedTime = 0.0f;
            countDownSeconds = 1120;
            wavePoint3.SetActive(true);
            PlayerPrefs.SetInt("WavePoints", getWavePoints + 1);
            PlayerPrefs.Save();
        }
        if (getCurrentScore == 60 && getWavePoints == 3)
        {
            waveStartTime = Time.time;
            pausedTime = 0.0f;
            countDownSeconds = 1120;

            // Wave four has no wave-point object. Each enemy in the array is activated, its
            // Hit_Body gets ResetHits, its iMove gets StartMove, and every Collider on that
            // object, not its children, is re-enabled.
            loop = 0;
            while (loop < enemyArrayWave4.Length)
            {
                enemyArrayWave4[loop].SetActive(true);
                // GetComponent by type name gives no component when it is absent, and SendMessage
                // then fails, so each listed enemy needs both Hit_Body and iMove.
                enemyArrayWave4[loop].GetComponent("Hit_Body").SendMessage("ResetHits");
                enemyArrayWave4[loop].GetComponent("iMove").SendMessage("StartMove");
                Collider[] colliders = enemyArrayWave4[loop].GetComponents<Collider>();
                foreach (Collider enemyCollider in colliders)
                {
                    enemyCollider.enabled = true;
                }
                loop = loop + 1;
            }



            PlayerPrefs.SetInt("WavePoints", getWavePoints + 1);
            PlayerPrefs.Save();
        }
        if (getCurrentScore == 90 && getWavePoints == 4)
        {
            waveStartTime = Time.time;
            pausedTime = 0.0f;
            countDownSeconds = 1120;
            wavePoint5.SetActive(true);
            loop = 0;
            while (loop < enemyArrayWave5.Length)
            {
                enemyArrayWave5[loop].SetActive(true);
                enemyArrayWave5[loop].GetComponent("Hit_Body").SendMessage("ResetHits");
                enemyArrayWave5[loop].GetComponent("iMove").SendMessage("StartMove");
                Collider[] colliders = enemyArrayWave5[loop].GetComponents<Collider>();
                foreach (Collider enemyCollider in colliders)
                {
                    enemyCollider.enabled = true;
                }
                loop = loop + 1;
            }


            PlayerPrefs.SetInt("WavePoints", PlayerPrefs.GetInt("WavePoints") + 1);
            PlayerPrefs.Save();
        }
        if (getCurrentScore == 110 && getWavePoints == 5)
        {
            waveStartTime = Time.time;
            pausedTime = 0.0f;
            countDownSeconds = 1120;
            wavePoint6.SetActive(true);
            loop = 0;
            while (loop < enemyArrayWave6.Length)
            {
                enemyArrayWave6[loop].SetActive(true);
                enemyArrayWave6[loop].GetComponent("Hit_Body").SendMessage("ResetHits");
                enemyArrayWave6[loop].GetComponent("iMove").SendMessage("StartMove");
                Collider[] colliders = enemyArrayWave6[loop].GetComponents<Collider>();
                foreach (Collider enemyCollider in colliders)
                {
                    enemyCollider.enabled = true;
                }
                loop = loop + 1;
            }
            SoldierMan.SetActive(true);
            PlayerPrefs.SetInt("WavePoints", PlayerPrefs.GetInt("WavePoints") + 1);
            PlayerPrefs.Save();
        }


		// The first touch inside rectFire ends the loop, so the fire button counts as held while any
		// touch is inside it.
		if (Input.touchCount > 0) {
			for (int i=0; i< Input.touchCount; i++) {
				Touch touch = Input.GetTouch(i);
				if (rectFire.Contains(touch.position)) {
					isFireHeld = true;
					break;
				} else {
					isFireHeld = false;

				}			
			}
		} else {
			isFireHeld = false;
		}

	}

	void OnGUI () {

        GUI.skin = guiSkin;
        // Copies style 2's font size into style 1 on every call, so the current-score label
        // matches the bonus and clock text.
        guiSkin.customStyles[1].fontSize = guiSkin.customStyles[2].fontSize;
        // Time Box
        GUI.DrawTexture(new Rect(Screen.width * 0.43f, Screen.height * 0.01f, Screen.width * 0.2f, Screen.height * 0.1f), textBG);
		// Both parts print as two digits, e.g. 18 and 40 as 18:40; displaySeconds is a float but
		// always holds a whole number.
		GUI.Label(new Rect(Screen.width * 0.47f, Screen.height * 0.02f, Screen.width * 0.12f, Screen.height * 0.08f), string.Format("{0:00}:{1:00}", displayMinutes, displaySeconds), guiSkin.customStyles[2]);
        // Score boxes
        GUI.DrawTexture(new Rect(Screen.width * 0, Screen.height * 0.02f, Screen.width * 0.18f, Screen.height * 0.15f), textBG);
		GUI.Label (new Rect(Screen.width * 0.035f, Screen.height * 0.025f, Screen.width * 0.08f, Screen.height * 0.05f), "$ " + PlayerPrefs.GetInt("CurrentScore"), guiSkin.customStyles[1]);
		GUI.Label (new Rect(Screen.width * 0.035f, Screen.height * 0.1f, Screen.width * 0.08f, Screen.height * 0.05f), "$ " + PlayerPrefs.GetInt("BonusScore"), guiSkin.customStyles[2]);
        // Pause Box
        if (GUI.Button (new Rect(Screen.width * 0.875f, Screen.height * 0.02f, Screen.width * 0.07f, Screen.height * 0.1f), string.Empty,  guiSkin.customStyles[15]) && !isPause) {
			// The pause button is drawn even while paused or after game over. pauseStartTime marks when
			// the clock stopped; a tap while paused leaves it.
			isPause = true;
			pauseStartTime = Time.time;
		}
		// The scope and fire controls are drawn and respond only while play is running.
		if (!isPause && !isGameOver) {
            if (GUI.Button (new Rect(Screen.width * 0.05f, Screen.height * 0.75f, Screen.width * 0.15f, Screen.height * 0.15f), texScope, guiSkin.customStyles[0])) {
				gunHanddle.Zoom();
                // Besides zooming, the scope toggles a weapon-specific object for weapons 1 and 2;
                // any other CurrentWeapon value only zooms.
                if (PlayerPrefs.GetInt("CurrentWeapon") == 1)
                {
                    if (hideSniper40A3.activeSelf)
                    {
                        hideSniper40A3.SetActive(false);
                    }
                    else
                    {
                        hideSniper40A3.SetActive(true);
                    }
                }
                else if (PlayerPrefs.GetInt("CurrentWeapon") == 2)
                {
                    if (hideSniperDragu.activeSelf)
                    {
                        hideSniperDragu.SetActive(false);
                    }
                    else
                    {
                        hideSniperDragu.SetActive(true);
                    }
                }

			}
			// OnGUI runs once per GUI event, often several times a frame, so Shoot is called on
			// each of those calls while the button is held.
			if (isFireHeld) {
				GUI.DrawTexture (new Rect(Screen.width - Screen.width * 0.20f, Screen.height * 0.60f, Screen.width * 0.15f, Screen.height * 0.25f), texFireFocus);
				gunHanddle.Shoot();

			} else {
				GUI.DrawTexture (new Rect(Screen.width - Screen.width * 0.20f, Screen.height * 0.60f, Screen.width * 0.15f, Screen.height * 0.25f), texFire);

			}

		}
		// Pause Panel
		if (isPause) {
			GUI.DrawTexture (new Rect(Screen.width * 0f, Screen.height * 0f, Screen.width * 1f, Screen.height * 1f), pauseBG);
			GUI.DrawTexture (new Rect(Screen.width * 0.38f, Screen.height * 0.15f, Screen.width * 0.35f, Screen.height * 0.15f), pauselogo);
			if (GUI.Button (new Rect(Screen.width * 0.36f, Screen.height * 0.4f, Screen.width * 0.35f, Screen.height * 0.15f), string.Empty, guiSkin.customStyles[7])) {
				isPause = false;
				// Adds this pause's length to the total: paused at 100 s and resumed at 130 s,
				// with 0 before, gives 30, raising the remaining time by 30 seconds.
				pausedTime = Time.time - pauseStartTime + pausedTime;
			}
			if (GUI.Button (new Rect(Screen.width * 0.35f, Screen.height * 0.55f, Screen.width * 0.35f, Screen.height * 0.15f), string.Empty, guiSkin.customStyles[8])) {
				isPause = false;
				// Restart reloads the current scene, whose Awake and Start reset scores and
				// timers; the menu button loads scene index 0.
				Application.LoadLevel (Application.loadedLevel);
			}
			if (GUI.Button (new Rect(Screen.width * 0.34f, Screen.height * 0.7f, Screen.width * 0.35f, Screen.height * 0.15f), string.Empty, guiSkin.customStyles[9])) {
				isPause = false;
				Application.LoadLevel (0);
			}
		}
		// Game Over Panel
		if (isGameOver) {
			GUI.DrawTexture (new Rect(Screen.width * 0f, Screen.height * 0f, Screen.width * 1f, Screen.height * 1f), GameOverBG);
			GUI.DrawTexture (new Rect(Screen.width * 0.38f, Screen.height * 0.15f, Screen.width * 0.35f, Screen.height * 0.15f), gameover_logo);
			if (GUI.Button (new Rect(Screen.width * 0.36f, Screen.height * 0.4f, Screen.width * 0.35f, Screen.height * 0.15f), string.Empty, guiSkin.customStyles[8])) {
				Application.LoadLevel (Application.loadedLevel);
			}
			if (GUI.Button (new Rect(Screen.width * 0.345f, Screen.height * 0.55f, Screen.width * 0.35f, Screen.height * 0.15f), string.Empty, guiSkin.customStyles[9])) {
				Application.LoadLevel (0);
			}
		}
		// Level Complete Panel
		if (Hit_Body.showGameEnd) {
            // Update the Users Overall High Score
            if (PlayerPrefs.GetInt("TotalScore") < (PlayerPrefs.GetInt("CurrentScore") + PlayerPrefs.GetInt("BonusScore")))
            {
                // This check runs on every OnGUI call while the level-complete panel shows. It
                // writes only when current plus bonus beats the stored total, e.g. 110 plus 40
                // replaces 120.
                PlayerPrefs.SetInt("TotalScore", (PlayerPrefs.GetInt("CurrentScore") + PlayerPrefs.GetInt("BonusScore")));
                PlayerPrefs.Save();
            }

            GUI.DrawTexture(new Rect(Screen.width * 0f, Screen.height * 0f, Screen.width * 1f, Screen.height * 1f), GameOverBG);
			GUI.DrawTexture (new Rect(Screen.width * 0.38f, Screen.height * 0.15f, Screen.width * 0.35f, Screen.height * 0.15f), gamecomplete_logo);
            if (GUI.Button(new Rect(Screen.width * 0.36f, Screen.height * 0.4f, Screen.width * 0.35f, Screen.height * 0.15f), string.Empty ,guiSkin.customStyles[8]))
            {
                    Application.LoadLevel(Application.loadedLevel);
			}
            if (GUI.Button(new Rect(Screen.width * 0.345f, Screen.height * 0.55f, Screen.width * 0.35f, Screen.height * 0.15f), string.Empty,guiSkin.customStyles[9]))
            {
                Application.LoadLevel(0);
            }
        }
        // Calculating the Time
        if (PlayerPrefs.GetInt("CurrentScore") < 15 && PlayerPrefs.GetInt("WavePoints") == 1) //First Wave
		{
			// The first wave counts from the level's start and later waves from their own start.
			// If neither test matches, guiTime keeps its last value and the clock stands still.
			guiTime = Time.time - startTime;
		} else if (PlayerPrefs.GetInt("CurrentScore") > 9 && PlayerPrefs.GetInt("WavePoints") > 1){    // Rest of the Waves
			guiTime = Time.time - waveStartTime; 
		}
        // With 130 s elapsed and 30 s paused, 1120 - 130 + 30 = 1020, which shows as 17:00.
        restSeconds = (countDownSeconds - guiTime + pausedTime);
		// Rounding up shows 0.3 s left as 00:01; the clock reads 0 only once restSeconds lies in
		// (-1, 0].
		roundedRestSeconds = Mathf.CeilToInt (restSeconds);		
		// While paused the display freezes and the time-out below is skipped. guiTime keeps
		// growing until resume adds the pause back.
		if (roundedRestSeconds > 0 && !isPause && PlayerStatus.IsPlayerAlive) {
			displaySeconds = roundedRestSeconds % 60;
			displayMinutes = (int)roundedRestSeconds / 60;
		} else if (!PlayerStatus.IsPlayerAlive || (roundedRestSeconds == 0 && !isPause)) {
            // Game over comes from the player's death, paused or not, or from the rounded clock
            // being exactly 0 while not paused. It also records a new best total the same way as
            // the level-complete panel.
            isGameOver = true;
            displaySeconds = 0;
            displayMinutes = 0;
            // Update the Users Overall High Score
            if (PlayerPrefs.GetInt("TotalScore") < (PlayerPrefs.GetInt("CurrentScore") + PlayerPrefs.GetInt("BonusScore")))
            {
                PlayerPrefs.SetInt("TotalScore", (PlayerPrefs.GetInt("CurrentScore") + PlayerPrefs.GetInt("BonusScore")));
                PlayerPrefs.Save();
            }
        }
		// To be used for panels
		if (Hit_Body.showNextWave || Hit_Body.showFinalWave || Hit_Body.showGameEnd) {
			// Recomputed on every OnGUI call while any of these flags is set, so it follows the
			// clock until they clear.
			lastWaveRemTime = (int)roundedRestSeconds;
		}
	}
}
