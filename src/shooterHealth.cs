/*
 * Tracks an enemy's health. Each AAReceiveDamage call subtracts a fixed 50 whatever its damage
 * argument holds, so two hits take it from 100 to dead. On death it retags the object as "killed",
 * notifies the gameplay UI and the helipad by SendMessage, and plays a shared death sound. Update
 * copies isdead into the animator every frame.
 */
using UnityEngine;

public class shooterHealth : MonoBehaviour
{
    public float CurrentHealth = 100;
    public bool isdead;
    public Animator _VincanetAnimator;

    public int _enemyKilled;
    public gamePlayUIController _GamePlayUI;
    public NavMeshAgent thisAgent;
    public Vincent_Controller _AIScript;
    public AudioSource DeathAudio;
    public GameObject helipad;
    // Use this for initialization
    void Start()
    {
        DeathAudio = GameObject.FindGameObjectWithTag("Audios").GetComponent<AudioSource>();
        _VincanetAnimator = gameObject.GetComponent<Animator>();
        _GamePlayUI = GameObject.FindGameObjectWithTag("GamePlayUI").GetComponent<gamePlayUIController>();
        thisAgent = gameObject.GetComponent<NavMeshAgent>();
        _AIScript = gameObject.GetComponent<Vincent_Controller>();

    }


    // Update is called once per frame
    void Update()
    {
        _VincanetAnimator.SetBool("Isdead", isdead);
    }



    public void AAReceiveDamage(TPSA_Damage Dmg)
    {
        if (!isdead && CurrentHealth > 0)
        {
            CurrentHealth -= 50;
            if (CurrentHealth <= 0)
            {
                CurrentHealth = 0;
                isdead = true;
                gameObject.tag = "killed";
                _GamePlayUI.SendMessage("EnemyKilledNumber", SendMessageOptions.DontRequireReceiver);
                _enemyKilled++;
                // The sound is skipped while the game is paused (timeScale 0) or while the shared
                // source is already playing, so a second kill does not restart it.
                if (Time.timeScale > 0 && !DeathAudio.isPlaying)
                {
                    DeathAudio.Play();
                }
                helipad.SendMessage("HeliDamage", SendMessageOptions.DontRequireReceiver);


            }

        }

    }




}
