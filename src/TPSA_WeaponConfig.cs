/*
 * Holds the settings of one weapon the character can carry. Scenes.Weapon fills one instance per
 * weapon, and TPSA_PlayerController reads the selected one to fire, reload and aim. The class is
 * Serializable, so Host.Values prints each element of a Weapons array one level deep, as
 * Weapons[0] through Weapons[4].
 */
using UnityEngine;

///<summary>
/// One weapon of the character: its objects, ammunition, shooting settings and effects.
///</summary>
[System.Serializable]
public class TPSA_WeaponConfig
{
    /// <summary>
    /// Scenes numbers the weapons 1 to 5 in array order, so here each id is its index plus one.
    /// </summary>
    public int                      WeaponId;
    public bool                     HasWeapon;
    public bool                     IsSelected;
    public GameObject               WeaponGM;                       // the weapon's object, shown while selected
    public Transform                Weapon;
    public Transform                LeftHandIK;
    public Vector3                  RightHandRotationAdjust;

    public TPSA_FireType.Type       FireType;
    public TPSA_BulletType.Type     BulletType;
    public float                    Damage;
    public float                    Power;
    public float                    Accuracy;
    public float                    ShootRange;
    /// <summary>
    /// Defaults to 1 because Scenes.Weapon never sets it.
    /// </summary>
    public int                      BulletPerShot               = 1;
    /// <summary>
    /// TPSA_PlayerController.Shoot reloads first when this is 0 or less, so a magazine can never be
    /// fired below empty.
    /// </summary>
    public int                      BulletsLeft;
    public int                      MaxBullets;
    public int                      BulletBoxCount;
    public int                      BulletBoxMax;

    public GameObject               PhysicsFireObject;              // object launched by Physics and Trajectory weapons
    /// <summary>
    /// Scenes.Weapon sets this to the muzzle for launching weapons and to null for Raycast ones.
    /// </summary>
    public Transform                PhysicsFireObjectPosition;

    public bool                     UseScope;
    public Texture                  Crosshair;
    public Texture                  Scope;

    public AudioClip                ShootSound;
    public AudioClip                NoBulletsSound;
    public GameObject               MuzzleFlash;
    public Transform                MuzzleFlashPosition;
    public GameObject               Capsule;                        // the spent shell
    public Transform                CapsulePosition;
    public float                    CapsuleForce;
}
