///<summary>
/// How a weapon fires: a ray, a pushed physics object, or a thrown physics object.
///</summary>
public class TPSA_FireType
{
    public enum Type
    {
        Raycast,
        Physics,
        Trajectory
    }
}
