/*
 * Enters level 1 of scene 2 through Session.Level, which clicks play, clicks the level button and
 * waits five seconds, then calls gameplay components directly. Through them it checks kill
 * targets, backward weapon cycling, bullet-box limits, repeated pausing and unlock progress.
 */
using UnityEngine;
using Xunit;

/// <summary>The rules the game rests on: kill targets, weapon cycling, bullet boxes, pausing and unlocking.</summary>
public class RuleTests
{
	[Fact]
	public void KillTargetLevelsUpOnlyAtTheLevelsExactCount()
	{
		using Session game = new Session(("LeveltoUnlock", 1));
		game.Level(1);
		gamePlayUIController ui = Session.Get<gamePlayUIController>("GamePlayUI");
		// Starting from 7 kills, the second call sets LevelUP and a third call does not set it
		// again. With LevelNumber 10, a single call from 37 kills sets it.
		ui.EnemyKilled = 7;
		ui.EnemyKilledNumber();
		Assert.False(ui.LevelUP);
		ui.EnemyKilledNumber();
		Assert.True(ui.LevelUP);

		ui.LevelUP = false;
		ui.EnemyKilledNumber();
		Assert.False(ui.LevelUP);

		PlayerPrefs.SetInt("LevelNumber", 10);
		ui.EnemyKilled = 37;
		ui.EnemyKilledNumber();
		Assert.True(ui.LevelUP);
	}

	[Fact]
	public void CyclingBackwardPassesTheFirstToNoneThenTakesTheLastAndSkipsUnowned()
	{
		using Session game = new Session(("LeveltoUnlock", 1));
		game.Level(1);
		TPSA_WeaponController weapons = Session.Get<TPSA_WeaponController>("Player");
		TPSA_PlayerController player = Session.Get<TPSA_PlayerController>("Player");
		// Going backward passes through 0 for no weapon, wraps to 5, then 4 and 3, skips 2 and
		// ends on the pistol at 1.
		foreach (int id in new[] { 0, 5, 4, 3, 1 })
		{
			weapons.SelectPrevWeapon();
			Assert.Equal(id, player.WeaponId);
		}
		Assert.True(Session.Find("Pistol").activeSelf);
		Assert.False(Session.Find("RocketLauncher").activeSelf);
	}

	[Fact]
	public void BulletBoxesClampToTheirMaximumAndNeverGoBelowZero()
	{
		using Session game = new Session(("LeveltoUnlock", 1));
		game.Level(1);
		TPSA_WeaponController weapons = Session.Get<TPSA_WeaponController>("Player");
		// Both slots take pistol boxes, and each is clamped to its own maximum, 3 and 1.
		weapons.PickBulletBox(5, TPSA_BulletType.Type.Pistol);
		Assert.Equal(3, weapons.Weapons[0].BulletBoxCount);
		Assert.Equal(1, weapons.Weapons[2].BulletBoxCount);

		TPSA_WeaponConfig pistol = weapons.CurrentSelectedWeapon;
		// A negative box count is raised to 0, and UseBulletBox then leaves the bullets untouched.
		pistol.BulletBoxCount = -2;
		pistol.BulletsLeft = 1;
		weapons.UseBulletBox();
		Assert.Equal(0, pistol.BulletBoxCount);
		Assert.Equal(1, pistol.BulletsLeft);
	}

	[Fact]
	public void EscapeDoesNotPauseAPausedGame()
	{
		using Session game = new Session(("LeveltoUnlock", 1));
		game.Level(1);
		// A second escape while paused shows no second video and leaves timeScale at 0.1.
		string pressed = game.Play("key escape", "key escape");
		Assert.Single(System.Text.RegularExpressions.Regex.Matches(pressed, "Unity Ads video shown"));
		Assert.Equal(0.1f, Time.timeScale);
	}

	[Fact]
	public void ReplayingAnOlderLevelUnlocksNothingMore()
	{
		using Session game = new Session(("LeveltoUnlock", 3));
		game.Level(1);
		game.ClearLevel1();
		game.Play("click Nextbt_Levelup");
		Assert.Equal(3, PlayerPrefs.GetInt("LeveltoUnlock"));
	}

	[Fact]
	public void GameplayMusicStopsWhilePausedWithSoundOffToo()
	{
		using Session game = new Session(("LeveltoUnlock", 1), ("Sound", 0), ("Music", 1));
		game.Level(1);
		Assert.True(Session.Get<AudioSource>("GameplayMusic").isPlaying);
		game.Play("click PauseButton", "wait 1");
		Assert.False(Session.Get<AudioSource>("GameplayMusic").isPlaying);
	}
}
