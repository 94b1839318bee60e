/*
 * Runs the in-game HUD and the pause, game-over and level-cleared screens with Unity's
 * immediate-mode GUI. Start seeds score and health for the loaded scene and writes them to
 * PlayerPrefs. Update reads "pHealth" and "PScore" back every frame, so PlayerPrefs is the shared
 * channel through which health and score change. Update also toggles pause on Escape. OnGUI checks
 * the score against each level's target, health against zero and the pause flag, then draws the
 * matching panel. Its buttons restore time scale and audio before reloading the scene, loading the
 * next one or returning to scene 0.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
 [System.Serializable]
 public class GameController : MonoBehaviour{
 	public float currentHealth;
	public static bool isPause;
 public AudioClip music;
 public bool booltimescale;
 private int btnHealthX;
 private int btnHealthY;
 private int btnHealthWidth;
 private int btnHealthHeight;
 private float pH1 = 800;
 private float pH;
 private bool firstTime = true;
 private bool firstTime2 = false;
 public static float playerHealth;
 public Texture scoretexture;
 public Texture bestscoretexture;
 public AudioClip playerdeathsound;
 public GameObject playerdeactivate;
 public bool Completed_Ad;
 public bool completed_bool;
 public Texture texBG;
 public Texture pause;
 public Texture gameOver;
 public Texture Blood;
 public Texture ammo;
 public static int Score;
 public int BestScore;
 public GUISkin guiSkin;
 public GameObject Disable_Control;
 private bool deathTrue;
 public Texture clockBG;
 public Texture clockFG;
 public Texture clockFG1;
 public Texture clockFG2;
 private float endValue;
 public Texture levelCleared;
 private bool Level_Ad = true;
 public static bool Pause_Ad = true;
 public static bool Deatth_Ad = true;
 private bool missionCompleted = false;
 public static bool isPlayerDestroyed;
 public Texture caution;
 private bool cautionBool;
 public bool scoreboolean;
 public AudioClip buttonclick;
 public Texture headertexture;
  
 /// <summary>
 /// Screen size is captured once, when the component is created. Layouts using SW and SH keep that
 /// size, while the others read Screen.width and Screen.height on every pass.
 /// </summary>
 private float SW = Screen.width, SH = Screen.height;
	public void Start(){
		playerdeactivate.SetActive(true);
		booltimescale = false;
	 Deatth_Ad = true;
	 Completed_Ad = true;
		completed_bool = false;
		headertexture = Resources.Load("header_bg", typeof(Texture)) as Texture;
		scoreboolean = true;
		// Each practice level starts from the target score of the one before it: 0, 500 and 1000.
		// These match the completion checks in OnGUI, which are 500, 1000 and 1500.
		if (Application.loadedLevelName == "Level1")
		{
			Score = 0;
			
		}
		if(Application.loadedLevelName == "Level2_practice")
		{
			Score = 500;
		}
		if(Application.loadedLevelName == "Level3_practice")
		{
			Score = 1000;
		}
		cautionBool = true;
		// These flags are reset on every scene load. OnGUI sets them to 1 when the player pauses,
		// dies or clears the level.
		PlayerPrefs.SetInt("Pause",0);
		PlayerPrefs.SetInt("GameOver",0);
		PlayerPrefs.SetInt("LevelClear",0);
		PlayerPrefs.SetInt("MissionCompleted",0);
		Disable_Control.SetActive(true);
		isPlayerDestroyed = false;
		
		Time.timeScale = 1f;
		
		isPause = false;
		playerHealth = 1000;
		// The first Update reads these values back. Without this write it would load whatever the
		// previous scene left in PlayerPrefs.
		PlayerPrefs.SetInt("PScore",Score);
		PlayerPrefs.SetFloat("pHealth",playerHealth);
		BestScore = PlayerPrefs.GetInt("BestScore");
     
	 currentHealth = 1000;
	 btnHealthWidth = (int)(Screen.height * 2.3f);
	 btnHealthHeight = (int)(Screen.height * 0.14f);
	 btnHealthX = (int)(Screen.width * 0f);
	 btnHealthY = (int)(Screen.height * 0f);
		missionCompleted = false;
	}
    
	

	public void Caution()
	{
		cautionBool = false;
	}
	public void Enabletimescale()
	{
		booltimescale = true;
	}
	/// <summary>
	/// Invoked two seconds after a level's target score is reached. The flag it sets makes the next
	/// OnGUI pass freeze time, which leaves the cleared panel on screen.
	/// </summary>
	public void Enable_completed_timescale()
	{
		Debug.Log("The level bool is true");
		completed_bool = true;
		
	}
	public void Update(){
        
		// Values stored under these keys replace the static fields every frame. A change made only
		// to the static fields lasts until the next Update.
		playerHealth = PlayerPrefs.GetFloat("pHealth");
		Score = PlayerPrefs.GetInt("PScore");
		Debug.Log("The score is "+Score);
		// While "Health" is 1, health reads as full. This is not written back to "pHealth", so
		// once the key changes, the stored value takes over again on the next frame.
		if (PlayerPrefs.GetInt("Health") == 1) {
			currentHealth = 1000;
			playerHealth = 1000;
			Debug.Log ("Health Completed");
		}
		// Escape is ignored once health is 0 or below, so the game-over screen cannot be swapped
		// for the pause menu.
		if ((Input.GetKeyDown (KeyCode.Escape)) && (playerHealth > 0)) {
			isPause = !isPause;
			if (isPause) {
				Time.timeScale = 0;
				GetComponent<AudioSource>().enabled = false;
				
				scoreboolean = false;
			} else {
				
				Disable_Control.SetActive(true);
				Time.timeScale = 1f;
				
				scoreboolean = true;
				GetComponent<AudioSource>().enabled = true;
			}
		}
	}

	public void OnGUI(){
		if(scoreboolean)
		{
			// Drawn only while scoreboolean is true. The pause, death and level-cleared paths set
			// it to false to hide the header.
			GUI.DrawTexture(new Rect(SW*0,SH*0,SW*1,SH*0.13f),headertexture);
			GUI.DrawTexture(new Rect(SW * 0.54f,SH *0.01f, SH * 0.35f, SH * 0.1f), scoretexture);
			GUI.DrawTexture(new Rect(SW * 0.75f,SH *0.01f, SH * 0.35f, SH * 0.1f), bestscoretexture);
			GUI.Label(new Rect(SW * 0.65f,SH *0.045f, SH * 0.01f, SH * 0.05f),""+Score,guiSkin.customStyles[27]);
			GUI.Label(new Rect(SW * 0.88f,SH *0.045f, SH * 0.1f, SH * 0.08f),""+PlayerPrefs.GetInt("BestScore"),guiSkin.customStyles[27]);
		}
		// Requires a score of exactly 500. The block runs on each GUI pass while this holds, so
		// Invoke is scheduled again on every pass. Completed_Ad limits the "LevelClear" write to
		// once per scene load.
		if(Application.loadedLevelName == "Level1" && Score == 500)
		{
			playerdeactivate.SetActive(false);
			Disable_Control.SetActive(false);
			scoreboolean = false;
			missionCompleted = true;
			Invoke("Enable_completed_timescale",2);
			if (Completed_Ad) 
			{
				PlayerPrefs.SetInt("LevelClear",1);
				Debug.Log("The level1 complete ad is here");
				Completed_Ad = false;
			}
			if(completed_bool)
			Time.timeScale =0;
			Debug.Log("The level1 is completed in gamecontroller");
		
		// Screen.width / 6 is integer division and happens before the multiply. As
		// Time.smoothDeltaTime nears 0, the lerp returns close to 3. On a 1200-pixel-wide screen
		// the panel's left edge then sits near 200 * 3 = 600.
		GUI.DrawTexture (new Rect(Screen.width / 6*Mathf.Lerp(3f, -Screen.width/2, Time.smoothDeltaTime)
		                          , Screen.height * 0.12f, Screen.width * 0.7f, Screen.height * 0.9f), levelCleared);
		if( GUI.Button (new Rect( Screen.width /8*Mathf.Lerp(2.8f, -Screen.width/2, Time.smoothDeltaTime ) , Screen.height*0.4f,
		                         Screen.width*0.3f, Screen.height*0.15f),"", guiSkin.customStyles[26]) )
		{
			PlayerPrefs.SetInt("MissionCompleted1",0);
			AudioListener.volume = 1;
			Time.timeScale = 1;
			GetComponent<AudioSource>().enabled = true;
			Score = 500;
			Disable_Control.SetActive(true);
        	// Loads scene index 2 in the build list. Score is set to 500, the same value Start
        	// gives Level2_practice.
        	Application.LoadLevel(2);
		
		}
		if (GUI.Button (new Rect( Screen.width /8*Mathf.Lerp(2.8f, -Screen.width/2, Time.smoothDeltaTime ) , Screen.height * 0.57f,
		                         Screen.width * 0.3f, Screen.height * 0.15f), "", guiSkin.customStyles[12])) {
			Time.timeScale = 1f;
			completed_bool = false;
			missionCompleted = false;
			playerdeactivate.SetActive(true);
			GetComponent<AudioSource>().enabled = true;
			// Load only starts the device's activity indicator. The scene load on the following
			// lines goes ahead regardless.
			StartCoroutine (Load ());
			isPause = false;
			Application.LoadLevel (Application.loadedLevel);
			Disable_Control.SetActive(true);
		}
		if (GUI.Button (new Rect( Screen.width /8*Mathf.Lerp(2.8f, -Screen.width/2, Time.smoothDeltaTime ) , Screen.height / 1.37f,
		                         Screen.width * 0.3f, Screen.height * 0.15f), "", guiSkin.customStyles[14])) {
			Time.timeScale = 1f;
			GetComponent<AudioSource>().enabled = true;
			StartCoroutine (Load ());
			Application.LoadLevel(0);
		}
	}
		// Follows the same flow as the Level1 block, with a target of 1000 and scene 3 as the next
		// level.
		if(Application.loadedLevelName == "Level2_practice" && Score == 1000)
		{
			Disable_Control.SetActive(false);
			scoreboolean = false;
			missionCompleted = true;
			playerdeactivate.SetActive(false);
			Invoke("Enable_completed_timescale",2);
			if (Completed_Ad) 
			{
				PlayerPrefs.SetInt("LevelClear",1);
				Debug.Log("The level2 complete ad is here");
				Completed_Ad = false;
			}
			if(completed_bool)
				Time.timeScale =0;
			Debug.Log("The level2 is completed in gamecontroller");
			
			GUI.DrawTexture (new Rect(Screen.width / 6*Mathf.Lerp(3f, -Screen.width/2, Time.smoothDeltaTime)
			                          , Screen.height * 0.12f, Screen.width * 0.7f, Screen.height * 0.9f), levelCleared);
			if( GUI.Button (new Rect( Screen.width /7*Mathf.Lerp(3.4f, -Screen.width/2, Time.smoothDeltaTime ) , Screen.height*0.4f,
			                         Screen.width * 0.35f, Screen.height * 0.14f),"", guiSkin.customStyles[26]) )
			{
				PlayerPrefs.SetInt("MissionCompleted1",0);
				AudioListener.volume = 1;
				Time.timeScale = 1;
				GetComponent<AudioSource>().enabled = true;
				Score = 1000;
				Disable_Control.SetActive(true);
				Application.LoadLevel(3);
				
			}
			if (GUI.Button (new Rect( Screen.width /7*Mathf.Lerp(3.4f, -Screen.width/2, Time.smoothDeltaTime ) , Screen.height * 0.57f,
			                         Screen.width * 0.35f, Screen.height * 0.14f), "", guiSkin.customStyles[12])) {
				Time.timeScale = 1f;
				GetComponent<AudioSource>().enabled = true;
				missionCompleted = false;
				completed_bool = false;
				playerdeactivate.SetActive(true);
				StartCoroutine (Load ());
				isPause = false;
				Application.LoadLevel (Application.loadedLevel);
				Disable_Control.SetActive(true);
				
			}
			if (GUI.Button (new Rect( Screen.width /7*Mathf.Lerp(3.4f, -Screen.width/2, Time.smoothDeltaTime ) , Screen.height / 1.37f,
			                         Screen.width * 0.35f, Screen.height * 0.14f), "", guiSkin.customStyles[14])) {
				Time.timeScale = 1f;
				GetComponent<AudioSource>().enabled = true;
				StartCoroutine (Load ());
				Application.LoadLevel(0);
				
			}
		}
		// The last practice level offers only restart and return to scene 0, with no next-level
		// button.
		if(Application.loadedLevelName == "Level3_practice" && Score == 1500)
		{
			Disable_Control.SetActive(false);
			scoreboolean = false;
			playerdeactivate.SetActive(false);
			missionCompleted = true;
			Invoke("Enable_completed_timescale",2);
			if (Completed_Ad) 
			{
				PlayerPrefs.SetInt("LevelClear",1);
				Debug.Log("The level3 complete ad is here");
				Completed_Ad = false;
			}
			if(completed_bool)
				Time.timeScale =0;
			Debug.Log("The level3 is completed in gamecontroller");
			
			GUI.DrawTexture (new Rect(Screen.width / 6*Mathf.Lerp(3f, -Screen.width/2, Time.smoothDeltaTime),
			                          Screen.height * 0.12f, Screen.width * 0.7f, Screen.height * 0.9f), levelCleared);
			if( GUI.Button (new Rect( Screen.width /7*Mathf.Lerp(3.4f, -Screen.width/2, Time.smoothDeltaTime ) , Screen.height*0.45f,
			                         Screen.width*0.3f, Screen.height*0.18f),"", guiSkin.customStyles[12]) )
			{
				
				Time.timeScale = 1;
				GetComponent<AudioSource>().enabled = true;
				missionCompleted = false;
				playerdeactivate.SetActive(true);
				StartCoroutine(Load());
				isPause = false;
				completed_bool = false;
				Application.LoadLevel(Application.loadedLevel);
				Disable_Control.SetActive(true);
			}
			if (GUI.Button (new Rect( Screen.width /7*Mathf.Lerp(3.4f, -Screen.width/2, Time.smoothDeltaTime ) , Screen.height * 0.65f,
			                         Screen.width * 0.3f, Screen.height * 0.18f), "", guiSkin.customStyles[14])) {
				
				Time.timeScale = 1;
				GetComponent<AudioSource>().enabled = true;
				StartCoroutine (Load ());
				Application.LoadLevel(0);
			}
		}

		// Either enemy flag shows a full-screen blood overlay. DelayIt clears both flags 0.3
		// seconds later. Invoke runs on scaled time, so the overlay stays while time is frozen.
		if (StaticEnemyAI.isDrawBloodTexture||SniperEnemyAI.isDrawBloodTexture1) 
		{
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), Blood);
			Invoke("DelayIt",0.3f);
		}
		GUI.skin = guiSkin;
		guiSkin.customStyles[0].fontSize = Screen.width / 40;
		if (!isPause && playerHealth > 0) {
			if(!missionCompleted)
			{	
				GUI.DrawTexture(new Rect(Screen.width*0.15f , Screen.height*0.01f, Screen.width * 0.08f, Screen.height * 0.1f), clockBG);
				
				// The background track draws segments for i = 0 through 36, 37 in all. A full 1000
				// health gives the same count, since 1000 / 27.40816 ≈ 36.49. Each segment sits
				// 0.00725 of the screen width to the right of the last, starting at 0.23.
				for (int i = 0; i <= 36.485485f; i++) 
				{
					GUI.DrawTexture(new Rect(Screen.width *(0.23f + 0.00725f *i), Screen.height*0.01f, Screen.width*0.27f/50, Screen.height * 0.1f), clockFG2);
				}
				// Health above 200 and up to 1000 uses clockFG. Health of 200 or less, or above
				// 1000, uses clockFG1. For example, 200 / 27.40816 ≈ 7.3, which draws segments 0
				// through 7, eight in all.
				if (!(playerHealth > 1000) && !(playerHealth<=200)) {
					for (int i = 0; i <= playerHealth/27.40816f; i++) 
					{
						GUI.DrawTexture(new Rect(Screen.width *(0.23f + 0.00725f *i), Screen.height*0.01f, Screen.width*0.27f/50, Screen.height * 0.1f), clockFG);
					}
				} 
				else {                         
					for (int i = 0; i <= playerHealth/27.40816f; i++) 
					{
						GUI.DrawTexture(new Rect(Screen.width *(0.23f + 0.00725f *i), Screen.height*0.01f, Screen.width*0.27f/50, Screen.height * 0.1f), clockFG1);
					}
				}
			}

			if(!missionCompleted)
			{
				if( GUI.Button (new Rect(Screen.width* 0.04f , Screen.height*0.01f, Screen.width * 0.08f, Screen.height * 0.1f), "" ,guiSkin.customStyles[11]) )
				{
					scoreboolean = false;
					isPause = true;
					GetComponent<AudioSource>().enabled = false;
					Time.timeScale = 0;
					Pause_Ad = true;
					// Pause_Ad is set to true just before this test, so each press writes "Pause"
					// = 1.
					if (Pause_Ad) 
					{
						PlayerPrefs.SetInt("Pause",1);
						Debug.Log("The pause button ad is here");
						Pause_Ad = false;
					}
				}
				// The ammo count shows only while "MissionCompleted" is 0, the value Start writes.
				if(PlayerPrefs.GetInt("MissionCompleted") == 0)
				{
	            GUI.Label(new Rect(Screen.width * 0.051f, Screen.height * 0.16f, Screen.width * 0.36f, Screen.height * 0.2f), "Ammo "+ GunJS.bulletCount, guiSkin.customStyles[0] );
				GUI.Label (new Rect (Screen.width * 0.169f, Screen.height * 0.16f, Screen.width * 0.2f, Screen.height * 0.2f), "/", guiSkin.customStyles[0]);
				GUI.Label (new Rect (Screen.width * 0.179f, Screen.height * 0.16f, Screen.width * 0.2f, Screen.height * 0.2f), "" + GunJS.bulletCapacity, guiSkin.customStyles[0]);
				}
			}
		} 
		if (isPause) {
			Disable_Control.SetActive(false);
			GUI.DrawTexture (new Rect(Screen.width / 6*Mathf.Lerp(3f, -Screen.width/2, Time.smoothDeltaTime), Screen.height * 0.12f, Screen.width * 0.7f, Screen.height * 0.9f), pause);

			if (GUI.Button (new Rect( Screen.width /8*Mathf.Lerp(2.8f, -Screen.width/2, Time.smoothDeltaTime ) , Screen.height*0.36f,
			                         Screen.width*0.3f, Screen.height*0.15f),"" ,guiSkin.customStyles[13])) 
			{
                // The click plays only when "SoundOn" is "True". Only the exact string "False"
                // mutes the listener; any other value, including a missing key, sets volume to 1.
                if (PlayerPrefs.GetString("SoundOn") == "True")
                GetComponent<AudioSource>().PlayOneShot(buttonclick, 2);
                if (PlayerPrefs.GetString("SoundOn") == "False")
                AudioListener.volume =0;
                else
                AudioListener.volume =1;
				scoreboolean = true;
				Pause_Ad = true;
				isPause = false;
				Time.timeScale = 1f ;
				GetComponent<AudioSource>().enabled = true;
				Disable_Control.SetActive(true);
			}
			
			if (GUI.Button (new Rect( Screen.width /8*Mathf.Lerp(2.8f, -Screen.width/2, Time.smoothDeltaTime ) , Screen.height * 0.53f,
			                         Screen.width * 0.3f, Screen.height * 0.15f), "", guiSkin.customStyles[12])) 
			{
                if (PlayerPrefs.GetString("SoundOn") == "True")
                GetComponent<AudioSource>().PlayOneShot(buttonclick, 2);
                if (PlayerPrefs.GetString("SoundOn") == "False")
                AudioListener.volume =0; 
                else
                AudioListener.volume =1;
                // Score is reset to the level's starting value before the reload, matching what
                // Start assigns.
                if (Application.loadedLevelName == "Level1")
                Score = 0;
                if(Application.loadedLevelName == "Level2_practice")
                Score = 500;
                if(Application.loadedLevelName == "Level3_practice")
                Score = 1000;
				scoreboolean = true;
		    StartCoroutine(Load());
		    Time.timeScale = 1;
		    GetComponent<AudioSource>().enabled = true;
            isPause = false;
            Application.LoadLevel(Application.loadedLevel);

			}
			if (GUI.Button (new Rect( Screen.width /8*Mathf.Lerp(2.8f, -Screen.width/2, Time.smoothDeltaTime ) , Screen.height *0.69f,
			                         Screen.width * 0.3f, Screen.height * 0.15f), "", guiSkin.customStyles[14])) 
			{
                if (PlayerPrefs.GetString("SoundOn") == "True")
                GetComponent<AudioSource>().PlayOneShot(buttonclick, 2);
								StartCoroutine(Load());
		Time.timeScale = 1;
		GetComponent<AudioSource>().enabled = true;
		    isPause = false;
			Application.LoadLevel(0);
				
			}
		}
		
		// Runs on every GUI pass while health is 0 or below. Deatth_Ad limits the "GameOver" write
		// to once per scene load. Enabletimescale is invoked after 3 seconds and lets a later pass
		// freeze time.
		if (playerHealth <= 0) 
		{
			if(Deatth_Ad)
			{
				Debug.Log("Dead");
				PlayerPrefs.SetInt("GameOver",1);
				Deatth_Ad = false;
			}
			if(booltimescale)
	        Time.timeScale = 0;
		    GetComponent<AudioSource>().enabled = false;
	        // The best score is stored only when beaten, and it is saved to disk right away.
	        if (Score > BestScore)
	        {
	        	BestScore = Score;
	        	PlayerPrefs.SetInt("BestScore",BestScore);
	        	PlayerPrefs.Save();
	        }
			isPlayerDestroyed = true;
			Disable_Control.SetActive(false);
			playerdeactivate.SetActive(false);
			scoreboolean = false;
			Invoke("Enabletimescale",3);
		
			GUI.DrawTexture (new Rect(Screen.width / 6*Mathf.Lerp(3f, -Screen.width/2, Time.smoothDeltaTime)
			                          , Screen.height / 5, Screen.width * 0.7f, Screen.height * 0.7f), gameOver);
			if( GUI.Button (new Rect( Screen.width /8*Mathf.Lerp(2.8f, -Screen.width/2, Time.smoothDeltaTime ) , Screen.height*0.4f,
			                         Screen.width*0.3f, Screen.height*0.15f),"", guiSkin.customStyles[12]) )
			{
				Time.timeScale = 1f;
				if (Application.loadedLevelName == "Level1")
					Score = 0;
				if(Application.loadedLevelName == "Level2_practice")
					Score = 500;
				if(Application.loadedLevelName == "Level3_practice")
					Score = 1000;
				GetComponent<AudioSource>().enabled = true;
				StartCoroutine(Load());
		    	isPause = false;
				Application.LoadLevel(Application.loadedLevel);
				Disable_Control.SetActive(true);
			}
			if (GUI.Button (new Rect( Screen.width /8*Mathf.Lerp(2.8f, -Screen.width/2, Time.smoothDeltaTime ) , Screen.height*0.58f,
			                         Screen.width*0.3f, Screen.height*0.15f), "", guiSkin.customStyles[14])) {
				Time.timeScale = 1f;
				GetComponent<AudioSource>().enabled = true;
				StartCoroutine(Load());
				Application.LoadLevel(0);
			}
			
		}
	}
	/// <summary>
	/// Clears both blood flags that OnGUI reads.
	/// </summary>
	public void DelayIt(){
		StaticEnemyAI.isDrawBloodTexture = false;
		SniperEnemyAI.isDrawBloodTexture1 = false;
	}
	
	public void DrawPauseDialog(){
		
		
	}
	
	
	/// <summary>
	/// Starts the large handheld activity indicator, then yields a single zero-second wait before
	/// ending.
	/// </summary>
	public IEnumerator Load(){
			Handheld.SetActivityIndicatorStyle (AndroidActivityIndicatorStyle.Large);
			Handheld.StartActivityIndicator ();
			yield return new WaitForSeconds (0f);
	}
	
 }
