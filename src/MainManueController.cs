/*
 * Drives the main menu: Start routes all six buttons' clicks to Myclick, asks the ads object to
 * show its ads, and shows each on/off button to match the saved Sound and Music prefs. Myclick
 * loads scene 1, opens a store page, or flips a pref and swaps which button of its pair is
 * visible. Update quits on Escape and starts or stops the attached AudioSource to match Music.
 */
using UnityEngine;

public class MainManueController : MonoBehaviour {

	public GameObject PlayButton;
	public GameObject MoreGamesButton;
	public GameObject SoundOnButton;
	public GameObject SoundOffButton;
	public GameObject MusicOnButton;
	public GameObject MusicOffButton;
	public GameObject AdsManger;

	/// <summary>
	/// Fetched from this same GameObject in Start; Update uses it every frame, so the object must
	/// carry an AudioSource.
	/// </summary>
	private AudioSource MainMenuMusic;

	// Use this for initialization
	void Start () 
	{
		UIEventListener.Get (PlayButton).onClick += Myclick;
		UIEventListener.Get(MoreGamesButton).onClick += Myclick;
		UIEventListener.Get(SoundOnButton).onClick += Myclick;
		UIEventListener.Get(SoundOffButton).onClick += Myclick;
		
		UIEventListener.Get(MusicOnButton).onClick += Myclick;
		UIEventListener.Get(MusicOffButton).onClick += Myclick;
		MainMenuMusic = gameObject.GetComponent<UnityEngine.AudioSource>();


		// DontRequireReceiver makes a missing method on the ads object silent instead of an error.
		AdsManger.SendMessage("ShowAdmobBanner",SendMessageOptions.DontRequireReceiver);
		AdsManger.SendMessage("ShowAdmobInter",SendMessageOptions.DontRequireReceiver);
		// A never-saved key reads as 0, so a first launch shows the Off buttons; any other stored
		// value keeps the scene's own states.
		if(PlayerPrefs.GetInt("Sound") == 1)
		{
			SoundOffButton.SetActive(false);
			SoundOnButton.SetActive(true);
		}
		
		else if(PlayerPrefs.GetInt("Sound") == 0)
		{
			SoundOffButton.SetActive(true);
			SoundOnButton.SetActive(false);
		}
		
		if(PlayerPrefs.GetInt("Music") == 1)
		{
			MusicOffButton.SetActive(false);
			MusicOnButton.SetActive(true);
		}
		
		else if(PlayerPrefs.GetInt("Music") == 0)
		{
			MusicOffButton.SetActive(true);
			MusicOnButton.SetActive(false);
		}
	
	}
	public void Myclick (GameObject btn)
	{
		// Buttons are matched by name, so the six need distinct names or an earlier branch wins.
		if(btn.gameObject.name == PlayButton.name)
		{
			Application.LoadLevel(1);
		}
		
		else
			if(btn.gameObject.name == MoreGamesButton.name)
		{
			Application.OpenURL("https://play.google.com/store/apps/developer?id=Example%20Developer&hl=en");
		}
		
		else
			if(btn.gameObject.name == SoundOnButton.name)
		{
			// Seeing Sound On means sound is on, so this click turns sound off and music off too.
			PlayerPrefs.SetInt("Sound",0);
			PlayerPrefs.SetInt("Music",0);
			SoundOnButton.SetActive(false);
			SoundOffButton.SetActive(true);
			
			MusicOnButton.SetActive(false);
			MusicOffButton.SetActive(true);
		}
		
		else
			if(btn.gameObject.name == SoundOffButton.name)
		{
			PlayerPrefs.SetInt("Sound",1);
			SoundOnButton.SetActive(true);
			SoundOffButton.SetActive(false);
		}
		
		else
			if(btn.gameObject.name == MusicOnButton.name)
		{
			MusicOnButton.SetActive(false);
			MusicOffButton.SetActive(true);
			PlayerPrefs.SetInt("Music",0);
		}
		
		else
			if(btn.gameObject.name == MusicOffButton.name)
		{
			MusicOnButton.SetActive(true);
			MusicOffButton.SetActive(false);
			PlayerPrefs.SetInt("Music",1);
		}
		
		

			}

	
	// Update is called once per frame

	void Update () 
	{
		if (Input.GetKey("escape"))
		{
			Application.Quit();
		}
	
	
		// Both branches act alike: music follows only the Music pref, so Sound 0 with Music 1
		// still plays; a timeScale of 0 leaves playback untouched.
		if(PlayerPrefs.GetInt("Sound")==1  && Time.timeScale > 0)
		{
		
			if(PlayerPrefs.GetInt("Music")==1)
			{
				if(!MainMenuMusic.isPlaying)
				{
					MainMenuMusic.Play();
				}
				
			}

			else
			{
				if(PlayerPrefs.GetInt("Music")==0 &&  MainMenuMusic.isPlaying)
				{
		            MainMenuMusic.Stop(); 
				}
				   
			}



		}

		else
		{
			if(PlayerPrefs.GetInt("Sound")==0  && Time.timeScale > 0)
			{
				if(PlayerPrefs.GetInt("Music") == 1)
				{
					if(!MainMenuMusic.isPlaying)
					{
						MainMenuMusic.Play();
					}
				}
				else
				{
					if(PlayerPrefs.GetInt("Music") == 0 && MainMenuMusic.isPlaying)
					{

				           MainMenuMusic.Stop(); 
							  
					}
				}
		
		
			}



		}



	}
}
