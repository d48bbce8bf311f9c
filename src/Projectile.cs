using UnityEngine;

/// <summary>
/// An enemy's bullet: gone destructionTime seconds after it starts or when it collides; hitting
/// playerTarget deals damage.
/// </summary>
public class Projectile : MonoBehaviour {

	public GameObject playerTarget;
	public float damage;
	public float destructionTime;

	void Start ()
	{
		Destroy(gameObject, destructionTime);
	}

	void OnCollisionEnter (Collision collision)
	{
		if (collision.gameObject == playerTarget)
		{
			TPSA_Damage Dmg = new TPSA_Damage();
			Dmg.Damage = damage;
			playerTarget.SendMessage("ReceiveDamage", Dmg, SendMessageOptions.DontRequireReceiver);
		}
		Destroy(gameObject);
	}
}
