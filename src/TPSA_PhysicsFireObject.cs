using UnityEngine;

///<summary>
/// The object a Physics or Trajectory weapon launches: what it hits receives its damage, and it is gone.
///</summary>
public class TPSA_PhysicsFireObject : MonoBehaviour
{
    public Rigidbody                SelfRigidBody;
    public TPSA_Damage              DamageInformation;

    private void Awake()
    {
        SelfRigidBody = rigidbody;
    }

    private void OnCollisionEnter(Collision collision)
    {
        DamageInformation.collider = collision.collider;
        collision.collider.SendMessageUpwards("ReceiveDamage", DamageInformation, SendMessageOptions.DontRequireReceiver);
        Destroy(gameObject);
    }
}
