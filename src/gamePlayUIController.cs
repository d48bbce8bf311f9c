/*
 * Drives the in-game HUD and menus. Start wires every button to MyClick, which dispatches on the
 * clicked object's name to player actions and to pause, retry, home and level-complete handling.
 * Pausing sets Time.timeScale to 0.1 rather than 0, and handlers compare against 0 or 0.1 to tell
 * running from paused. LevelUPCase only raises a flag; the LevelUPQ coroutine polls that flag and
 * shows the panel. Retry paths go through Loadlevel, whose asynchronous progress Update shows on
 * the loading bar.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;

public class gamePlayUIController : MonoBehaviour 
{
	public   GameObject	 AdsManger;
	public GameObject PlayerJoyStick;
	public TPSA_PlayerController _PlayerControllerScript;
	public TPSA_WeaponController _WeaponController;
	public GameObject ShootButton;
	public GameObject ZoomButton;
	public GameObject healthwindow;
	public GameObject ChangeWeaponbtn;
	public GameObject Pausepanel;
	public GameObject PauseButton;
	public GameObject Homebt_pause;
	public GameObject Resumebt_pause;
	public GameObject Retrybt_pause;
	public GameObject LoadingPanel;
	public bool LevelUP;

	public GameObject LevelUpPanel;
	public GameObject Homebt_levelUP;
	public GameObject Nextbt_Levelup;
	public GameObject Replaybt_LevelUP;
	
	public GameObject LeveFailPanel;
	public GameObject Homebt_LevelFail;
	public GameObject Replaybt_LevelFail;

	public int EnemyKilled;


	public UIProgressBar _LoadingBar;
	AsyncOperation AsyOp;
	public bool loading;
	// Use this for initialization
	void Awake () 
	{
		// Both lookups need an object tagged Player that carries these components; Awake fills
		// them before Start or any click uses them.
		_PlayerControllerScript=GameObject.FindGameObjectWithTag("Player").GetComponent<TPSA_PlayerController>();
		_WeaponController=GameObject.FindGameObjectWithTag("Player").GetComponent<TPSA_WeaponController>();
	}


	public void Loadlevel()
	{
		LoadingPanel.SetActive(true);
		loading=true;
		healthwindow.SetActive(false);
		PlayerJoyStick.SetActive(false);
		// Scene index 2 loads in the background, and Update watches AsyOp while loading is true.
		AsyOp=Application.LoadLevelAsync(2);
	}


	void Start () 
	{
		Time.timeScale = 1.0f;
		StartCoroutine(LevelUPQ());

		UIEventListener.Get(ShootButton).onClick += MyClick;
		UIEventListener.Get(ZoomButton).onClick += MyClick;
		
		UIEventListener.Get(ChangeWeaponbtn).onClick += MyClick;
	

		UIEventListener.Get(PauseButton).onClick += MyClick;
		UIEventListener.Get(Homebt_pause).onClick+= MyClick;
		UIEventListener.Get(Resumebt_pause).onClick += MyClick;
		UIEventListener.Get(Retrybt_pause).onClick+= MyClick;
		
		UIEventListener.Get(Homebt_levelUP).onClick += MyClick;
		UIEventListener.Get(Replaybt_LevelUP).onClick+= MyClick;
		UIEventListener.Get(Nextbt_Levelup).onClick += MyClick;
		
		UIEventListener.Get(Homebt_LevelFail).onClick+= MyClick;
		UIEventListener.Get(Replaybt_LevelFail).onClick+= MyClick;

		// A StartUP value of 1 is turned into 2 here, so the unlock counter is reset to 1 only on
		// the first run after StartUP was set to 1.
		if(PlayerPrefs.GetInt("StartUP")==1)
		{
		PlayerPrefs.SetInt("StartUP",2);
		PlayerPrefs.SetInt("LeveltoUnlock",1);
		}
		
		Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID", false);
	}
	
	// Update is called once per frame
	public void Update () 
	{
		if(loading)
		{
			// Unity reports async progress up to 0.9 before activation, so dividing by 0.9 fills
			// the bar; for example, progress 0.45 shows 0.5.
			_LoadingBar.value=AsyOp.progress/0.9f;
			if(AsyOp.isDone)
			{
				Application.LoadLevel(2);
			}
		}
		// The 0.1 threshold stops a held key from pausing again, since a paused game already runs
		// at 0.1.
		if(Input.GetKey("escape") && Time.timeScale > 0.1f)
		{
			if(Advertisement.IsReady())
			{
				Advertisement.Show();
			}
			Time.timeScale=0.1f;
			Pausepanel.SetActive(true);
			healthwindow.SetActive(false);
			PlayerJoyStick.SetActive(false);
			
		}
	}
	
	public void MyClick (GameObject btn)
	{
		
		// Buttons are matched by GameObject name, so each wired button needs a distinct name; if
		// names repeat, the first matching branch wins.
		if(btn.gameObject.name==ShootButton.name)
		{
			
			_PlayerControllerScript.SendMessage("Shoot",SendMessageOptions.DontRequireReceiver);
		}
		else if(btn.gameObject.name==ZoomButton.name)
		{
			_PlayerControllerScript.SendMessage("Zoom",SendMessageOptions.DontRequireReceiver);
		}
		else if(btn.gameObject.name==ChangeWeaponbtn.name)
		{
			_WeaponController.SendMessage("ChangeWeapon",SendMessageOptions.DontRequireReceiver);
		}
		else if(btn.gameObject.name==PauseButton.name)
		{
			if(Advertisement.IsReady())
			{
				Advertisement.Show();
			}
			// A paused game runs at 0.1, so this check still passes when already paused and the
			// panel is simply shown again.
			if(Time.timeScale > 0)
			{
				Time.timeScale = 0.1f;
				Pausepanel.SetActive(true);	
			}
			healthwindow.SetActive(false);
			PlayerJoyStick.SetActive(false);
		}
		else if(btn.gameObject.name==Homebt_pause.name)
		{
			if(Time.timeScale > 0)
			{
				Time.timeScale = 1;
				Pausepanel.SetActive(false);
				Application.LoadLevel(0);
			}
		}
		else if(btn.gameObject.name==Retrybt_pause.name)
		{
				Time.timeScale = 1;
				Pausepanel.SetActive(false);
			Loadlevel();
		}
		else if(btn.gameObject.name==Resumebt_pause.name)
		{
			if(Time.timeScale > 0)
			{
				Time.timeScale = 1;
				Pausepanel.SetActive(false);
				healthwindow.SetActive(true);
				PlayerJoyStick.SetActive(true);
			}
		}

		
		
		else if(btn.gameObject.name==Replaybt_LevelUP.name)
		{
			LevelUP=false;
			Loadlevel();
			Time.timeScale = 1;
		
			if(Time.timeScale > 0)
			{
				Time.timeScale = 1;
				LevelUpPanel.SetActive(false);
				
			}
		}  
		
		else if(btn.gameObject.name==Homebt_levelUP.name)
		{
			LevelUP=false;
			if(Time.timeScale > 0)
			{
				Time.timeScale = 1;
				LevelUpPanel.SetActive(false);
				Application.LoadLevel(0);
			}
		}
		
		else if(btn.gameObject.name==Nextbt_Levelup.name)
		{
			LevelUP=false;
			if(Time.timeScale > 0)
			{
				Time.timeScale = 1;
			}
			LevelUpPanel.SetActive(false);
			Application.LoadLevel(1);
			// The unlock counter advances only when the finished level is at or past it; for
			// example, LevelNumber 3 with LeveltoUnlock 3 becomes 4, while replaying level 2 with
			// 4 leaves it unchanged.
			if(PlayerPrefs.GetInt("LevelNumber")>=PlayerPrefs.GetInt ("LeveltoUnlock"))
			{
				PlayerPrefs.SetInt("LeveltoUnlock",PlayerPrefs.GetInt("LeveltoUnlock") + 1);
			}
		}
		//-----------------for Level fail/Retry UI----------------
		
		else if(btn.gameObject.name==Homebt_LevelFail.name)
		{
			Time.timeScale = 1;
			LeveFailPanel.SetActive(false);
			Application.LoadLevel(0);
			Debug.Log("home Fail Button is Pressed");
		}  
		
		else if(btn.gameObject.name==Replaybt_LevelFail.name)
		{
			
			Time.timeScale = 1;
			LeveFailPanel.SetActive(false);
			Loadlevel();
			Time.timeScale = 1;
			Debug.Log("Replay Fail Button is Pressed");
		} 
	}
	
	

	public void LevelUPCase()
	{
		PlayerJoyStick.SetActive(false);
		LevelUP=true;
	}
	
	public void LevelFailCase()
	{
		PlayerJoyStick.SetActive(false);
		LeveFailPanel.SetActive(true);
		AdsManger.SendMessage("ShowAdmobBanner",SendMessageOptions.DontRequireReceiver);
		AdsManger.SendMessage("ShowAdmobInter",SendMessageOptions.DontRequireReceiver);
		if(Time.timeScale > 0)
		{
			Time.timeScale = 0.1f;
		}
	}
	
	public void EnemyKilledNumber()
	{
		EnemyKilled+=1;
		int levelNumber =PlayerPrefs.GetInt("LevelNumber");
		// Thresholds use ==, so a level completes exactly on its kill count; for example, level 4
		// triggers on the 16th kill, and later kills match no branch.
		if(EnemyKilled==9 && levelNumber ==1)
		{
			LevelUPCase();
		}
		else if(EnemyKilled==10 && levelNumber ==2)
		{
			LevelUPCase();
		}
		else if(EnemyKilled==10 && levelNumber ==3)
		{
			LevelUPCase();
		}
		else if(EnemyKilled==16 && levelNumber ==4)
		{
			LevelUPCase();
		}
		else if(EnemyKilled==18 && levelNumber ==5)
		{
			LevelUPCase();
		}

		else if(EnemyKilled==19 && levelNumber ==6)
		{
			LevelUPCase();
		}

		else if(EnemyKilled==20 && levelNumber ==7)
		{
			LevelUPCase();
		}
		else if(EnemyKilled==30 && levelNumber ==8)
		{
			LevelUPCase();
		}
		else if(EnemyKilled==38 && levelNumber ==9)
		{
			LevelUPCase();
		}
		else if(EnemyKilled==38 && levelNumber ==10)
		{
			LevelUPCase();
		}
		
	}
	
	
		
		
	IEnumerator LevelUPQ()
  	{
		// The 1.5 second wait runs in scaled time. Afterwards the panel shows, time slows to 0.1,
		// and the flag is cleared so the panel is not shown again until another LevelUPCase.
		if(LevelUP)
		{
		yield return new WaitForSeconds(1.5f);
		Debug.Log("this method is called ");
		LevelUpPanel.SetActive(true);
		Time.timeScale = 0.1f;
		AdsManger.SendMessage("ShowAdmobBanner",SendMessageOptions.DontRequireReceiver);
		AdsManger.SendMessage("ShowAdmobInter",SendMessageOptions.DontRequireReceiver);
        LevelUP=false;
		}
		else if(!LevelUP)
		{
			StopCoroutine(LevelUPQ());
		}
		yield return new WaitForSeconds(0.0f);
		// The coroutine starts itself again after each pass, which keeps polling LevelUP while
		// this component runs.
		StartCoroutine(LevelUPQ());
  	}
}
