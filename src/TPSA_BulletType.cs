///<summary>
/// The kind of bullet box a weapon takes.
///</summary>
public class TPSA_BulletType
{
    public enum Type
    {
        Pistol,
        Rifle,
        Sniper,
        Rocket,
        Grenade
    }
}
