/*
 * Makes an animated enemy face the player every frame, feed the player distance into its Animator,
 * and fire a bullet at the player as its animation passes through firing states. Start fetches the
 * audio, health and animator components from this object, but Player, BulletPrefabe and
 * BulletOutlet must be assigned beforehand because Update uses them at once.
 */
using UnityEngine; using System.Collections;

[AddComponentMenu("Control Script/Boss_controller")]
public class Civilian_controller : MonoBehaviour {


	public Animator Civilian_Animator;
	
	
	public GameObject Player;
	public float Playerdistance;
	public bool Shoot;
	public EnemyHealth _EnemyHealthScript;
	public GameObject Gun;
	public GameObject BulletPrefabe;
	public Transform BulletOutlet;
	public AudioSource _GunAudio;
	public bool Isidle = true;
     /// <summary>
     /// Firing latch: 1 means the next ShotgunFire frame may shoot, and 2 means a bullet was
     /// already spawned for this pass.
     /// </summary>
     public int ab;
      void Start ()
        {
            ab=1;
          _GunAudio = gameObject.GetComponent<AudioSource>();  
          Isidle = true;
          _EnemyHealthScript = gameObject.GetComponent<EnemyHealth>();
          
          Civilian_Animator = gameObject.GetComponent<Animator>();
          
        }

      void Update ()
        {
            transform.LookAt(Player.transform);

            // Fire one bullet each time the ShotgunFire state is entered

            if (Civilian_Animator.GetCurrentAnimatorStateInfo(0).IsName ("ShotgunFire"))
            {
                  
                  if (ab ==1 )
                  
                  {
                        ab = 2;
                        
                        createMuzzleFlash();
                  }
            }
            else if(Civilian_Animator.GetCurrentAnimatorStateInfo(0).IsName ("ShotgunReadyFire"))
            {
                  // Reaching ShotgunReadyFire rearms the latch, so the animation must pass through
                  // it between shots.
                  ab=1;
            
            }
            Playerdistance = Vector3.Distance(gameObject.transform.position,Player.transform.position);
            
           
            // The 0.2 second damping makes the Animator parameter ease toward the real distance
            // instead of jumping.
            Civilian_Animator.SetFloat("Distance", Playerdistance, 0.2f, Time.deltaTime);


 
          // At 15 units Shoot becomes false and at 8 it becomes true. The other branches leave all
          // state unchanged.
          if (Playerdistance > 20 && !_EnemyHealthScript.isdead)
          {     
          
           
                  
                  
          }
          else if (Playerdistance < 20 && Playerdistance >= 10 && !_EnemyHealthScript.isdead)
          {
              
               Shoot = false;     
           
          }
          else if (Playerdistance < 10 && !_EnemyHealthScript.isdead)
          {
            
             Shoot = true;     
            
          }
          else if (_EnemyHealthScript.isdead)
          {
          
          }
            }
  private void createMuzzleFlash()
  {

	GameObject Bullet = Instantiate(BulletPrefabe,BulletOutlet.transform.position,BulletOutlet.transform.rotation) as GameObject;
	
	if(!Bullet.GetComponent<Projectile>()){
	    Bullet.AddComponent("Projectile");
	    }
	
	if(!Bullet.rigidbody){
	    Bullet.AddComponent("Rigidbody");
	    }	

   	// Keeps the new bullet from colliding with this enemy's own collider.
   	Physics.IgnoreCollision(this.collider, Bullet.collider);
	
     Bullet.rigidbody.useGravity = false;

 	Projectile BulletData = Bullet.GetComponent<Projectile>();
     BulletData.playerTarget = Player;
	BulletData.damage = 10;
	BulletData.destructionTime =0.5f;
	
	      // The bullet retargets only for large height gaps. For a bullet at y 2, it aims at a
	      // player above 3 or below 1; otherwise it keeps the outlet's rotation.
	      if (Player.transform.position.y > Bullet.transform.position.y * 1.5f || Player.transform.position.y * 2 < Bullet.transform.position.y)
           {
                  Bullet.transform.LookAt(Player.transform);
            }
	Bullet.rigidbody.velocity = Bullet.transform.forward*70 ;
	
          // The gun sound starts only if it isn't already playing, time runs at normal scale, and
          // the Sound preference is 1.
          if (!_GunAudio.isPlaying && (Time.timeScale == 1))
          {
                                             
                  if(PlayerPrefs.GetInt("Sound")==1)
                  {
                        _GunAudio.Play ();                                               
                 } 
                 if (PlayerPrefs.GetInt("Sound")==0)
                 {
                        _GunAudio.Stop();
                 
                 
                 }
          }        
      
   
}
}
