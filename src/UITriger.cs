/*
 * Runs the in-race pause, win and lose screens, the ads between them and the scene loads that
 * follow. Update watches the public flag and calls GameOver once. GameOver reads the gameover
 * string from PlayerPrefs, shows the lose or success dialog, may unlock the next level and then
 * shows an ad. Pause freezes time and mutes the listener, and Resume undoes this. Restart,
 * RestartFree, Menu and Next restore time and load another scene. The Steering object's Rotation
 * component is switched off when a dialog takes over, and only Resume turns it back on.
 */
using UnityEngine;
using System.Collections;   
using System.Collections.Generic;
using UnityEngine.UI;  
using ChartboostSDK;

 
 
public class UITriger : MonoBehaviour {
 
 
	public Transform[] disablepause;
 
	public Transform pauseDailog,sucsesDailog,gameOverDailog,loading,player;
	public GameObject cube;
	public AudioClip horn;
	[HideInInspector]
	public bool flag;
	public Text gameovertime;
	Transform tempTransform, trucks;
	Transform tempHolder ;
	int activeVI;
	AudioSource aud;
	public AudioClip strr;
	private static bool addFlag = true;
	public void Awake()
	{
		// Caches a Chartboost interstitial at startup for the showInterstitial call in GameOver.
		Chartboost.cacheInterstitial (CBLocation.Default);
	}
	public void Start()
	{
		gameObject.AddComponent<AudioSource>();
		aud = GetComponent<AudioSource> ();
		strr = Resources.Load ("str") as AudioClip;
		gw = Resources.Load ("level complete sound")as AudioClip;
		cube = GameObject.Find ("life");
		// With Reset stored, GameOver shows neither dialog unless gameover has been set to lose or
		// win first.
		PlayerPrefs.SetString ("gameover", "Reset");
		audioSourceInterface =GetComponent<AudioSource>(); 
		// continue running source even if the game is paused
		audioSourceInterface.ignoreListenerVolume = true;
		audioSourceInterface.ignoreListenerPause = true;
		Steering =GameObject.Find ("Steering").transform;
	}

	private bool callGameOnce= true;
	bool gameOverOnce  = true;
	public void Update()
	{
		// gameOverOnce makes GameOver run once, even though flag stays set on later frames.
		if(flag && gameOverOnce)
		{
			GameOver();
			
			
				gameOverOnce = false;
				
			
			
		}
	}
	public Transform Steering;
	public void Pause()
	{
		
		audioSourceInterface.PlayOneShot (strr);
		
		
		
		
		
		
		// Time stops at scale 0 and the listener is muted, but the pause click still plays because
		// audioSourceInterface ignores listener volume and pause.
		Time.timeScale = 0;
		AudioListener.volume = 0f;
		Steering.GetComponent<Rotation> ().enabled = false;
		pauseDailog.gameObject.SetActive (true);
		UnityAdsHelper.ShowAd ();
	
	}
	public void GameOver()
	{



		Time.timeScale =0;

		Debug.Log (PlayerPrefs.GetString ("gameover"));
		if (PlayerPrefs.GetString ("gameover") == "lose") {
			gameOverDailog.gameObject.SetActive (true);
				}
		
		else if(PlayerPrefs.GetString ("gameover") == "win") {
			Debug.Log ("Before Unlocking Next Level");
			Debug.Log ("Level Numb "+PlayerPrefs.GetInt("Level"));
			Debug.Log ("Unlock Levels "+PlayerPrefs.GetInt(  PlayerPrefs.GetInt( "mod") +"UnlockedLevel" ));
			
			 
			
			// The unlock key joins the mod number with UnlockedLevel, so mod 2 gives
			// 2UnlockedLevel. Only a win on the highest unlocked level advances it: Level 5 with 5
			// unlocked gives 6, while Level 3 with 6 unlocked changes nothing. The <=19 check caps
			// the count at 20.
			if(PlayerPrefs.GetInt(PlayerPrefs.GetInt( "mod") +"UnlockedLevel" ) == PlayerPrefs.GetInt("Level"))
			{
				if(PlayerPrefs.GetInt(  PlayerPrefs.GetInt( "mod") +"UnlockedLevel" ) <=19)
				PlayerPrefs.SetInt(  PlayerPrefs.GetInt( "mod") +"UnlockedLevel",PlayerPrefs.GetInt(  PlayerPrefs.GetInt( "mod") +"UnlockedLevel" ) + 1 );
				
					
			}
					Debug.Log ("After Unlocking Next Level");
			Debug.Log ("Level Numb "+PlayerPrefs.GetInt("Level"));
			Debug.Log ("Unlock Levels "+PlayerPrefs.GetInt(  PlayerPrefs.GetInt( "mod") +"UnlockedLevel" ));
			
			 
				// Whole seconds since the scene loaded, truncated, so 42.9 shows as 42.
				int t = (int)Time.timeSinceLevelLoad;

	// arziflag starts true in each loaded scene, so the time text and the 500 added to
	// totalEarning happen at most once per scene.
	if (arziflag) {
				arziflag = false;
				sucsesDailog.GetChild (1).GetComponent<Text> ().text = t.ToString () + " sec";
		PlayerPrefs.SetInt("totalEarning",PlayerPrefs.GetInt("totalEarning")+500);

				}
			
			sucsesDailog.gameObject.SetActive (true);
		}
	
	
		Steering.GetComponent<Rotation> ().enabled = false;
		
		// ua counts game overs and picks the ad. A count of 0 shows a Unity ad, 1 and 2 show
		// Chartboost, and 3 shows Unity again. The count goes up either way.
		if(PlayerPrefs.GetInt("ua")%3 == 0)
		{
			PlayerPrefs.SetInt("ua",PlayerPrefs.GetInt("ua")+1);
			UnityAdsHelper.ShowAd ();
		}
		else
		{
			PlayerPrefs.SetInt("ua",PlayerPrefs.GetInt("ua")+1);
			Chartboost.showInterstitial (CBLocation.Default);
		}
		
	}
	public void Restart()
	{
		// timeScale must be back at 1 before the coroutine starts, because WaitForSeconds runs on
		// scaled time and would never finish at 0.
		Time.timeScale = 1;
		aud.PlayOneShot (strr);
		Steering.GetComponent<Rotation> ().enabled = false;
		AudioListener.volume = 1f;
		gameOverDailog.gameObject.SetActive (false);
			
		pauseDailog.gameObject.SetActive (false);
		
		sucsesDailog.gameObject.SetActive (false);
		
		loading.gameObject.SetActive (true);
		StartCoroutine (waitRestart());
	}
		public void RestartFree()
	{
		Time.timeScale = 1;
		aud.PlayOneShot (strr);
		Steering.GetComponent<Rotation> ().enabled = false;
		AudioListener.volume = 1f;
		 
		
		gameOverDailog.gameObject.SetActive (false);
		
		pauseDailog.gameObject.SetActive (false);
		
		sucsesDailog.gameObject.SetActive (false);
		
		loading.gameObject.SetActive (true);
		
		// Reloads the current scene at once, while Restart loads the temp scene after a two-second
		// wait.
		Application.LoadLevel (Application.loadedLevelName);
	}
	public AudioClip gw;
	public GameObject Help;
	public void Resume()
	{
		Time.timeScale =1;
		Steering.GetComponent<Rotation> ().enabled = true;
		pauseDailog.gameObject.SetActive (false);
		aud.PlayOneShot (strr);	
		AudioListener.volume = 1f;
	}
	public void Menu()
	{
		// Time is restored first so the two-second wait in the wait coroutine can elapse before
		// Main loads.
		Time.timeScale = 1;

		aud.PlayOneShot (strr);	
		AudioListener.volume = 1f;
		Steering.GetComponent<Rotation> ().enabled = false;
		disablepause [4].gameObject.SetActive (false);
		pauseDailog.gameObject.SetActive (false);
		
		sucsesDailog.gameObject.SetActive (false);
		
		gameOverDailog.gameObject.SetActive (false);
		
		loading.gameObject.SetActive (true);
		StartCoroutine ("wait");
	}
	
	public void Next()
	{
		Time.timeScale = 1;
		aud.PlayOneShot (strr);	
		Debug.Log ("routine");
		if(PlayerPrefs.GetInt("audio") != 1)
		{
			AudioListener.pause = false;
			
			
		}
		// Advances the stored level number and then loads temp, not the level scene itself.
		PlayerPrefs.SetInt("Level", PlayerPrefs.GetInt("Level")+1);
		Debug.Log ("Next Level Name " + PlayerPrefs.GetInt("mod")+"Level"+PlayerPrefs.GetInt("Level"));
		loading.gameObject.SetActive (true);
		sucsesDailog.gameObject.SetActive (false);
		Application.LoadLevel ("temp");
		Debug.Log("clicked");
	}
	
	
	IEnumerator wait()
	{
		
		yield return new WaitForSeconds (2f);
		
		Application.LoadLevel ("Main");
		
	}

	IEnumerator waitRestart()
	{
		
		yield return new WaitForSeconds (2f);
		
		Application.LoadLevel ("temp");

	}

	IEnumerator W()
	{
		yield return new WaitForSeconds (0.2f);
	}
	AudioSource audioSourceInterface;
	private bool arziflag = true;
}
