using UnityEngine;

///<summary>
/// What a hit carries to the ReceiveDamage of what it hits.
///</summary>
public class TPSA_Damage
{
    public RaycastHit   hit;
    public Collider     collider;
    public Ray          ray;
    public float        Damage;
    public float        Power;
}
