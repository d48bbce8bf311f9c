/*
 * Counts objects tagged Enemy and LionEnemy every frame and, once both counts reach zero, starts a
 * coroutine that waits five seconds and then sends LevelUPCase to the object tagged GamePlayUI.
 * AttackEffect separately activates the bird flock and raises isFired.
 */
using UnityEngine;
using System.Collections;

public class attackeffects : MonoBehaviour 
{

    public int NumberofEnemies;
    public GameObject BirdFlok;
	public AudioClip CrowSound;
	public AudioClip FastMusic;
	public bool isFired;
	public GameObject GameUIController;
	public bool levelup;
	public int LionEnemy;
// Use this for initialization
	void Start () 
	{
	levelup = false;
	GameUIController =GameObject.FindGameObjectWithTag("GamePlayUI");
	}
	
	// Update is called once per frame
	void Update ()
    {
        NumberofEnemies = GameObject.FindGameObjectsWithTag("Enemy").Length;
        LionEnemy = GameObject.FindGameObjectsWithTag("LionEnemy").Length;
        if (NumberofEnemies == 0 && LionEnemy == 0  && levelup==false)
        {
			// Set before the coroutine starts, so later frames with no enemies do not start a
			// second one.
			levelup = true;
			StartCoroutine(		LevelUpDelay());

        }
	}
	
	public void AttackEffect()
	{
		BirdFlok.SetActive(true);
		isFired = true;
	}
    IEnumerator LevelUpDelay()
    {
        yield return new WaitForSeconds(5f);
		GameUIController.SendMessage("LevelUPCase", SendMessageOptions.DontRequireReceiver);
		
		StartCoroutine(LevelUpDelay());
    }
}
