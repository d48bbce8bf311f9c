using UnityEngine;

///<summary>
/// Aim settings of the character: the held weapon's right hand rotation and the character aiming.
///</summary>
public class TPSA_AimController : MonoBehaviour
{
    public Vector3                  RightHandRotationAdjust;
    public Transform                Character;
}
