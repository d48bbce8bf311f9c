using UnityEngine;

///<summary>
/// The left arm's IK goal: the held weapon's LeftHandIK.
///</summary>
public class TPSA_IKArmSolver : MonoBehaviour
{
    public Transform                Target;
}
