/*
 * Plays the game's scenes end to end. Each test opens a Session with named integer values such as
 * LeveltoUnlock, loads a level with Level, and then drives it with Play commands: clicking buttons
 * by name, waiting a number of frames, holding a stick at an x and y value, or pressing a key.
 * Level and Play return text, which is searched for bracketed engine log lines such as audio,
 * scene and ads messages. The scene itself is checked through Session.Find and Session.Get by
 * object name. Each session is disposed at the end of its test's block.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Scene 2, played from the menu as a player plays it.</summary>
public class GameplayTests
{
	/// <summary>
	/// Both the player and the weapon controllers live on the Player object. Each access looks them
	/// up again, so no reference is kept from one scene to the next.
	/// </summary>
	static TPSA_PlayerController Player { get { return Session.Get<TPSA_PlayerController>("Player"); } }
	static TPSA_WeaponController Weapons { get { return Session.Get<TPSA_WeaponController>("Player"); } }
	static gamePlayUIController UI { get { return Session.Get<gamePlayUIController>("GamePlayUI"); } }
	/// <summary>
	/// Matches the exact name, so spawned copies are checked by their full names, such as
	/// Rocket(Clone).
	/// </summary>
	static bool Exists(string name) { return Engine.SceneObjects.Any(g => g.name == name); }

	[Fact]
	public void LevelStartsAtItsSpawnWithItsEnemiesAndMusic()
	{
		using Session game = new Session(("LeveltoUnlock", 2), ("Sound", 1), ("Music", 1));
		game.Level(2);
		Assert.True(Session.Find("L2Enemies").activeSelf);
		Assert.False(Session.Find("L1Enemies").activeSelf);
		Assert.Equal(Session.Find("L2Playerpos").transform.position, Session.Find("Player").transform.position);
		Assert.False(Session.Get<MeshRenderer>("L2Door").enabled);
		Assert.True(Session.Find("L1Door").activeSelf);
		Assert.Equal(Session.Get<enemySpwaner>("EnemySpwaner").TargetPos, Session.Find("PlayerPositionHolder").transform.position);
		Assert.True(Session.Get<AudioSource>("GameplayMusic").isPlaying);

		// The extra frame of waiting lets the pause take effect before the music is checked.
		game.Play("click PauseButton", "wait 1");
		Assert.False(Session.Get<AudioSource>("GameplayMusic").isPlaying);
	}

	[Fact]
	public void SticksMoveTurnAndTilt()
	{
		using Session game = new Session(("LeveltoUnlock", 1));
		game.Level(1);
		Transform player = Session.Find("Player").transform, camera = Session.Find("PlayerCamera").transform;

		game.Play("stick Move_Move_Joystick 0 1", "wait 9", "stick Move_Move_Joystick 0 0");
		// Holding the stick forward for nine frames should carry the player about one unit along
		// z; the range allows 0.05 either way.
		Assert.InRange(player.position.z, 0.95f, 1.05f);

		game.Play("stick TurnJoyStick 1 1", "wait 9", "stick TurnJoyStick 0 0");
		// A diagonal turn stick both yaws the player and tilts the camera, so the two checks cover
		// the turn stick's x and y axes.
		Assert.InRange(player.forward.x, 0.25f, 0.35f);
		Assert.InRange(camera.forward.y, 0.1f, 0.2f);

		game.Play("stick Move_Move_Joystick 0 1");
		// Once time is stopped, the test expects the release to leave the stick's Y value at 1, so
		// input is not taken while timeScale is zero.
		Time.timeScale = 0f;
		game.Play("stick Move_Move_Joystick 0 0");
		Assert.Equal(1f, Session.Get<JoystickEvent>("Player").Joystick_YAixvalue);
	}

	[Fact]
	public void RaycastShotSpendsARoundAndKillsWhatItHits()
	{
		using Session game = new Session(("LeveltoUnlock", 1));
		game.Level(1);
		string shot = game.Play("click ShootButton");
		Assert.Contains("[audio] One shot audio plays PistolShot", shot);
		// Each shot costs one round: the full pistol magazine of five drops to four.
		Assert.Equal(4, Weapons.Weapons[0].BulletsLeft);
		Assert.Contains(Engine.SceneObjects, g => g.name == "MuzzleFlash(Clone)" && g.transform.parent.name == "PistolMuzzle");
		Assert.Equal(Session.Find("WeaponRoot").transform.position.y, Session.Find("MuzzleFlash(Clone)").transform.position.y);
		Assert.True(Exists("Shell(Clone)"));
		Assert.True(Session.Get<EnemyHealth>("L1Shotgun").isdead);
		Assert.Contains(Engine.SceneObjects, g => g.name == "BodyParticle(Clone)" && g.transform.parent.name == "L1Shotgun");
	}

	[Fact]
	public void PhysicsAndTrajectoryWeaponsLaunchWhatDamages()
	{
		using Session game = new Session(("LeveltoUnlock", 1));
		game.Level(1);
		// From the pistol (id 1), two changes go 1 to 3 to 4, and weapon 4 launches a Rocket; the
		// next 40 frames let it reach the enemy and be removed.
		game.Play("wait 150", "click ChangeWeaponbtn", "click ChangeWeaponbtn", "click ShootButton");
		Assert.True(Exists("Rocket(Clone)"));
		game.Play("wait 40");
		Assert.True(Session.Get<EnemyHealth>("L1Shotgun").isdead);
		Assert.False(Exists("Rocket(Clone)"));

		// A third change selects weapon 5, which Weapons[4] configures with grenade rounds. Its
		// shot again leaves four of five, and 100 frames let the grenade reach L1Pistol.
		game.Play("click ChangeWeaponbtn", "click ZoomButton", "wait 1", "click ShootButton");
		Assert.Equal(4, Weapons.CurrentSelectedWeapon.BulletsLeft);
		game.Play("wait 100");
		Assert.True(Session.Get<EnemyHealth>("L1Pistol").isdead);
	}

	[Fact]
	public void EmptyMagazineReloadsOrClicks()
	{
		using Session game = new Session(("LeveltoUnlock", 1));
		game.Level(1);
		TPSA_WeaponConfig pistol = Weapons.Weapons[0];
		pistol.BulletsLeft = 0;
		// With an empty magazine and one box, the shot still fires: the reload refills five from
		// the box (box count 1 to 0), and the shot then leaves four.
		Assert.Contains("plays PistolShot", game.Play("click ShootButton"));
		Assert.Equal(0, pistol.BulletBoxCount);
		Assert.Equal(4, pistol.BulletsLeft);

		pistol.BulletsLeft = 0;
		// With no box left, the shot only plays the empty click and the magazine stays at zero.
		string empty = game.Play("wait 60", "click ShootButton");
		Assert.Contains("[audio] One shot audio plays PistolEmpty", empty);
		Assert.DoesNotContain("PistolShot", empty);
		Assert.Equal(0, pistol.BulletsLeft);
	}

	[Fact]
	public void ZoomAimsAndScopes()
	{
		using Session game = new Session(("LeveltoUnlock", 1));
		game.Level(1);
		Camera camera = Session.Get<Camera>("PlayerCamera");
		game.Play("click ZoomButton", "wait 20");
		Assert.True(Player.IsAimed);
		Assert.Contains(Weapons.Crosshair, GUI.drawn);
		game.Play("click ShootButton");
		// A shot widens the crosshair. After 20 frames it should have shrunk back to about 80,
		// within one either way.
		float grown = Weapons.crosshairCurretSize;
		game.Play("wait 20");
		Assert.True(Weapons.crosshairCurretSize < grown);
		Assert.InRange(Weapons.crosshairCurretSize, 79f, 81f);
		Assert.Equal(60f, camera.fieldOfView);
		Assert.False(Session.Find("SniperScopeTexture").activeSelf);

		// Unzooming, switching from pistol to sniper (id 1 to 3) and zooming again narrows the
		// field of view from 60 to 8 and shows the scope.
		game.Play("click ZoomButton", "click ChangeWeaponbtn", "click ZoomButton", "wait 1");
		Assert.Equal(8f, camera.fieldOfView);
		Assert.True(Session.Find("SniperScopeTexture").activeSelf);

		game.Play("click ZoomButton", "wait 1");
		Assert.False(Player.IsAimed);
		Assert.Equal(60f, camera.fieldOfView);
		Assert.False(Session.Find("SniperScopeTexture").activeSelf);
		// Once unzoomed, OnGUI draws nothing, so the crosshair list for the frame is empty.
		Assert.Empty(GUI.drawn);
	}

	[Fact]
	public void ChangeWeaponCyclesOwnedWeaponsThenNone()
	{
		using Session game = new Session(("LeveltoUnlock", 1));
		game.Level(1);
		Assert.True(Session.Find("Pistol").activeSelf);
		game.Play("click ChangeWeaponbtn");
		// Weapon ids map to Weapons[id - 1]. Rifle id 2 is skipped because it is not owned, and id
		// 0 after 5 means no weapon, so the cycle runs 1, 3, 4, 5, 0, 1.
		Assert.Equal(3, Player.WeaponId);
		Assert.True(Session.Find("Sniper").activeSelf);
		Assert.False(Session.Find("Pistol").activeSelf);
		foreach (int id in new[] { 4, 5, 0, 1 })
		{
			game.Play("click ChangeWeaponbtn");
			Assert.Equal(id, Player.WeaponId);
		}
		Assert.False(Session.Find("GrenadeLauncher").activeSelf);
	}

	[Fact]
	public void WeaponCallsDoWhatTheirCommentsSay()
	{
		using Session game = new Session(("LeveltoUnlock", 1));
		game.Level(1);
		// Picking up id 2 marks Weapons[1] as owned and switches straight to it.
		Weapons.PickUpWeapon(2);
		Assert.True(Weapons.Weapons[1].HasWeapon);
		Assert.Equal(2, Player.WeaponId);
		Assert.True(Session.Find("Rifle").activeSelf);
		Assert.False(Session.Find("Pistol").activeSelf);

		Weapons.SelectPrevWeapon();
		Assert.Equal(1, Player.WeaponId);
		Weapons.SelectWeapon(5);
		Assert.Equal(5, Player.WeaponId);
		Assert.Same(Weapons.Weapons[4].LeftHandIK, Player.IKArmSolver.Target);

		Weapons.PickBulletBox(1, TPSA_BulletType.Type.Grenade);
		// The grenade weapon starts with one box, so one more box gives two; a reload then fills
		// five rounds and uses one box.
		Assert.Equal(2, Weapons.Weapons[4].BulletBoxCount);
		Weapons.Weapons[4].BulletsLeft = 0;
		Weapons.WhileReloading();
		Assert.Equal(5, Weapons.Weapons[4].BulletsLeft);
		Assert.Equal(1, Weapons.Weapons[4].BulletBoxCount);

		// A default RaycastHit is enough here; the melee hit is expected to kill whatever object
		// is passed.
		Weapons.MeleeAttack(Session.Find("L1Shotgun"), new RaycastHit());
		Assert.True(Session.Get<EnemyHealth>("L1Shotgun").isdead);
	}

	[Fact]
	public void EnemiesWalkFaceAndFireUntilThePlayerDies()
	{
		using Session game = new Session(("LeveltoUnlock", 2));
		game.Level(2);
		game.Play("wait 250");
		Transform shotgun = Session.Find("L2Shotgun").transform, player = Session.Find("Player").transform;
		// After 250 frames the shotgun enemy should have stopped 7 to 8 units away. A dot product
		// above 0.99 means it faces within about 8 degrees of the player.
		Assert.InRange(Vector3.Distance(shotgun.position, player.position), 7f, 8f);
		Assert.True(Vector3.Dot(shotgun.forward, (player.position - shotgun.position).normalized) > 0.99f);
		Assert.True(Session.Get<Vincent_Controller>("L2Shotgun").Shoot);
		Assert.True(Session.Get<adamAI_Controller>("L2Pistol").Shoot);
		Assert.True(Exists("Blood(Clone)"));
		// Health should show a whole number of 10-point hits: at least one and at most nine, taken
		// from the 100 that the surface-hit test finds on an unharmed player.
		Assert.Equal(0f, Player.CurrentHealth % 10f);
		Assert.InRange(Player.CurrentHealth, 10f, 90f);

		// 600 more frames are enough for the enemies to kill the player, after which they stop
		// firing and the shotgun enemy wins.
		game.Play("wait 600");
		Assert.True(Player.IsDead);
		Assert.True(Session.Get<Vincent_Controller>("L2Shotgun").Win);
		Assert.False(Session.Get<Vincent_Controller>("L2Shotgun").Shoot);
		Assert.False(Session.Get<adamAI_Controller>("L2Pistol").Shoot);
	}

	[Fact]
	public void OneHitKillsAnEnemyOnce()
	{
		using Session game = new Session(("LeveltoUnlock", 1));
		game.Level(1);
		string shot = game.Play("click ShootButton");
		GameObject enemy = Session.Find("L1Shotgun");
		Assert.True(enemy.GetComponent<EnemyHealth>().isdead);
		Assert.True(enemy.GetComponent<Animator>().GetBool("Isdead"));
		Assert.Equal("killed", enemy.tag);
		Assert.False(enemy.GetComponent<BoxCollider>().enabled);
		Assert.Contains("[audio] DeathSound plays Death", shot);
		Assert.Equal(1, UI.EnemyKilled);

		Vector3 at = enemy.transform.position;
		game.Play("wait 20");
		// A dead enemy must not move, and further damage must not count a second kill.
		Assert.Equal(at, enemy.transform.position);
		enemy.GetComponent<EnemyHealth>().ReceiveDamage(new TPSA_Damage());
		Assert.Equal(1, UI.EnemyKilled);
	}

	[Fact]
	public void HelicopterArmsFiresAndFallsToTwoHits()
	{
		using Session game = new Session(("LeveltoUnlock", 3));
		string start = game.Level(3) + game.Play("wait 60");
		Assert.DoesNotContain("[error]", start);
		Assert.Contains("[audio] Shooter plays L3HelicopterGun", start);
		Assert.True(Session.Get<helipadAnimControllert>("Shooter").Shoot);
		game.Play("click PauseButton", "wait 1");
		// Pausing disables the helicopter's animator, and resuming enables it again.
		Assert.False(Session.Get<Animator>("L3Helicopter").enabled);
		game.Play("click Resumebt_pause", "wait 1");
		Assert.True(Session.Get<Animator>("L3Helicopter").enabled);

		// Tilting the turn stick up for 49 frames aims at the shooter. The first hit leaves 50
		// health, and the second kills it.
		game.Play("stick TurnJoyStick 0 1", "wait 49", "stick TurnJoyStick 0 0", "click ShootButton");
		Assert.Equal(50f, Session.Get<shooterHealth>("Shooter").CurrentHealth);
		Assert.False(Session.Get<shooterHealth>("Shooter").isdead);
		string boom = game.Play("click ShootButton");
		Assert.True(Session.Get<shooterHealth>("Shooter").isdead);
		Assert.Contains("[audio] L3Helicopter plays Explosion", boom);
		Assert.True(Exists("Explosion(Clone)"));
		// 99 frames after the explosion, the helicopter object is expected to be gone.
		game.Play("wait 99");
		Assert.False(Exists("L3Helicopter"));
	}

	[Fact]
	public void ClearedLevelLevelsUpAfterFiveSecondsThenShowsThePanel()
	{
		using Session game = new Session(("LeveltoUnlock", 1));
		game.Level(1);
		game.Play("click ShootButton", "click ShootButton", "wait 240");
		// Two shots clear level 1. At 0.02 s a frame, about 242 frames fall short of the
		// five-second delay, and 15 more pass it.
		Assert.False(UI.LevelUP);
		game.Play("wait 15");
		Assert.True(UI.LevelUP);
		Assert.False(Session.Find("LevelUpPanel").activeSelf);
		// The panel appears only some frames after LevelUP is set. Play then runs at a timeScale
		// of 0.1 rather than stopping.
		string shown = game.Play("wait 70");
		Assert.True(Session.Find("LevelUpPanel").activeSelf);
		Assert.Equal(0.1f, Time.timeScale);
		Assert.Contains("[ads] AdMob interstitial shown", shown);
	}

	[Fact]
	public void LevelUpPanelNextUnlocksTheNextLevel()
	{
		using Session game = new Session(("LeveltoUnlock", 1));
		game.Level(1);
		game.ClearLevel1();
		// Next loads scene 1 and raises LeveltoUnlock from 1 to 2, which shows the level-2 button
		// there.
		Assert.Contains("[scene] 1 loaded", game.Play("click Nextbt_Levelup"));
		Assert.Equal(2, PlayerPrefs.GetInt("LeveltoUnlock"));
		Assert.True(Session.Find("L2Button").activeSelf);
	}

	[Fact]
	public void LevelUpPanelReplaysOrGoesHome()
	{
		using Session game = new Session(("LeveltoUnlock", 1));
		game.Level(1);
		game.ClearLevel1();
		game.Play("click Replaybt_LevelUP");
		Assert.True(Session.Find("LoadingPanel").activeSelf);
		// An AsyncOperation climbs 0.3, 0.6, 0.9 and is done on the next tick, so five frames are
		// enough for scene 2 to load.
		Assert.Contains("[scene] 2 loaded", game.Play("wait 5"));

		// The reload started a fresh level, so it has to be cleared again before the panel's Home
		// button exists.
		game.ClearLevel1();
		Assert.Contains("[scene] 0 loaded", game.Play("click Homebt_levelUP"));
	}

	[Fact]
	public void PlayerDeathFailsTheLevel()
	{
		using Session game = new Session(("LeveltoUnlock", 2));
		game.Level(2);
		// 900 frames exceed the 850 frames that the enemy test needs to kill the player in level
		// 2.
		string died = game.Play("wait 900");
		Assert.True(Player.IsDead);
		Assert.True(Session.Find("LeveFailPanel").activeSelf);
		Assert.Equal(0.1f, Time.timeScale);
		Assert.Contains("[ads] AdMob interstitial shown", died);
		Assert.Contains("[scene] 2 loaded", game.Play("click Replaybt_LevelFail", "wait 5"));

		game.Play("wait 900");
		Assert.Contains("[scene] 0 loaded", game.Play("click Homebt_LevelFail"));
	}

	[Fact]
	public void PauseResumeRetryAndHome()
	{
		using Session game = new Session(("LeveltoUnlock", 1));
		game.Level(1);
		// Pausing shows a Unity Ads video, hides the health window and joystick, and slows time to
		// 0.1.
		Assert.Contains("[ads] Unity Ads video shown", game.Play("click PauseButton"));
		Assert.True(Session.Find("Pausepanel").activeSelf);
		Assert.Equal(0.1f, Time.timeScale);
		Assert.False(Session.Find("healthwindow").activeSelf);
		Assert.False(Session.Find("PlayerJoyStick").activeSelf);

		game.Play("click Resumebt_pause");
		Assert.Equal(1f, Time.timeScale);
		Assert.False(Session.Find("Pausepanel").activeSelf);
		Assert.True(Session.Find("PlayerJoyStick").activeSelf);

		// The escape key opens the same pause panel as the button.
		Assert.Contains("[ads] Unity Ads video shown", game.Play("key escape"));
		Assert.True(Session.Find("Pausepanel").activeSelf);
		Assert.Contains("[scene] 2 loaded", game.Play("click Retrybt_pause", "wait 5"));

		game.Play("key escape");
		Assert.Contains("[scene] 0 loaded", game.Play("click Homebt_pause"));
	}

	[Fact]
	public void TriggerWakesItsEnemyOnce()
	{
		using Session game = new Session(("LeveltoUnlock", 1));
		game.Level(1);
		GameObject ambusher = Session.Find("L1AmbushPistol");
		Assert.False(ambusher.activeSelf);
		// Walking forward for 39 frames reaches the trigger. The trigger wakes the ambusher and
		// tags itself killed.
		game.Play("stick Move_Move_Joystick 0 1", "wait 39", "stick Move_Move_Joystick 0 0");
		Assert.True(ambusher.activeSelf);
		Assert.Equal("killed", Session.Find("L1EnemyTrigger").tag);

		ambusher.SetActive(false);
		// Backing off and walking back crosses the trigger again. The physics step reports a new
		// enter once the boxes have stopped overlapping, yet the ambusher must stay off.
		game.Play("stick Move_Move_Joystick 0 -1", "wait 29", "stick Move_Move_Joystick 0 1", "wait 29", "stick Move_Move_Joystick 0 0");
		Assert.False(ambusher.activeSelf);
	}

	[Fact]
	public void PropsPlayTheirParts()
	{
		using Session game = new Session(("LeveltoUnlock", 1));
		game.Level(1);
		Transform walker = Session.Find("Walker").transform, flying = Session.Find("FlyingHelicopter").transform;
		float walked = walker.position.z;
		game.Play("wait 49");
		Assert.True(Session.Get<Animation>("Crowd").IsPlaying("idle"));
		Vector3 up = Session.Find("Wheel").transform.up;
		game.Play("wait 50");
		Vector3 spun = Session.Find("Wheel").transform.up;
		// A dot product of about -0.94 between the wheel's up vectors 50 frames apart means a turn
		// of roughly 160 degrees.
		Assert.InRange(Vector3.Dot(up, spun), -0.95f, -0.93f);
		Assert.True(walker.position.z > walked + 3f);
		// The walker should have moved more than 3 units in 99 frames, and the flying helicopter
		// should hold a height between 80.5 and 80.8.
		Assert.InRange(flying.position.y, 80.5f, 80.8f);

		Session.Get<attackeffects>("AttackEffects").AttackEffect();
		Assert.True(Session.Find("BirdFlok").activeSelf);
	}

	[Fact]
	public void HitsPickSoundAndParticleBySurface()
	{
		using Session game = new Session(("LeveltoUnlock", 1));
		game.Level(1);
		// Tilting the turn stick down for 30 frames aims the shot at concrete ground. The player's
		// health stays at 100.
		string hit = game.Play("stick TurnJoyStick 0 -1", "wait 30", "stick TurnJoyStick 0 0", "click ShootButton");
		Assert.Contains("[audio] One shot audio plays ConcreteHit", hit);
		Assert.True(Exists("ConcreteParticle(Clone)"));
		Assert.Equal(100f, Player.CurrentHealth);

		Assert.Equal("MetalHit", TPSA_AI_Sounds.Instance.SelectHitAudio("Metal").name);
		Assert.Equal("DirtyHit", TPSA_AI_Sounds.Instance.SelectHitAudio("Dirty").name);
		Assert.Equal("GravelHit", TPSA_AI_Sounds.Instance.SelectHitAudio("Gravel").name);
		// Surfaces without a hit sound give null, yet Carpet still has a particle; Sky has
		// neither.
		Assert.Null(TPSA_AI_Sounds.Instance.SelectHitAudio("Carpet"));
		Assert.Equal("BoxParticle", TPSA_HitParticle.Instance.SelectHitParticle("Carpet").name);
		Assert.Null(TPSA_HitParticle.Instance.SelectHitParticle("Sky"));
	}
}
