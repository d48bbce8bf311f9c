using UnityEngine;

/// <summary>
/// Arms the helicopter shooter above height 68 while it and the player live, and freezes its
/// animation while time is slowed.
/// </summary>
public class heliecapFly : MonoBehaviour 
{
	public helipadAnimControllert _HeliShooter;
	public GameObject shooter;
    public Vector3 PlayerAttackValue;
	public Transform explodePos;
	public GameObject explosion;
	public AudioSource _Explosionsound;
// Use this for initialization
	void Start () 
	{
		_HeliShooter=shooter.GetComponent<helipadAnimControllert>();
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		Debug.Log(gameObject.transform.position.y);
		if(gameObject.transform.position.y > 68.0f && !_HeliShooter.Win && !_HeliShooter._EnemyHealthScript.isdead)
		{
			// Shoot is only ever set to true here, so dropping back below 68 does not disarm the
			// shooter.
			_HeliShooter.Shoot= true;
		}
		else
		{
		}
		
		//----------------
		if(Time.timeScale < 1.0f)
		{
			gameObject.GetComponent<Animator>().enabled=false;
		}
		else if(Time.timeScale==1.0f)
		{
			gameObject.GetComponent<Animator>().enabled=true;
		}
	}
	
	public void HeliDamage()
	{
	  Instantiate(explosion,explodePos.transform.position, explodePos.transform.rotation);
	  _Explosionsound.Play();
	  // The two-second delay lets the explosion sound play before the object is removed.
	  Destroy(this.gameObject,2.0f);
	}
}
