using UnityEngine;

///<summary>
/// Class is responsible for the character: moving and turning by the sticks, aiming, shooting and its health.
///</summary>
public class TPSA_PlayerController : MonoBehaviour
{
    public TPSA_PlayerCamera        PCamera;
    public TPSA_IKArmSolver         IKArmSolver;
    public TPSA_AimController       AimController;
    public TPSA_WeaponController    WeaponController;
    public JoystickEvent            MoveJoystick;
    public JoystickEventCamera      CameraJoystick;

    public float                    MoveSpeed                   = 5f;       // units a second at full stick
    public float                    TurnSpeed                   = 90f;      // degrees a second at full stick
    public float                    TiltSpeed                   = 60f;      // camera degrees a second at full stick
    /// <summary>
    /// Health out of 100; with none left the character is dead and the level fails.
    /// </summary>
    public float                    CurrentHealth               = 100f;

    public bool                     IsAimed;
    public int                      WeaponId;
    public bool                     IsDead;

    /// <summary>
    /// Moves by the move stick, turns the character and tilts the camera by the turn stick.
    /// </summary>
    private void Update()
    {
        transform.Translate(new Vector3(MoveJoystick.Joystick_XAixvalue, 0, MoveJoystick.Joystick_YAixvalue) * MoveSpeed * Time.deltaTime);
        transform.Rotate(new Vector3(0, CameraJoystick.Camera_JoystickXaxis * TurnSpeed * Time.deltaTime, 0));
        PCamera.MCamera.transform.Rotate(new Vector3(-CameraJoystick.Camera_JoystickYaxis * TiltSpeed * Time.deltaTime, 0, 0));
    }

    /// <summary>
    /// Fires the held weapon; an empty magazine is first reloaded from a bullet box.
    /// </summary>
    public void Shoot()
    {
        if (!WeaponController.HasWeaponSelected()) return;

        if (WeaponController.CurrentSelectedWeapon.BulletsLeft <= 0)
        {
            WeaponController.WhileReloading();
        }

        WeaponController.WhileShooting();
    }

    /// <summary>
    /// Aims or un-aims; a scoped weapon uses its scope while aimed.
    /// </summary>
    public void Zoom()
    {
        IsAimed = !IsAimed;
        WeaponController.ActivateScope = IsAimed && WeaponController.HasWeaponSelected() && WeaponController.CurrentSelectedWeapon.UseScope;
    }

    /// <summary>
    /// The impulse that throws the Trajectory weapon's object from its PhysicsFireObjectPosition to the point
    /// aimed at, DistanceToTarget ahead, in a 45 degree arc over flat ground.
    /// </summary>
    public Vector3 GetStartingVelocity()
    {
        TPSA_WeaponConfig weapon    = WeaponController.CurrentSelectedWeapon;
        Ray aim                     = PCamera.CameraObject.ViewportPointToRay(new Vector3(0.5f, 0.5f, 0));
        Vector3 toTarget            = aim.direction * WeaponController.DistanceToTarget;
        float flightTime            = Mathf.Sqrt(2f * new Vector3(toTarget.x, 0, toTarget.z).magnitude / -Physics.gravity.y);
        Vector3 velocity            = (toTarget - Physics.gravity * 0.5f * flightTime * flightTime) / flightTime;

        return velocity * weapon.PhysicsFireObject.rigidbody.mass;
    }

    /// <summary>
    /// Takes a hit's damage; with no health left the character dies and the level fails.
    /// </summary>
    public void ReceiveDamage(TPSA_Damage Dmg)
    {
        if (IsDead) return;

        CurrentHealth -= Dmg.Damage;

        if (CurrentHealth <= 0)
        {
            CurrentHealth   = 0;
            IsDead          = true;
            GameObject.FindGameObjectWithTag("GamePlayUI").SendMessage("LevelFailCase", SendMessageOptions.DontRequireReceiver);
        }
    }
}
