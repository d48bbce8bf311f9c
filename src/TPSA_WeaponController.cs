using UnityEngine;
using System;

///<summary>
/// Class is responsible for controlling the weapon, from the selection and shooting to the attributes of the current weapon.
///</summary>

[System.Serializable]
public class TPSA_WeaponController : MonoBehaviour
{
    public TPSA_PlayerController    PController;
    public GameObject               SniperScopeTexture;             // reference to Sniper Scope Texture

    /// <summary>
    /// Main element, must contain all weapons and its attributes and shooting settings.
    /// </summary>
    public TPSA_WeaponConfig[]      Weapons;
    public Transform                WeaponRoot;

	[HideInInspector]
	public TPSA_WeaponConfig		CurrentSelectedWeapon;

    /// <summary>
    /// Overwritten every frame while aimed; the inspector value is only a starting point.
    /// </summary>
    public float                    DistanceToTarget            = 800f;                 // distance to target, used to calculate the aiming distance to aiming to the target instead of the canvas plane
    /// <summary>
    /// Tagged hits closer than this to the character set ReachMinimumDistance.
    /// </summary>
    public float                    MinimumDistanceToAim        = 4f;                   // minimum distance to aim, some weapons may not aim if obstacles are close to the player
    public bool                     ReachMinimumDistance        = false;                // reach minimum distance
    public bool                     DrawCrosshair               = true;
    public float                    CrosshairSmoothTime         = 0.04f;
    public float                    crosshairMaxSize            = 120.000f;
    public float                    crosshairMinSize            = 80.000f;
	
	/// <summary>
	/// Use Scopes or common cross hair images? activate the scope based on if is aimed or not.
	/// </summary>
	public bool						ActivateScope				= false;
	
    public Texture                  Crosshair;                   // Cross hair texture, use the one in root or select from weapons.
    public Texture                  ScopeTexture;                // Scope texture, use the one in root or select from weapons.

    [HideInInspector]
    public float crosshairAnimSpeed;
    /// <summary>
    /// Current crosshair size in pixels, animated between crosshairMinSize and crosshairMaxSize.
    /// </summary>
    public float crosshairCurretSize;

    // Internal variables
    private GameObject              go;
    private float                   lastTimePlayedFX            = 0f;
    private float                   lastTimePlayedHit           = 0f;
    private RaycastHit              currentRaycastHit;
    private float                   fieldOfViewOriginal;                                // Store the original field of view of the character when the game begins.
    /// <summary>
    /// Holds only the latest object from PhysicsFire.
    /// </summary>
    private GameObject              physicsObject;                                      // Store the physics object instantiated after fire, in order to use on FixedUpdate.

    /// <summary>
    /// Selects by default the first weapon of the character, enables and place the first weapon.
    /// </summary>
    private void Start()
    {
		// With nothing selected this picks slot 0 if owned. With no owned weapon, all weapons are
		// hidden and WeaponId is set to 0.
		SelectNextWeapon();

		if (PController.PCamera != null)
		{
			// Captured once; Update restores the camera to this value whenever scope zoom is not
			// in use.
			fieldOfViewOriginal = PController.PCamera.MCamera.camera.fieldOfView;
		}
    }

    /// <summary>
    /// Calculates the distance from the gun to target, to make the hit more accurated.
    /// </summary>
    private void LateUpdate()
    {
		if (PController == null) return;
		
        // Overwrites DistanceToTarget and ReachMinimumDistance each frame while aimed.
        CalculateDistance(800f);
    }

    /// <summary>
    /// Check if the character is aimed, will activate the scope or not if the weapon has no scope.
    /// </summary>
    private void Update()
    {
        if (PController.IsAimed)
        { 
            DrawCrosshair = true;
            // Shrinks toward crosshairMinSize over roughly CrosshairSmoothTime while aimed;
            // WhileShooting grows it toward crosshairMaxSize.
            crosshairCurretSize = Mathf.SmoothDamp(crosshairCurretSize, crosshairMinSize, ref crosshairAnimSpeed, CrosshairSmoothTime);
			
			if (CurrentSelectedWeapon != null && CurrentSelectedWeapon.UseScope && ActivateScope)
			{
				// Zooms only when both the weapon and ActivateScope allow it. Any other aimed
				// state restores the stored field of view.
				PController.PCamera.CameraObject.fieldOfView = 8;
			}
			else if (PController.PCamera.CameraObject.fieldOfView != fieldOfViewOriginal)
			{
				PController.PCamera.CameraObject.fieldOfView = fieldOfViewOriginal;
			}
        }
        else
        {
			// The scope flag is cleared whenever aiming stops, so it must be set again on each
			// aim.
			ActivateScope = false;
			
			// restore the field of view in case the character is not aimming
			if (PController.PCamera != null && PController.PCamera.CameraObject.fieldOfView != fieldOfViewOriginal)
			{
				PController.PCamera.CameraObject.fieldOfView = fieldOfViewOriginal;
			}
            DrawCrosshair = false;
        }

		// Runs every frame, so SniperScopeTexture must be assigned.
		if (ActivateScope && CurrentSelectedWeapon != null && CurrentSelectedWeapon.UseScope)
		{
			SniperScopeTexture.SetActive(true);
		}
        else
        {
			SniperScopeTexture.SetActive(false);
        }
    }

    /// <summary>
    /// Update the physic object that was fired with a force to move.
    /// </summary>
    private void FixedUpdate()
    {
        // Force is added on every physics step while the last fired object stays active, so it
        // keeps accelerating until it is deactivated or destroyed. Random.Range(1, 50) on ints
        // gives 1..49, e.g. Power 100 pushes with 101..149 per step.
        if (physicsObject != null && physicsObject.activeSelf)
        {
            TPSA_PhysicsFireObject pfo = physicsObject.GetComponent<TPSA_PhysicsFireObject>();

            // only if the physics object has the component and exist a Weapon selected
            if (pfo == null || CurrentSelectedWeapon == null) return;

            if (CurrentSelectedWeapon.PhysicsFireObjectPosition != null)
            {
                pfo.SelfRigidBody.AddForce(CurrentSelectedWeapon.PhysicsFireObjectPosition.forward * (CurrentSelectedWeapon.Power + UnityEngine.Random.Range(1, 50)));
            }
        }
    }

    /// <summary>
    /// Draws the crosshair of the character when aiming.
    /// </summary>
    private void OnGUI()
    {
        Color originalColor = GUI.color;

        GUI.depth = 0;

        // Nothing is drawn on the first frame or while time is paused.
        if (Time.time != 0 && Time.timeScale != 0 && DrawCrosshair)
        {
            if (!ActivateScope)
            {
                Texture t = Crosshair;

                // check the cross hair
                if (CurrentSelectedWeapon != null && CurrentSelectedWeapon.Crosshair != null)
                {
                    t = CurrentSelectedWeapon.Crosshair;
                }

                GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, 0.5f);
                // A centred square, e.g. 1920x1080 at size 80 starts at (920, 500). Screen.width /
                // 2 is integer division.
                GUI.DrawTexture(new Rect(Screen.width / 2 - crosshairCurretSize * 0.5f, Screen.height / 2 - crosshairCurretSize * 0.5f, crosshairCurretSize, crosshairCurretSize), t, ScaleMode.ScaleToFit, true, 0);
            }
            
            GUI.color = originalColor;

            if (ActivateScope && ScopeTexture != null && CurrentSelectedWeapon != null && CurrentSelectedWeapon.UseScope)
            {
                GUI.depth = -30;
                Texture st = ScopeTexture;

                // check the scope
                if (CurrentSelectedWeapon != null && CurrentSelectedWeapon.Scope != null)
                {
                    st = CurrentSelectedWeapon.Scope;
                }
            }
        }
    }
	
	/// <summary>
	/// Selects the next weapon.
	/// </summary>
	public void SelectNextWeapon()
	{
		if(HasAnyWeapon())
		{
			WeaponsForward();
		}
		else
		{
			DeactivateAllWeapons();
		}
	}
	
	/// <summary>
	/// Selects the prev weapon.
	/// </summary>
	public void SelectPrevWeapon()
	{
        if (HasAnyWeapon())
        {
            WeaponsBackward();
        }
        else
        {
            DeactivateAllWeapons();
        }
	}

	/// <summary>
	/// Cycles the weapons forward.
	/// </summary>
    private void WeaponsForward()
    {
        // has a selected weapon? than check others
        if (HasWeaponSelected())
        {
            // the amount of weapons
            int arrayCount = Weapons.Length;

            // gets the current selected index
            int index = GetCurrentWeaponIndex();

            // the next index = +1, as long never reaches the max amount
            int nextIndex = index + 1;
            
			// The old weapon is hidden before the search, so it stays hidden even when nothing new
			// is found.
			DeactivateSelectedWeapon();

            // Stepping past the last slot leaves no weapon held. The next call then starts again
            // from slot 0.
            if (nextIndex > arrayCount - 1)
            {
                DeactivateAllWeapons();
                return;
            }
            else
            {
                // Unowned slots are skipped. If no owned slot follows, the player ends up with no
                // weapon.
                bool selected = false;

                // next to the current position, run the array forward 
                for (int x = nextIndex; x < arrayCount; x++)
                {
                    // has weapon? select, else keep running
                    if (Weapons[x].HasWeapon)
                    {
                        selected = true;
                        // selects weapon
                        SelectWeaponByIndex(x);
                        break;      // stops from scrolling
                    }
                }
				
				// if no weapon found after the current, deactivate all
				if(!selected)
				{
                    DeactivateAllWeapons();
				}
            }
        }
        // if no weapon selected, select first
        else
        {
            // Slot 0 is taken only if it is owned, because SelectWeaponByIndex ignores unowned
            // slots.
            SelectWeaponByIndex(0);
        }
    }

	/// <summary>
	/// Cycles the weapons backward.
	/// </summary>
    private void WeaponsBackward()
    {
        // has a selected weapon? than check others
        if (HasWeaponSelected())
        {
            // gets the current selected index
            int index = GetCurrentWeaponIndex();

            // the prev index  = -1, as long never reaches the min amount 
            int prevIndex = index - 1;
			
			DeactivateSelectedWeapon();

            // below 0 all weapons are deactivated
            if (prevIndex >= 0)
            {
                bool selected = false;

                // next to the current position, run the array backward
                for (int x = prevIndex; x >= 0; x--)
                {
                    // has weapon? select, else keep running
                    if (Weapons[x].HasWeapon)
                    {
                        selected = true;
                        // selects weapon
                        SelectWeaponByIndex(x);
                        break;      // stops from scrolling to previus
                    }
                }
				
				// if no weapon found before the current, deactivate all
				if(!selected)
				{
                    DeactivateAllWeapons();
				}
            }
            else
            {
                // Stepping below slot 0 leaves no weapon held.
                DeactivateAllWeapons();
            }
        }
        // if no weapon selected, select last
        else
        {
            // From no weapon, backward cycling starts at the last slot.
            SelectWeaponByIndex(Weapons.Length - 1);
        }
    }

	/// <summary>
	/// Seleects the weapon by array index.
	/// </summary>
    public void SelectWeaponByIndex(int weaponIndex)
    {
        if (HowManyWeaponsPlayerHas() == 0) return;

        if (Weapons[weaponIndex] != null && Weapons[weaponIndex].HasWeapon)
        {
            // Selection goes by WeaponId, so if two slots share an id both are marked selected and
            // the later one becomes current.
            SelectWeapon(Weapons[weaponIndex].WeaponId);
        }
    }

	/// <summary>
	/// Selects the weapon by Weapon Id, checks all available weapons to match the correct weapon id
	/// </summary>
    public void SelectWeapon(int weaponId)
    {
        if (HowManyWeaponsPlayerHas() == 0) return;

        // hides the weapon held before
        DeactivateSelectedWeapon();

        int arrayCount = Weapons.Length;

        // sets the selection to true, used to control the weapon process
        for (int i = 0; i < arrayCount; i++)
        {
            if (Weapons[i].HasWeapon && Weapons[i].WeaponId == weaponId)
            {
                Weapons[i].IsSelected           = true;
				CurrentSelectedWeapon			= Weapons[i];
                PController.WeaponId            = Weapons[i].WeaponId;
                // The left-hand IK target and right-hand rotation follow the chosen weapon's
                // config.
                PController.IKArmSolver.Target  = Weapons[i].LeftHandIK;
                PController.AimController.RightHandRotationAdjust = Weapons[i].RightHandRotationAdjust;

                ActivateSelectedWeapon();
            }
            else
            {
                Weapons[i].IsSelected = false;
            }
        }
    }
	
	/// <summary>
	/// Gets the current index of the array weapon.
	/// </summary>
	public int GetCurrentWeaponIndex()
	{
		// Returns 0 both when slot 0 is selected and when nothing is; if several are selected, the
		// last one wins.
		int index = 0;
		
		int arrayCount = Weapons.Length;

        for (int i = 0; i < arrayCount; i++)
		{
            if (Weapons[i].HasWeapon && Weapons[i].IsSelected)
			{
                index = i;
			}
		}
		
		return index;
	}

    /// <summary>
    /// Check if the Player has at least one weapon in its array
    /// </summary>
    public bool HasAnyWeapon()
    {
        bool hasWeapon = false;

        // if has more than 0, default is false
        if (HowManyWeaponsPlayerHas() > 0)
        {
            hasWeapon = true;
        }

        return hasWeapon;
    }

    /// <summary>
    /// Check how many weapons the Player has 
    /// </summary>
    public int HowManyWeaponsPlayerHas()
    {
        int x = 0;

        int arrayCount = Weapons.Length;

        if (arrayCount > 0)
        {
            for (int i = 0; i < arrayCount; i++)
            {
                if (Weapons[i].HasWeapon)
                {
                    x++;
                }
            }
        }

        return x;
    }
	
	/// <summary>
	/// Activates the selected weapon.
	/// </summary>
    public void ActivateSelectedWeapon()
    {
        // Only WeaponGM is toggled here.
        if(CurrentSelectedWeapon != null && CurrentSelectedWeapon.IsSelected && !CurrentSelectedWeapon.WeaponGM.activeSelf)
		{
            CurrentSelectedWeapon.WeaponGM.SetActive(true);
		}
    }

	/// <summary>
	/// Deactivates the selected weapon.
	/// </summary>
    public void DeactivateSelectedWeapon()
    {
        if (CurrentSelectedWeapon != null && CurrentSelectedWeapon.IsSelected && CurrentSelectedWeapon.WeaponGM.activeSelf)
        {
            CurrentSelectedWeapon.WeaponGM.SetActive(false);
        }
    }

	/// <summary>
	/// Deactivates all weapons.
	/// </summary>
	public void DeactivateAllWeapons()
    {
        int arrayCount = Weapons.Length;

        for (int i = 0; i < arrayCount; i++)
        {
            // Null entries and entries without a Weapon transform are skipped and keep their
            // IsSelected flag.
            if (Weapons[i] == null) continue;            
			if (Weapons[i].Weapon == null) continue;
			
			Weapons[i].IsSelected	= false;
            Weapons[i].Weapon.gameObject.SetActive(false);
        }

		CurrentSelectedWeapon 			= null;
        // 0 is what the player controller receives when no weapon is held.
        PController.WeaponId            = 0;
    }

	/// <summary>
	/// Checks if has weapon selected.
	/// </summary>
	public bool HasWeaponSelected()
    {
        if (CurrentSelectedWeapon != null && CurrentSelectedWeapon.IsSelected)
        {
            return true;
        }
        return false;
    }

	#region FX Control
	
	/// <summary>
	/// Creates the muzzle flash.
	/// </summary>
    private void createMuzzleFlash()
    {
        if (CurrentSelectedWeapon.MuzzleFlashPosition == null || CurrentSelectedWeapon.MuzzleFlash == null) return;

        // Spins the flash randomly around its forward axis each shot; the rotation accumulates on
        // the position transform.
        CurrentSelectedWeapon.MuzzleFlashPosition.transform.localRotation *= Quaternion.Euler(0, 0, UnityEngine.Random.Range(0, 360));

        Quaternion particleRotation 	= CurrentSelectedWeapon.MuzzleFlashPosition.transform.rotation;
        Vector3 particlePosition 		= CurrentSelectedWeapon.MuzzleFlashPosition.transform.position;

        GameObject particle = (GameObject) Instantiate(CurrentSelectedWeapon.MuzzleFlash, particlePosition, particleRotation);

        // Parented so the flash follows the muzzle while the weapon moves.
        TPSA_Utils.SetParentToObject(particle, CurrentSelectedWeapon.MuzzleFlashPosition);
    }
	
	/// <summary>
	/// Creates the capsule.
	/// </summary>
    private void createCapsule()
    {
        if (CurrentSelectedWeapon.Capsule == null) return;

        // Spawns 0.2 above the weapon pivot with a random rotation. The prefab must have a
        // Rigidbody.
        GameObject capsule = Instantiate(CurrentSelectedWeapon.Capsule, CurrentSelectedWeapon.Weapon.position + new Vector3(0f, 0.2f, 0f), UnityEngine.Random.rotation) as GameObject;

        // add force to the capsule
        if (CurrentSelectedWeapon.CapsulePosition == null)
        {
            // Ejects along the weapon's right axis, or CapsulePosition's when set, with
            // CapsuleForce plus 1..49.
            capsule.rigidbody.AddForce(CurrentSelectedWeapon.Weapon.right * (CurrentSelectedWeapon.CapsuleForce + UnityEngine.Random.Range(1, 50)));
        }
        else
        {
            capsule.rigidbody.AddForce(CurrentSelectedWeapon.CapsulePosition.right * (CurrentSelectedWeapon.CapsuleForce + UnityEngine.Random.Range(1, 50)));
        }
    }
	
	private void createBulletMark(UnityEngine.RaycastHit hit)
	{
    }
	#endregion
	
	/// <summary>
	/// Activates the while shooting.
	/// </summary>
	public void WhileShooting()
    {
        // Each call spends exactly one round, even when BulletPerShot casts several rays.
        if (CurrentSelectedWeapon.BulletsLeft > 0)
        {
			// changes crosshair
			crosshairCurretSize = Mathf.SmoothDamp(crosshairCurretSize, crosshairMaxSize, ref crosshairAnimSpeed, CrosshairSmoothTime);
			
			if(CurrentSelectedWeapon.ShootSound != null)
			{
                // MuzzleFlashPosition must be set on any weapon that has a shoot sound.
                TPSA_Utils.PlaySoundAtPosition(CurrentSelectedWeapon.ShootSound, CurrentSelectedWeapon.MuzzleFlashPosition.transform.position, 0.5f, CurrentSelectedWeapon.MuzzleFlashPosition, 1f);
			}

            CurrentSelectedWeapon.BulletsLeft			-= 1;
            
			// place the capsule effect on the FX position with force
			createCapsule();
			
			// place the muzzle FX on the FX position based on the muzzle FX gameObject
			createMuzzleFlash();
			
			// what fire type is the weapon? the fire type handles which method is going to be used
			if(CurrentSelectedWeapon.FireType == TPSA_FireType.Type.Raycast)
			{
				RaycastFire();
			}
			else if(CurrentSelectedWeapon.FireType == TPSA_FireType.Type.Physics)
			{
				PhysicsFire();
			}
			else if(CurrentSelectedWeapon.FireType == TPSA_FireType.Type.Trajectory)
			{
				TrajectoryFire();
			}
        }
        else
        {
            // The empty-magazine sound plays at most once per second. The timer is shared with the
            // random hit FX sound, so a recent FX sound can hold it back.
            if (lastTimePlayedFX < Time.time)
            {
                lastTimePlayedFX = Time.time + 1f;

                if (CurrentSelectedWeapon.NoBulletsSound != null)
                {
                    TPSA_Utils.PlaySoundAtPosition(CurrentSelectedWeapon.NoBulletsSound, CurrentSelectedWeapon.MuzzleFlashPosition.transform.position, 0.5f, CurrentSelectedWeapon.MuzzleFlashPosition, 1f);
                }
            }
        }
    }
	
	/// <summary>
    /// Activates the while reloading.
	/// </summary>
    public void WhileReloading()
    {        
        if (CurrentSelectedWeapon.BulletBoxCount > 0)
        {
            UseBulletBox();
        }
    }
	
	/// <summary>
	/// Uses the bullet box.
	/// </summary>
    public void UseBulletBox()
    {
        // if are no more boxes, then
        if (CurrentSelectedWeapon.BulletBoxCount <= 0)
        {
            CurrentSelectedWeapon.BulletBoxCount    = 0;
            // A negative box count is clamped back to 0.
            return;
        }

        // box was used, reduce 1 from count
        CurrentSelectedWeapon.BulletBoxCount     -= 1;
        
		// but first recover the amount of ammo
        CurrentSelectedWeapon.BulletsLeft         = CurrentSelectedWeapon.MaxBullets;
    }
	
	/// <summary>
	/// Picks up a weapon.
	/// </summary>
	/// <param name='weaponId'>
	/// Weapon identifier.
	/// </param>
    public void PickUpWeapon(int weaponId)
    {
        foreach (TPSA_WeaponConfig item in Weapons)
        {
            // Every slot with this id becomes owned and is selected. An unknown id changes
            // nothing.
            if (item.WeaponId == weaponId) 
			{
				item.HasWeapon = true;
                SelectWeapon(weaponId);
            }
        }
    }
	
	/// <summary>
	/// Picks up a bullet box. By the bullet type.
	/// </summary>
	/// <param name='qtd'>
	/// Amount of bullet boxes.
	/// </param>
	/// <param name='tp'>
	/// Bullet type.
	/// </param>
    public void PickBulletBox(int qtd, TPSA_BulletType.Type tp)
    {
        foreach (TPSA_WeaponConfig item in Weapons)
        {
            if (item.BulletType == tp)
            {
                // Every weapon with this bullet type gets the full qtd, clamped to its own
                // maximum, e.g. max 5, count 4, qtd 3 gives 5.
                item.BulletBoxCount += qtd;

                // maximum amount check
                if (item.BulletBoxCount > item.BulletBoxMax)
                {
                    item.BulletBoxCount = item.BulletBoxMax;
                }
            }
        }
    }
	
	#region Hit Control
	
	/// <summary>
	/// Calculates the distance to shot, used on toFollow position to aim.
	/// </summary>
	/// <param name='_range'>
	/// Fire max. range.
	/// </param>
	private void CalculateDistance(float _range)
    {
        // only if are aimed
        if (PController.IsAimed == false || CurrentSelectedWeapon == null || CurrentSelectedWeapon.MuzzleFlashPosition == null) return;

		RaycastHit	myRayCast;
		// Uses Camera.main and the exact screen centre, unlike firing, which uses PCamera with
		// spread.
		Ray 		shootRay 	= Camera.main.ViewportPointToRay(new Vector3(0.5f, 0.5f, 0));
			
		bool result = false;
		
		if (Physics.Raycast(shootRay, out myRayCast, _range))
		{
			// An untagged or "Untagged" hit leaves DistanceToTarget at its previous value and
			// keeps result false.
			if(myRayCast.collider != null && myRayCast.collider.tag != null && myRayCast.collider.tag != string.Empty && myRayCast.collider.tag != "Untagged")
			{
	            result                  = true;
	            // Measured from the character, not from the muzzle.
	            DistanceToTarget        = Vector3.Distance(myRayCast.point, PController.AimController.Character.position);
			}
		}
		else
		{
            result                  = false;
            DistanceToTarget        = _range;
		}
        
        // Example: with MinimumDistanceToAim 4, a tagged hit 2.5 m from the character sets this
        // true. A miss always sets it false.
        if (DistanceToTarget > 0 && DistanceToTarget < MinimumDistanceToAim && result)
        {
            ReachMinimumDistance    = true;
        }
        else
        {
            ReachMinimumDistance    = false;
        }       
    }

	/// <summary>
	/// Instantiates the used particle.
	/// </summary>
	/// <returns>
	/// The particle.
	/// </returns>
	/// <param name='hit'>
	/// Raycast hit.
	/// </param>
	/// <param name='particle'>
	/// Particle to instantiate.
	/// </param>
	private GameObject InstantiateParticle(RaycastHit hit, GameObject particle)
    {		
		// The particle's up axis is aligned with the surface normal. Parenting to the hit
		// transform makes it move with that object.
		Quaternion particleRotation = Quaternion.FromToRotation(Vector3.up, hit.normal);
		Vector3 particlePosition 	= hit.point;
		
        GameObject particleInstance = (GameObject)Instantiate(particle, particlePosition, particleRotation);
		
        particleInstance.transform.parent = hit.transform;

        return particleInstance;
    }
	
	/// <summary>
	/// Melees the attack.
	/// </summary>
	/// <param name='gm'>
	/// The GameObject.
	/// </param>
	/// <param name='hit'>
	/// Raycast hit.
	/// </param>
	public void MeleeAttack(GameObject gm, UnityEngine.RaycastHit hit)
    {
        TPSA_Damage damageInformation = new TPSA_Damage();

        damageInformation.hit 		= hit;
        // gm must have a collider. The ray is left at its default.
        damageInformation.collider 	= gm.collider;
        damageInformation.ray       = new Ray();
        damageInformation.Damage 	= CurrentSelectedWeapon.Damage;
        damageInformation.Power 	= CurrentSelectedWeapon.Power;

        gm.collider.SendMessageUpwards("ReceiveDamage", damageInformation, SendMessageOptions.DontRequireReceiver);

        // select particle
        GameObject hitParticle		= TPSA_HitParticle.Instance.SelectHitParticle(gm.collider.tag);

        if (hitParticle != null)
        {
            InstantiateParticle(hit, hitParticle);
        }
    }
	
	/// <summary>
	/// Raycast Fire Type. Must be in order to use some.
	/// </summary>
    private void RaycastFire()
    {
        if (!HasWeaponSelected()) return;

        for (int i = 0; i < CurrentSelectedWeapon.BulletPerShot; i++)
        {
            Vector3         direction;
            RaycastHit      hit;
            // Accuracy is a viewport offset added on each axis per ray, e.g. 0.02 moves each
            // pellet by up to 2% of the screen width and height from the centre.
            Ray             shootRay 	= PController.PCamera.CameraObject.ViewportPointToRay(new Vector3(0.5f + UnityEngine.Random.Range(-CurrentSelectedWeapon.Accuracy, CurrentSelectedWeapon.Accuracy), 0.5f + UnityEngine.Random.Range(-CurrentSelectedWeapon.Accuracy, CurrentSelectedWeapon.Accuracy), 0));

            if (Physics.Raycast(shootRay, out hit, CurrentSelectedWeapon.ShootRange))
            {
                // Points from the hit back toward the muzzle, so the force below negates it to
                // push the hit body away from the shooter. Any rigidbody is pushed, even one the
                // tag filter below then skips.
                direction = ((hit.point - CurrentSelectedWeapon.MuzzleFlashPosition.position) * -1).normalized;

                if (hit.rigidbody)
                {
                    hit.rigidbody.AddForceAtPosition((direction * -1) * CurrentSelectedWeapon.Power, hit.point);
                }

                // Untagged colliders and colliders tagged "sp" may still be pushed, but they get
                // no FX, sound or damage.
                if (hit.collider != null && hit.collider.tag != null && hit.collider.tag != string.Empty && hit.collider.tag != "Untagged" && hit.collider.tag != "sp")
                {
                    Debug.Log(hit.collider.tag);
                    Debug.Log(hit.collider.name);
                    // Only 0 or 3 out of 0..5 passes the check below, so about one hit in three
                    // tries a random FX sound.
                    int randomFx = UnityEngine.Random.Range(0, 6);

                    if (randomFx == 0 || randomFx == 3 || randomFx == 6)
                    {
                        if (lastTimePlayedFX < Time.time)
                        {
                            lastTimePlayedFX = Time.time + 1f;
                            TPSA_Utils.PlaySoundAtPosition(TPSA_AI_Sounds.Instance.SelectRandomFxAudio(), hit.point, 1f, hit.transform, 1f);
                        }
                    }

                    // select particle
                    GameObject hitParticle = TPSA_HitParticle.Instance.SelectHitParticle(hit.collider.tag);

                    if (hitParticle != null)
                    {
                        InstantiateParticle(hit, hitParticle);
                    }


                    // hit sound and position
                    if (lastTimePlayedHit < Time.time)
                    {
                        // A hit sound plays at most once every 0.3 s, so pellets from one
                        // multi-ray shot play a single sound.
                        lastTimePlayedHit = Time.time + 0.3f;
                        TPSA_Utils.PlaySoundAtPosition(TPSA_AI_Sounds.Instance.SelectHitAudio(hit.collider.tag), hit.point, 1f, hit.transform, 1.6f);
                    }

                    TPSA_Damage damageInformation = new TPSA_Damage();

                    // hit information
                    damageInformation.hit 		= hit;
                    damageInformation.collider 	= hit.collider;
                    damageInformation.ray       = shootRay;
                    damageInformation.Damage 	= CurrentSelectedWeapon.Damage;
                    damageInformation.Power 	= CurrentSelectedWeapon.Power;

                    // Reaches every component on the hit object and its parents. Having no
                    // receiver is allowed.
                    hit.collider.SendMessageUpwards("ReceiveDamage", damageInformation, SendMessageOptions.DontRequireReceiver);
					
                    // check robot enemy
                    if (hit.collider.name == "Shooter")
                    {
                        // A collider named "Shooter" gets a second message, AAReceiveDamage, with
                        // the same data.
                        hit.collider.SendMessageUpwards("AAReceiveDamage", damageInformation, SendMessageOptions.DontRequireReceiver);
                    }
                }
            }
        }
    }
	
	/// <summary>
	/// Physics fire type. Must follow this rules to use some.
	/// </summary>
    private void PhysicsFire()
    {
        if (CurrentSelectedWeapon.PhysicsFireObject != null && CurrentSelectedWeapon.PhysicsFireObjectPosition != null)
        {
            // setup object
            TPSA_Damage damageInformation       = new TPSA_Damage();

            // hit information
            damageInformation.hit 				= new RaycastHit();
            damageInformation.collider 			= null;
            damageInformation.ray               = new Ray();
            damageInformation.Damage 			= CurrentSelectedWeapon.Damage;
            damageInformation.Power 			= CurrentSelectedWeapon.Power;

            RaycastHit      hit;
            Ray             shootRay 			= PController.PCamera.CameraObject.ViewportPointToRay(new Vector3(0.5f + UnityEngine.Random.Range(-CurrentSelectedWeapon.Accuracy, CurrentSelectedWeapon.Accuracy), 0.5f + UnityEngine.Random.Range(-CurrentSelectedWeapon.Accuracy, CurrentSelectedWeapon.Accuracy), 0));
            Physics.Raycast(shootRay, out hit, CurrentSelectedWeapon.ShootRange);
			
            // instantiate object
            GameObject bomb = (GameObject)Instantiate(CurrentSelectedWeapon.PhysicsFireObject, CurrentSelectedWeapon.PhysicsFireObjectPosition.position, CurrentSelectedWeapon.PhysicsFireObjectPosition.rotation);
            TPSA_PhysicsFireObject pfo = bomb.GetComponent<TPSA_PhysicsFireObject>();
            // Only Damage and Power carry data; hit, collider and ray are defaults.
            pfo.DamageInformation = damageInformation;

            // add rigid body                
            Rigidbody rt = bomb.rigidbody;
            rt.isKinematic = false;
            rt.collider.isTrigger = false;

            // Only the most recent physics object is tracked, so a new shot stops FixedUpdate from
            // pushing the previous one.
            physicsObject = bomb;
        }
    }

	/// <summary>
	/// Trajectory fire type. Must follow this rules to use some.
	/// </summary>
    private void TrajectoryFire()
    {
        // setup object
        TPSA_Damage damageInformation = new TPSA_Damage();

        // hit information
        damageInformation.hit 				= new RaycastHit();
        damageInformation.collider 			= null;
        damageInformation.ray 				= new Ray();
        damageInformation.Damage 			= CurrentSelectedWeapon.Damage;
        damageInformation.Power 			= CurrentSelectedWeapon.Power;
		
        // instantiate object
        GameObject bomb						= (GameObject)Instantiate(CurrentSelectedWeapon.PhysicsFireObject, CurrentSelectedWeapon.PhysicsFireObjectPosition.position, CurrentSelectedWeapon.PhysicsFireObjectPosition.rotation);
        TPSA_PhysicsFireObject pfo 			= bomb.GetComponent<TPSA_PhysicsFireObject>();
        pfo.DamageInformation 				= damageInformation;

        // add rigid body                
        Rigidbody rt 						= bomb.rigidbody;
        rt.isKinematic 						= false;
        rt.collider.isTrigger 				= false;

        // Velocity is zeroed first so the launch comes only from the impulse. With
        // ForceMode.Impulse the velocity change is the vector divided by the body's mass.
        rt.velocity = Vector3.zero;
        rt.AddForce(PController.GetStartingVelocity(), ForceMode.Impulse);
    }

	#endregion
	
	/// <summary>
	/// Changes the current weapon.
	/// </summary>
    public void ChangeWeapon()
    {
        int cIndex = GetCurrentWeaponIndex();

        if (cIndex < Weapons.Length)
        {
            SelectNextWeapon();
        }
        else if (cIndex >= Weapons.Length)
        {
            SelectPrevWeapon();
        }
    }
}
