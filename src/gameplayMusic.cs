/*
 * Starts the AudioSource each frame when the Music pref is 1 and time runs faster than 0.1. It
 * stops it when Music is 0 or time sits at the 0.1 pause value. A Sound pref other than 0 or 1
 * leaves playback untouched.
 */
using UnityEngine;

public class gameplayMusic : MonoBehaviour 
{
	public AudioSource _gamePlaySound;
// Use this for initialization
	void Start ()
	{
		_gamePlaySound =gameObject.GetComponent<AudioSource>();
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(PlayerPrefs.GetInt("Sound")==1)
		{
			if(PlayerPrefs.GetInt("Music")==1 && Time.timeScale > 0.1f)
			{
			if(_gamePlaySound.isPlaying==false)
			{				
				_gamePlaySound.Play ();
			}
		}
			
		
		if(PlayerPrefs.GetInt("Music")==0 || Time.timeScale==0.1f)
		{
				
			if(_gamePlaySound.isPlaying==true)
			{
				_gamePlaySound.Stop ();
			}
		}
		
		}
		
		//---------------------------
		else if(PlayerPrefs.GetInt("Sound")==0)
		{
			if(PlayerPrefs.GetInt("Music")==1 && Time.timeScale>0.1f)
			{
			if(_gamePlaySound.isPlaying==false)
			{				
			
				_gamePlaySound.Play ();
			}
		}
			
		
			else if(PlayerPrefs.GetInt("Music")==0 || Time.timeScale==0.1f)
			{
				
			if(_gamePlaySound.isPlaying==true )
			{
				_gamePlaySound.Stop ();
			}
		}
			
		}
	}
}
