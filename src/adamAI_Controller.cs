using UnityEngine;

public class adamAI_Controller : MonoBehaviour {
	private NavMeshAgent _NavigationAI;
	public Animator _AdamAnimator;

	public GameObject Player;
	public float Playerdistance;

	public EnemyHealth _EnemyHealthScript;

	public GameObject Gun;

	public GameObject BulletPrefabe;

	public Transform PistolOutlet;
	public AudioSource _GunAudio;

	/// <summary>
	/// Same latch as the other enemy: 1 armed, 2 fired; re-armed in the PistolInstant state.
	/// </summary>
	public int shot;
	public bool Shoot = false;

	public bool Win = false;

	public TPSA_PlayerController _Playerhealth;

	void Start () {
		shot = 1;
		_GunAudio = GetComponent<AudioSource> ();
		_AdamAnimator = GetComponent<Animator> ();
		_EnemyHealthScript = GetComponent<EnemyHealth> ();
		_NavigationAI = GetComponent<NavMeshAgent> ();
		_Playerhealth = Player.GetComponent<TPSA_PlayerController> ();
	}
	
	void Update () {
		// the Navmesh destination is the Player's position
		_NavigationAI.SetDestination (Player.transform.position);
		// The animator gets the Shoot and Win values from the previous frame, since they are set
		// further down.
		_AdamAnimator.SetBool ("shoot", Shoot);
		_AdamAnimator.SetBool ("Win", Win);
		
		// if the enemy is not dead, look at player else stop moving and continue playing death animation
		if(!_EnemyHealthScript.isdead)
		{
			transform.LookAt(Player.transform);
		}
		else if (_EnemyHealthScript.isdead)
		{
			transform.LookAt(transform);
			_NavigationAI.Stop();
		}
		
		// when the shooting animation starts, create the muzzle flash
		if(_AdamAnimator.GetCurrentAnimatorStateInfo(0).IsName("PistolFire"))
		{
			// Fires once per PistolFire state even though Update runs every frame inside it.
			if (shot == 1)
			{
				createMuzzleFlash ();
				shot = 2;
			}
		}
		
		else if (_AdamAnimator.GetCurrentAnimatorStateInfo(0).IsName("PistolInstant"))
		{
			// Only a PistolInstant state re-arms; without it the next PistolFire spawns no bullet.
			if(shot == 2)
			{
				shot = 1;
			}
		}
		
		//when the remaining distance is less thatn the stopping distance and enemy is not dead and the time scale is not 0, enemy shoots
		//if the above condition is not met then desable the shooting animation and continue moving
		if(_NavigationAI.remainingDistance < _NavigationAI.stoppingDistance && !_EnemyHealthScript.isdead &&  !_Playerhealth.IsDead && Time.timeScale > 0)
		{
			Shoot = true;
			_NavigationAI.angularSpeed =0;
		}
		
		else if (_Playerhealth.IsDead)
		{
			// Win stays true once set; nothing in this class clears it.
			Win = true;
			Shoot = false;
		}
		
		else
		{
			Shoot=false;
		}
		
	    // While dead the animator runs at 1.3 times speed, so the death animation plays faster;
	    // the agent is stopped again here every frame.
	    if(_EnemyHealthScript.isdead)
		{
			_AdamAnimator.speed = 1.3f;
			_NavigationAI.Stop();
		}
	}
	
	void createMuzzleFlash() 
	{
		 // actually makes the muzzle flash game object and places it at the position and rotation of the specified MuzzleFlashPosition
		 GameObject flash = Instantiate(BulletPrefabe, PistolOutlet.transform.position, PistolOutlet.transform.rotation) as GameObject;
		 	
		 // add a projectile component, on collide will destroy the bullet, thus simulating it getting stuck
		 if (!flash.GetComponent<Projectile>())
        {
            flash.AddComponent("Projectile");
        }
		
		// adds a rigidbody component that allows the physics engine to control the bullet
	    if (!flash.rigidbody)
        {
            flash.AddComponent("Rigidbody");
        }
		 
		 // sets the gravity of the bullet to false as the bullet should stay stationary
		 flash.rigidbody.useGravity = false;
		 
		 // gets the projectile component that was added earlier on
		 Projectile thisProjectile = flash.GetComponent<Projectile>();
		 
		 
		 // sets the player game object  to be refernced in the projectile script and sets the damage output
		 // and destruction time
		 thisProjectile.playerTarget = Player;
		 
		 thisProjectile.damage = 0;
		 thisProjectile.destructionTime = 0.5f;
		
		 	// Same height rule as the shotgun enemy: with the outlet at y 2, aiming happens only
		 	// when the player is above 3 or below 1.
		 	if (Player.transform.position.y > flash.transform.position.y * 1.5f ||
			Player.transform.position.y * 2f < flash.transform.position.y)
			{
			flash.transform.LookAt(Player.transform);
				
			}
		 
		 // adds a velocity in the direction where the game object is sith at the speed of the specified value
		 flash.rigidbody.velocity = flash.transform.forward * 50f;
		
		 // if the Gun audio is not playing and the time scale is playing normally, play the Guns fire sound
		 // else dont play the sound
		if(!_GunAudio.isPlaying && Time.timeScale > 0) {
			if (PlayerPrefs.GetInt ("Sound") == 1) {
				_GunAudio.Play ();
			}
			// Preference values other than 0 or 1 leave the audio as it is.
			if (PlayerPrefs.GetInt ("Sound") == 0) {
				_GunAudio.Stop ();
			}
		}
	}			
}
