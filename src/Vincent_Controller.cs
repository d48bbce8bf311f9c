using UnityEngine;

// this script should be attached to an enemy for basic functioning, it allows the enemy to move towards, 
// attack and rorate towards the player
 
public class Vincent_Controller : MonoBehaviour {
	/// <summary>
	/// Cached in Start; SetDestination and Stop in Update rely on it, so a NavMeshAgent must be on
	/// the same object.
	/// </summary>
	private NavMeshAgent thisAgent;
	public Animator _VincaentAnimator;
	public GameObject Player;
	
	public float Playerdistance;

	public bool Isidle=true;
	
	public float AngularSpeed;
	public bool moving;

	public bool Shoot=false;
	public EnemyHealth _EnemyHealthScript;

	public float MoveSpeed;

	public GameObject Gun;
	public GameObject MuzzleFlash;
	public Transform MuzzleFlashPosition;
	public AudioSource _GunAudio;

  	public bool shooting;

	/// <summary>
	/// Latch for one muzzle flash per firing cycle: 1 means armed, 2 means already fired in the
	/// current ShotgunFire state.
	/// </summary>
	public int ab;
	public bool Win;
	public TPSA_PlayerController _playerHealth;
	public int AlertValue;

		void Start()
		{
			thisAgent = GetComponent<NavMeshAgent>();
			ab =1;

			// reference to audio source attached to enemies gun
			_GunAudio = GetComponent<AudioSource>();
		
			Isidle = true;
		
			_VincaentAnimator = GetComponent<Animator>();
			_EnemyHealthScript = GetComponent<EnemyHealth>();
			// Player must be assigned in the inspector before Start, or this line and every Update
			// that reads Player fails.
			_playerHealth = Player.GetComponent<TPSA_PlayerController>();
		}
		
		void Update()
		{
			// the Navmesh destination is the Player's position
			thisAgent.SetDestination (Player.transform.position);
			
			// if the enemy is not dead, look at player else stop moving and continue playing death animation
			if(!_EnemyHealthScript.isdead)
			{
				transform.LookAt(Player.transform);
			}
			 else if (_EnemyHealthScript.isdead)
			{
				transform.LookAt(transform);
				thisAgent.Stop();
			}
			
			// start of Shotgun enemy aniamtions and shooting
			_VincaentAnimator.SetFloat("Distance", Playerdistance, 0.2f, Time.deltaTime);
			
			_VincaentAnimator.SetBool("shoot", Shoot);
			_VincaentAnimator.SetBool("Win", Win);
			
			// when the shooting animation starts and shot range is in sight, create the muzzle flash
		   if(_VincaentAnimator.GetCurrentAnimatorStateInfo(0).IsName("ShotgunFire"))
           {
		      // The fire state lasts many frames, so without this latch a flash would spawn on
		      // every frame of it.
		      if (ab==1)
            	{
             		 ab = 2; 
					
					createMuzzleFlash();
            	}
        	}

		    else if(_VincaentAnimator.GetCurrentAnimatorStateInfo(0).IsName("ShotgunReadyFire"))
             {
               // Re-arms only once the animator passes through ShotgunReadyFire; if that state is
               // skipped, the next ShotgunFire spawns nothing.
               ab=1;
				
             }
			
			// end of Shotgun enemy aniimation and shooting
			
			
				// if remaining distance to player is less than Navmesh stoppingDistance, and enemy is not dead and playeris not dead
				// and time scale is playing at normal rate, move and shoot (else stop)
				
				// calculates the distance between the player and the enemy
				Playerdistance =  Vector3.Distance(gameObject.transform.position,Player.transform.position );
					

				// Shooting needs the agent within stopping distance, the enemy alive, the game
				// unpaused and the player alive; a paused game (timeScale 0) never starts a shot.
				if(thisAgent.remainingDistance < thisAgent.stoppingDistance && !_EnemyHealthScript.isdead && Time.timeScale > 0 &&!_playerHealth.IsDead)
				{
					Shoot = true;
					// Zeroing agent turning leaves rotation to the LookAt calls above; nothing
					// here restores the old value.
					thisAgent.angularSpeed = 0;
				}
				
					else if (_playerHealth.IsDead)
					{
						Shoot = false;
						Win = true;
						return;
					}
				
				else
				{
					Shoot = false;
				}
		}
	
	void createMuzzleFlash() 
	{
		 // actually makes the muzzle flash game object and places it at the position and rotation of the specified MuzzleFlashPosition
		 GameObject flash = Instantiate(MuzzleFlash, MuzzleFlashPosition.transform.position, MuzzleFlashPosition.transform.rotation) as GameObject;
		 	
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
		
	
		 	
		// Aims at the player only when heights differ a lot. With the flash at y 2, it aims only
		// if the player is above 3 or below 1; otherwise it keeps the muzzle rotation.
		if (Player.transform.position.y > flash.transform.position.y * 1.5f ||
			Player.transform.position.y * 2f < flash.transform.position.y) 
			{
			flash.transform.LookAt(Player.transform);
				
		    }
		 
		 // adds a velocity in the direction where the game object is sith at the speed of the specified value
			flash.rigidbody.velocity = flash.transform.forward * 50f;
		 // if the Gun audio is not playing and the time scale is playing normally, play the Guns fire sound
		 // else dont play the sound
		 if(!_GunAudio.isPlaying && Time.timeScale == 1) {
			if (PlayerPrefs.GetInt ("Sound") == 1) {
				_GunAudio.Play ();
			}
		 // A Sound preference other than 0 or 1 neither plays nor stops the clip.
		 if (PlayerPrefs.GetInt("Sound") == 0) {
			_GunAudio.Stop();
		}
		 }
	}			
}
