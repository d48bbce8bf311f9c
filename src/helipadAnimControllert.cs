/*
 * Keeps a shooter facing the player and passes its Shoot and Win flags to the Animator each frame.
 * Shots are spawned from the animator state rather than directly from Shoot. Once the player's
 * IsDead is true, it stops shooting and switches to Win.
 */
using UnityEngine;

public class helipadAnimControllert : MonoBehaviour 
{
	public Animator _VincaentAnimator;
	public GameObject Player;
	public bool Isidle =true;
	public float Playerdistance;
	public float AngularSpeed;
	public bool moving;
	public bool Shoot;
	public shooterHealth _EnemyHealthScript;
	public GameObject Gun;
	public GameObject MuzzleFlash;
	public Transform MuzzleFlashPosition;
	public AudioSource _GunAudio;
	public bool shooting;
	public int ab;
	public bool Win;
	public TPSA_PlayerController _playerHealth;
	
	void Start () 
	{
		ab=1;
		_GunAudio=gameObject.GetComponent<AudioSource>();
		Isidle =true;
		_VincaentAnimator=gameObject.GetComponent<Animator>();
		_EnemyHealthScript=gameObject.GetComponent<shooterHealth>();
		_playerHealth =Player.GetComponent<TPSA_PlayerController>();
	}


	void Update () 
	{
		transform.LookAt(Player.transform);
		
		_VincaentAnimator.SetBool("shoot",Shoot);
		_VincaentAnimator.SetBool("Win",Win);
		
		if(_VincaentAnimator.GetCurrentAnimatorStateInfo(0).IsName("ShotgunFire"))
		{
			// ab makes each entry into ShotgunFire spawn one flash: it becomes 2 on the first
			// frame in that state and returns to 1 only in ShotgunReadyFire.
			if(ab==1)
			{
				ab=2;
				createMuzzleFlash();
			}
		}
		else if(_VincaentAnimator.GetCurrentAnimatorStateInfo(0).IsName("ShotgunReadyFire"))
		{
			ab=1;
		}
	

		if(!_EnemyHealthScript.isdead  && Time.timeScale > 0.0f && _playerHealth.IsDead==false)
		{
		}

	else if(_playerHealth.IsDead==true)
	{
		Shoot=false;
		Win =true;
	}
		else 
		{
			Shoot=false;
		}
	}
	
	private void createMuzzleFlash()
	{
			GameObject bullet;
			bullet= Instantiate(MuzzleFlash,MuzzleFlashPosition.transform.position,MuzzleFlashPosition.transform.rotation) as GameObject;
		
			if(!bullet.GetComponent<Projectile>()) bullet.AddComponent("Projectile");
				if(!bullet.rigidbody) bullet.AddComponent("Rigidbody");

			bullet.rigidbody.useGravity = false;
			Projectile _projectile = bullet.GetComponent<Projectile>();
			_projectile.playerTarget = Player;
			// The spawned object deals no damage, is removed after half a second, and travels at
			// 100 units per second along its facing.
			_projectile.damage = 0.0f;
			_projectile.destructionTime = .5f;
		// Re-aimed only when heights differ sharply; for example, a bullet at y 70 and the player
		// at y 10 gives 20 < 70, so it turns toward the player.
		if(Player.transform.position.y>bullet.transform.position.y*1.5f || Player.transform.position.y*2.0f <bullet.transform.position.y)
		{
			bullet.transform.LookAt(Player.transform);
		}	
			bullet.rigidbody.velocity = bullet.transform.forward*100.0f;
			
			if(!_GunAudio.isPlaying  && Time.timeScale==1)
			{
				
				_GunAudio.Play();
			}

	}
}
