// The host's part: builds scene 0 (menu), 1 (level select) and 2 (gameplay) as the engine's scene
// files would hold them. Every object a script wires is named after the field that holds it; art
// and sounds are blank placeholders (clips with a length).
using System;
using UnityEngine;

/// <summary>
/// Builds each scene by creating objects and assigning them to the public fields of the scripts
/// that use them.
/// </summary>
public static class Scenes
{
	/// <summary>Set when a scene has been built and not yet shown a frame.</summary>
	public static bool fresh;

	/// <summary>
	/// Level 0 builds the menu and 1 the level select; any other number, such as 2, builds
	/// gameplay.
	/// </summary>
	public static void Build(int level)
	{
		Console.WriteLine("[scene] " + level + " loaded");
		// Tells Host.Shown to give this scene a frame before the next command.
		fresh = true;
		if (level == 0) Menu();
		else if (level == 1) LevelSelect();
		else Gameplay();
	}

	/// <summary>
	/// An inactive object also leaves all its children inactive in the hierarchy, so Host's click
	/// cannot find them.
	/// </summary>
	static GameObject Make(string name, GameObject parent = null, bool active = true)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		// The position is set after parenting, so it is relative to the parent; with no parent,
		// the object sits at the world origin.
		go.transform.localPosition = Vector3.zero;
		go.SetActive(active);
		return go;
	}

	/// <summary>
	/// Always makes an active object, placed at localPosition under parent.
	/// </summary>
	static GameObject Make(string name, GameObject parent, Vector3 localPosition)
	{
		GameObject go = Make(name, parent);
		go.transform.localPosition = localPosition;
		return go;
	}

	static GameObject Prefab(string name) { return Engine.Prefab(new GameObject(name)); }
	/// <summary>
	/// The length matters to scripts that time on it. For example, TPSA_Utils destroys a 0.3 s shot
	/// at pitch 1 after 0.3 s.
	/// </summary>
	static AudioClip Clip(string name, float length) { return new AudioClip { name = name, length = length }; }
	static Texture Art(string name) { return new Texture { name = name }; }

	static AudioSource Audio(GameObject go, string clip, float length, bool loop = false)
	{
		AudioSource source = go.AddComponent<AudioSource>();
		source.clip = Clip(clip, length);
		source.loop = loop;
		return source;
	}

	/// <summary>Sets the field of that name, as the inspector does.</summary>
	static void Set(object target, string field, object value) { target.GetType().GetField(field).SetValue(target, value); }

	/// <summary>
	/// center is the box's middle. The player's center (0,1,0) with height 2 spans from its feet at
	/// 0 up to 2.
	/// </summary>
	static BoxCollider Box(GameObject go, Vector3 center, Vector3 size)
	{
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.center = center;
		box.size = size;
		return box;
	}

	/// <summary>
	/// Every scene gets its own three ad objects, and only the OurAdController object is returned
	/// for the UI's AdsManger field.
	/// </summary>
	static GameObject AdsManager()
	{
		GameObject ads = Make("AdsManger");
		ads.AddComponent<OurAdController>().UnityGameID = "ExampleGameID";
		Make("AdmobMIRETRAObject").AddComponent<AdmobMIRETRA>();
		Make("AdmobMIRETRAInterstitialObject").AddComponent<AdmobMIRETRA_Interstitial>();
		return ads;
	}

	static void Menu()
	{
		GameObject ads = AdsManager();
		GameObject menu = Make("MainMenu");
		Audio(menu, "MenuMusic", 30f, true);
		MainManueController ui = menu.AddComponent<MainManueController>();
		ui.AdsManger = ads;
		// Each button is named after the field it fills. Set uses GetField, so a name with no
		// public field of that name gives null there and Set throws.
		foreach (string button in new[] { "PlayButton", "MoreGamesButton", "SoundOnButton", "SoundOffButton", "MusicOnButton", "MusicOffButton" })
			Set(ui, button, Make(button, menu));
	}

	static void LevelSelect()
	{
		GameObject ads = AdsManager();
		GameObject select = Make("LevelSelect");
		levelSlectUI ui = select.AddComponent<levelSlectUI>();
		ui.AdsManger = ads;
		ui.LevelSelecPanel = Make("LevelSelecPanel", select);
		// Only L1Button starts active, so only level 1 can be clicked at first; L2Button to
		// L10Button start inactive.
		for (int n = 1; n <= 10; n++) Set(ui, "L" + n + "Button", Make("L" + n + "Button", ui.LevelSelecPanel, n == 1));
		// Locks start at 2 because level 1 has none.
		for (int n = 2; n <= 10; n++) Set(ui, "Lock" + n, Make("Lock" + n, ui.LevelSelecPanel));
		ui.BackHomeButton = Make("BackHomeButton", ui.LevelSelecPanel);
		// The panel starts hidden, and its loading bar with it.
		ui.LoadingPanel = Make("LoadingPanel", select, false);
		ui._LoadingBar = Make("LoadingBar", ui.LoadingPanel).AddComponent<UIProgressBar>();
	}

	static void Gameplay()
	{
		// GameplayUI runs first because it returns the scope object that Player gives to the
		// weapon controller.
		GameObject player = Player(GameplayUI());

		// A box centred at -0.5 and 1 tall puts the top face at y 0, where everyone stands. Its
		// 3000 width covers the level spawns from x 0 to 800.
		Box(Make("Ground"), new Vector3(0, -0.5f, 0), new Vector3(3000, 1, 3000)).tag = "Concrete";
		Audio(Make("DeathSound"), "Death", 1.5f).tag = "Audios";
		Audio(Make("GameplayMusic"), "GameplayMusic", 30f, true).gameObject.AddComponent<gameplayMusic>();
		attackeffects attack = Make("AttackEffects").AddComponent<attackeffects>();
		// The flock starts inactive, under AttackEffects.
		attack.BirdFlok = Make("BirdFlok", attack.gameObject, false);
		attack.CrowSound = Clip("Crows", 2f);
		attack.FastMusic = Clip("FastMusic", 30f);

		TPSA_HitParticle particles = Make("HitParticles").AddComponent<TPSA_HitParticle>();
		foreach (string particle in new[] { "MetalParticle", "BodyParticle", "WaterParticle", "ConcreteParticle", "BoxParticle", "WoodParticle" })
			Set(particles, particle, Prefab(particle));
		TPSA_AI_Sounds sounds = Make("HitSounds").AddComponent<TPSA_AI_Sounds>();
		foreach (string surface in new[] { "Concrete", "Dirty", "Forest", "Gravel", "Metal", "Wood" })
			Set(sounds, "Footsteps" + surface, new[] { Clip(surface + "Hit", 0.4f) });
		sounds.RandomFx = new[] { Clip("Ricochet", 0.5f) };

		Levels(player);
		Make("PlayerPositionHolder").AddComponent<playerpositionholder>();
		Make("EnemyTargetpostion").AddComponent<EnemyTargetpostion>()._EnemyPosition = new[] { Make("EnemyTarget1").transform };

		// The crowd, wheel, walker and helicopter sit at negative x, away from the level spawns.
		Animation crowd = Make("Crowd", null, new Vector3(-20, 0, 0)).AddComponent<Animation>();
		crowd.gameObject.AddComponent<CrowedAnimation>();
		Make("Wheel", null, new Vector3(-20, 0, 5)).AddComponent<wheleRotaion>();
		GameObject walker = Make("Walker", null, new Vector3(-30, 0, 0));
		walker.AddComponent<NavMeshAgent>().stoppingDistance = 1f;
		// The walker's agent heads for WalkerTarget, 20 units ahead, and stops within 1.
		walker.AddComponent<navigationScript>().target = Make("WalkerTarget", null, new Vector3(-30, 0, 20));
		Make("FlyingHelicopter", null, new Vector3(-50, 67, 0)).AddComponent<heliflyscript>();
	}

	static GameObject GameplayUI()
	{
		GameObject ads = AdsManager();
		GameObject root = Make("GamePlayUI");
		root.tag = "GamePlayUI";
		gamePlayUIController ui = root.AddComponent<gamePlayUIController>();
		ui.AdsManger = ads;
		ui.PlayerJoyStick = Make("PlayerJoyStick", root);
		// The two sticks are told apart by their object names, which MovingJoystick carries as
		// joystickName and Host's stick command looks up.
		Make("Move_Move_Joystick", ui.PlayerJoyStick).AddComponent<EasyJoystick>();
		Make("TurnJoyStick", ui.PlayerJoyStick).AddComponent<EasyJoystick>();
		foreach (string button in new[] { "ShootButton", "ZoomButton", "ChangeWeaponbtn", "PauseButton" })
			Set(ui, button, Make(button, ui.PlayerJoyStick));
		ui.healthwindow = Make("healthwindow", root);
		// These panels start inactive, so the buttons made under them cannot be clicked until a
		// panel is shown.
		ui.Pausepanel = Make("Pausepanel", root, false);
		ui.LevelUpPanel = Make("LevelUpPanel", root, false);
		ui.LeveFailPanel = Make("LeveFailPanel", root, false);
		foreach (string button in new[] { "Homebt_pause", "Resumebt_pause", "Retrybt_pause" }) Set(ui, button, Make(button, ui.Pausepanel));
		foreach (string button in new[] { "Homebt_levelUP", "Nextbt_Levelup", "Replaybt_LevelUP" }) Set(ui, button, Make(button, ui.LevelUpPanel));
		foreach (string button in new[] { "Homebt_LevelFail", "Replaybt_LevelFail" }) Set(ui, button, Make(button, ui.LeveFailPanel));
		ui.LoadingPanel = Make("LoadingPanel", root, false);
		ui._LoadingBar = Make("LoadingBar", ui.LoadingPanel).AddComponent<UIProgressBar>();
		// The scope object starts inactive and is returned for the weapon controller.
		return Make("SniperScopeTexture", root, false);
	}

	static GameObject Player(GameObject sniperScope)
	{
		GameObject player = Make("Player");
		player.tag = "Player";
		Box(player, new Vector3(0, 1, 0), new Vector3(0.8f, 2, 0.8f));
		// The body is kinematic, so physics does not push the player; TPSA_PlayerController moves
		// it with Translate.
		player.AddComponent<Rigidbody>().isKinematic = true;
		TPSA_PlayerController pc = player.AddComponent<TPSA_PlayerController>();
		TPSA_WeaponController wc = player.AddComponent<TPSA_WeaponController>();
		// The two controllers hold each other, because shooting runs through both.
		pc.WeaponController = wc;
		wc.PController = pc;
		pc.MoveJoystick = player.AddComponent<JoystickEvent>();
		pc.CameraJoystick = player.AddComponent<JoystickEventCamera>();

		// Placed 3 behind, 0.7 right and 2.2 up for an over-the-shoulder view. As a child it turns
		// with the player, and the turn stick tilts it about its own x axis.
		GameObject camera = Make("PlayerCamera", player, new Vector3(0.7f, 2.2f, -3));
		camera.tag = "MainCamera";
		camera.transform.localRotation = Quaternion.Euler(3, -2, 0);
		// TPSA_PlayerCamera sits on the player, and its MCamera points at the camera object.
		pc.PCamera = player.AddComponent<TPSA_PlayerCamera>();
		pc.PCamera.MCamera = camera;
		pc.PCamera.CameraObject = camera.AddComponent<Camera>();
		pc.IKArmSolver = player.AddComponent<TPSA_IKArmSolver>();
		pc.AimController = player.AddComponent<TPSA_AimController>();
		pc.AimController.Character = player.transform;

		GameObject root = Make("WeaponRoot", player, new Vector3(0.3f, 1.4f, 0.5f));
		wc.WeaponRoot = root.transform;
		wc.Crosshair = Art("Crosshair");
		wc.ScopeTexture = Art("Scope");
		wc.SniperScopeTexture = sniperScope;
		GameObject flash = Prefab("MuzzleFlash");
		GameObject shell = Prefab("Shell");
		shell.AddComponent<Rigidbody>();
		// The rocket ignores gravity, while the grenade falls. GetStartingVelocity assumes gravity
		// when it computes the Trajectory weapon's arc.
		GameObject rocket = Launched("Rocket", false), grenade = Launched("Grenade", true);
		wc.Weapons = new[]
		{
			Weapon(root, 1, "Pistol", TPSA_FireType.Type.Raycast, TPSA_BulletType.Type.Pistol, flash, shell, null),
			Weapon(root, 2, "Rifle", TPSA_FireType.Type.Raycast, TPSA_BulletType.Type.Rifle, flash, shell, null),
			Weapon(root, 3, "Sniper", TPSA_FireType.Type.Raycast, TPSA_BulletType.Type.Sniper, flash, shell, null),
			Weapon(root, 4, "RocketLauncher", TPSA_FireType.Type.Physics, TPSA_BulletType.Type.Rocket, flash, shell, rocket),
			Weapon(root, 5, "GrenadeLauncher", TPSA_FireType.Type.Trajectory, TPSA_BulletType.Type.Grenade, flash, shell, grenade),
		};
		// Weapons[1], the Rifle, starts unowned.
		wc.Weapons[1].HasWeapon = false;
		// Only the Sniper uses a scope, so Zoom turns ActivateScope on only while it is held.
		wc.Weapons[2].UseScope = true;
		wc.Weapons[2].Scope = Art("SniperScope");
		return player;
	}

	static GameObject Launched(string name, bool gravity)
	{
		GameObject launched = Prefab(name);
		Rigidbody body = launched.AddComponent<Rigidbody>();
		body.useGravity = gravity;
		body.isKinematic = true;
		Box(launched, Vector3.zero, new Vector3(0.3f, 0.3f, 0.3f)).isTrigger = true;
		// Added after the Rigidbody, which its Awake reads into SelfRigidBody.
		launched.AddComponent<TPSA_PhysicsFireObject>();
		return launched;
	}

	static TPSA_WeaponConfig Weapon(GameObject root, int id, string name, TPSA_FireType.Type fire, TPSA_BulletType.Type bullet, GameObject flash, GameObject shell, GameObject launched)
	{
		// The gun starts hidden; WeaponGM is what shows while it is selected.
		GameObject gun = Make(name, root, false);
		TPSA_WeaponConfig weapon = new TPSA_WeaponConfig();
		weapon.WeaponId = id;
		weapon.HasWeapon = true;
		weapon.WeaponGM = gun;
		weapon.Weapon = gun.transform;
		weapon.LeftHandIK = Make(name + "LeftHand", gun, new Vector3(0, 0, 0.3f)).transform;
		// The left hand grips 0.3 ahead along the gun's z axis, and the muzzle is 0.6 ahead.
		weapon.MuzzleFlashPosition = Make(name + "Muzzle", gun, new Vector3(0, 0, 0.6f)).transform;
		weapon.FireType = fire;
		weapon.BulletType = bullet;
		weapon.Damage = 100f;
		weapon.Power = 100f;
		weapon.ShootRange = 200f;
		// Each weapon starts with a full magazine of 5 and 1 spare box out of 3.
		weapon.BulletsLeft = weapon.MaxBullets = 5;
		weapon.BulletBoxCount = 1;
		weapon.BulletBoxMax = 3;
		weapon.ShootSound = Clip(name + "Shot", 0.3f);
		weapon.NoBulletsSound = Clip(name + "Empty", 0.2f);
		weapon.MuzzleFlash = flash;
		weapon.Capsule = shell;
		weapon.CapsuleForce = 50f;
		weapon.PhysicsFireObject = launched;
		// Unity's object-to-bool test is false for null, so raycast weapons get no launch point
		// and the others launch from their muzzle.
		weapon.PhysicsFireObjectPosition = launched ? weapon.MuzzleFlashPosition : null;
		return weapon;
	}

	/// <summary>The spawner with L1Enemies..L10Enemies, each a few enemies in front of its Playerpos.</summary>
	static void Levels(GameObject player)
	{
		GameObject bullet = Prefab("EnemyBullet");
		Box(bullet, Vector3.zero, new Vector3(0.2f, 0.2f, 0.2f));
		BulletEffectRay effect = bullet.AddComponent<BulletEffectRay>();
		effect.BloodPrefabe = Prefab("Blood");
		effect.MetalParticles = Prefab("MetalParticles");
		effect.CancreetParticles = Prefab("CancreetParticles");
		GameObject explosion = Prefab("Explosion");

		GameObject spawnerObject = Make("EnemySpwaner");
		spawnerObject.tag = "enemySpwaner";
		enemySpwaner spawner = spawnerObject.AddComponent<enemySpwaner>();
		spawner.Player = player;
		spawner.TargetPos = new Vector3(0, 0, -30);
		// There are nine entries for levels 1 to 9; level 10 gets no Playerpos.
		spawner.Playerpos = new Transform[9];
		spawner.L1Door = Make("L1Door", null, false);
		spawner.L2Door = Make("L2Door");
		spawner.L2Door.AddComponent<MeshRenderer>();
		for (int n = 1; n <= 10; n++)
		{
			// Groups start inactive, so every enemy starts hidden.
			GameObject group = Make("L" + n + "Enemies", null, false);
			Set(spawner, "L" + n + "Enemies", group);
			// x equals 100 times (min(n,9) - 1). Level 1 is at 0, level 5 at 400, and levels 9 and
			// 10 both at 800.
			Vector3 spawn = new Vector3(100 * (Math.Min(n, 9) - 1), 0, 0);
			if (n <= 9) spawner.Playerpos[n - 1] = Make("L" + n + "Playerpos", null, spawn).transform;
			Enemy(group, "L" + n + "Shotgun", spawn + new Vector3(0, 0, 14), player, bullet);
			Enemy(group, "L" + n + "Pistol", spawn + new Vector3(0, 0, 18), player, bullet);
			// Bosses appear on even levels and helicopters on levels 3, 6 and 9, so level 6 has
			// all four enemy kinds.
			if (n % 2 == 0) Enemy(group, "L" + n + "Boss", spawn + new Vector3(0, 0, 22), player, bullet);
			if (n % 3 == 0) Helicopter(group, "L" + n + "Helicopter", spawn + new Vector3(0, 70, 40), player, bullet, explosion);
		}
		GameObject trigger = Make("L1EnemyTrigger", spawner.L1Enemies, new Vector3(0, 0, 4));
		// A thin trigger 4 wide, lying 4 ahead of the level 1 start.
		Box(trigger, new Vector3(0, 0.1f, 0), new Vector3(4, 0.2f, 1)).isTrigger = true;
		trigger.AddComponent<ActiveEnemy>().EnemyToActive = Enemy(spawner.L1Enemies, "L1AmbushPistol", new Vector3(6, 0, 20), player, bullet);
		// The ambush pistol is inactive itself, so it stays hidden even after L1Enemies is
		// activated.
		trigger.GetComponent<ActiveEnemy>().EnemyToActive.SetActive(false);
	}

	/// <summary>An enemy (tag Enemy): shotgun, pistol or boss by its name, with its collider, kinematic body, agent, gun and health.</summary>
	static GameObject Enemy(GameObject group, string name, Vector3 at, GameObject player, GameObject bullet)
	{
		GameObject enemy = Make(name, group);
		// A world position is set after parenting, so the enemy's place does not depend on where
		// its group is.
		enemy.transform.position = at;
		enemy.tag = "Enemy";
		Box(enemy, new Vector3(0, 1, 0), new Vector3(1, 2, 1));
		enemy.AddComponent<Rigidbody>().isKinematic = true;
		enemy.AddComponent<NavMeshAgent>().stoppingDistance = 8f;
		enemy.AddComponent<Animator>();
		Audio(enemy, name + "Gun", 0.5f);
		enemy.AddComponent<EnemyHealth>();
		Transform outlet = Make(name + "Outlet", enemy, new Vector3(0, 1.5f, 0.7f)).transform;
		EnemyAnimation animation = enemy.AddComponent<EnemyAnimation>();
		// Shotgun states are the default, and the pistol branch replaces them.
		animation.FireState = "ShotgunFire";
		animation.ReadyState = "ShotgunReadyFire";
		// The kind is chosen by the name's ending. "L1AmbushPistol" becomes a pistol enemy, and
		// any name ending in neither word, such as the Boss, becomes a boss.
		if (name.EndsWith("Shotgun"))
		{
			Vincent_Controller shotgun = enemy.AddComponent<Vincent_Controller>();
			shotgun.Player = player;
			shotgun.MuzzleFlash = bullet;
			shotgun.MuzzleFlashPosition = outlet;
		}
		else if (name.EndsWith("Pistol"))
		{
			adamAI_Controller pistol = enemy.AddComponent<adamAI_Controller>();
			pistol.Player = player;
			pistol.BulletPrefabe = bullet;
			pistol.PistolOutlet = outlet;
			animation.FireState = "PistolFire";
			animation.ReadyState = "PistolInstant";
		}
		else
		{
			Civilian_controller boss = enemy.AddComponent<Civilian_controller>();
			boss.Player = player;
			boss.BulletPrefabe = bullet;
			boss.BulletOutlet = outlet;
			// The boss stops at 6 instead of 8 and walks toward the player. With ByDistance it
			// fires while its Distance is under 10.
			enemy.GetComponent<NavMeshAgent>().stoppingDistance = 6f;
			enemy.AddComponent<navigationScript>().target = player;
			animation.ByDistance = true;
		}
		return enemy;
	}

	/// <summary>The helicopter above height 68, with its child "Shooter" that fires at the player.</summary>
	static void Helicopter(GameObject group, string name, Vector3 at, GameObject player, GameObject bullet, GameObject explosion)
	{
		GameObject heli = Make(name, group);
		heli.transform.position = at;
		heli.AddComponent<Animator>();
		heliecapFly fly = heli.AddComponent<heliecapFly>();
		fly._Explosionsound = Audio(heli, "Explosion", 2f);
		fly.explosion = explosion;
		fly.explodePos = Make(name + "ExplodePos", heli).transform;
		// The shooter hangs 2 below the helicopter and is the tagged target, with a 6 by 4 by 6
		// box.
		fly.shooter = Make("Shooter", heli, new Vector3(0, -2, 0));
		fly.shooter.tag = "Enemy";
		Box(fly.shooter, Vector3.zero, new Vector3(6, 4, 6));
		fly.shooter.AddComponent<Animator>();
		Audio(fly.shooter, name + "Gun", 0.5f);
		helipadAnimControllert gun = fly.shooter.AddComponent<helipadAnimControllert>();
		gun.Player = player;
		gun.MuzzleFlash = bullet;
		gun.MuzzleFlashPosition = Make(name + "Muzzle", fly.shooter, new Vector3(0, 0, 3.5f)).transform;
		// shooterHealth gets the helicopter itself as helipad.
		fly.shooter.AddComponent<shooterHealth>().helipad = heli;
		EnemyAnimation animation = fly.shooter.AddComponent<EnemyAnimation>();
		animation.FireState = "ShotgunFire";
		animation.ReadyState = "ShotgunReadyFire";
	}
}
