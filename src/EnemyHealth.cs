/*
 * Tracks one enemy's health. On the hit that brings health to zero, it stops navigation, marks the
 * enemy dead and retags it, notifies the gameplay UI, makes physics kinematic, disables the
 * collider and plays a shared death sound. Start caches the tagged objects that ReceiveDamage
 * uses.
 */
using UnityEngine;
using UnityEngine.UI;

public class EnemyHealth : MonoBehaviour {

	public bool isdead;
    public Animator _VincanetAnimator;
    public int _enemyKilled;
    public gamePlayUIController _GamePlayUI;
    public NavMeshAgent thisAgent;
    public Vincent_Controller _AIScript;
    public AudioSource DeathAudio;
    public float CurrentHealth = 100f;
	
    
    void Start()
    {
        DeathAudio = GameObject.FindGameObjectWithTag("Audios").GetComponent<AudioSource>();
        _VincanetAnimator = gameObject.GetComponent<Animator>();
         _GamePlayUI = GameObject.FindGameObjectWithTag("GamePlayUI").GetComponent<gamePlayUIController>();
        thisAgent = gameObject.GetComponent<NavMeshAgent>();
        _AIScript = gameObject.GetComponent<Vincent_Controller>();
    }

    void Update()
    {
        // Copies isdead to the animator every frame, so the death animation starts on the frame
        // after ReceiveDamage sets it.
        _VincanetAnimator.SetBool ("Isdead", isdead);
    }

    public void ReceiveDamage(TPSA_Damage Dmg)
    {
        {
            if (!isdead && CurrentHealth > 0)
            {
                // Dmg is not read; each call removes a flat 100, so from the default 100 one call
                // kills.
                CurrentHealth -= 100;
                if (CurrentHealth <= 0)
                {
                    thisAgent.Stop();
                    CurrentHealth = 0;
                    isdead = true;
                    gameObject.tag = "killed";
                    _GamePlayUI.SendMessage("EnemyKilledNumber", SendMessageOptions.DontRequireReceiver);
                    _enemyKilled++;
                    rigidbody.isKinematic = true;
					
					if (gameObject.name=="ERoof")
					{
						gameObject.GetComponent<CapsuleCollider>().enabled=false;
					
					} else {
                    gameObject.GetComponent<BoxCollider>().enabled=false;
				}
                    // Skips the sound while paused or when it is already playing.
                    if ((Time.timeScale > 0.0f) && (DeathAudio.isPlaying==false))
                        DeathAudio.Play();
                }
            }
        }
    }
}
