/*
 * Drives the GamePlay scene level by level through HostTest. Play opens GamePlay with
 * SelectedLevel saved and presses the objective's OK button; tests then shoot, touch pickups and
 * triggers, wait, and press pause menu buttons. Assertions read UI texts, found objects, prefs
 * such as CurrentCash, HighScore and opl, the time scale and counts of log lines. Because Open
 * restarts the host, every Play starts from fresh prefs plus the chosen level.
 */
using System.Text.RegularExpressions;
using Invector.CharacterController;
using UnityEngine;
using Xunit;

public class GamePlayTests : HostTest
{
	/// <summary>Opens GamePlay on a level and acknowledges its objective.</summary>
	static void Play(int level)
	{
		Open("GamePlay", "SelectedLevel", level);
		Do("GamePlay ObjOKBtn");
	}

	static Vector3 At(string name) { return Find(name).transform.position; }

	/// <summary>
	/// Regex.Escape makes the text match literally, so dots and spaces in log lines are counted as
	/// written.
	/// </summary>
	int Count(string text) { return Regex.Matches(Log, Regex.Escape(text)).Count; }

	[Fact]
	public void The_objective_shows_and_OK_opens_the_level_moves_the_player_and_starts_the_countdown()
	{
		// CurrentCash is saved as 7, yet CashAmount reads 0 after OK, so the shown cash does not
		// start from that pref.
		Open("GamePlay", "SelectedLevel", 3, "CurrentCash", 7);
		Assert.Equal("Kill the three police gaurds from behind and take the secret card.", Text("ObjectiveText"));
		Do("GamePlay ObjOKBtn");
		Assert.Null(Find("ObjectivePanel"));
		Assert.NotNull(Find("Level3"));
		Assert.Null(Find("Level2"));
		// For level 3 the player is moved onto Point3.
		Assert.Equal(At("Point3"), At("Player"));
		Assert.Null(Find("vShooterDisplayWeapon_Standalone 1(Clone)"));
		// Level 3's countdown starts at 150 and reads 149 after 1.1 s.
		Assert.Equal(("150", "0"), (Text("Txt_Time"), Text("CashAmount")));
		Assert.Contains("Analytics: Start World_01 Stage_01 Current Level is  3 0", Log);
		Do("wait 1.1");
		Assert.Equal("149", Text("Txt_Time"));
	}

	[Fact]
	public void Clearing_a_level_completes_it_unlocks_the_next_and_pays_its_cash_plus_100()
	{
		Play(1);
		Shoot("Enemy", 4);
		// The enemy dies from four bullets, the waits cover its removal and drop, and the pickups
		// are touched before the exit.
		Do("wait 3.1", "touch Player Pickup_Key(Clone)", "touch Player Key", "touch Player Cash", "wait 2.1");
		Assert.Null(Find("GameCompletePanel"));
		Do("touch Player ExitTrigger", "wait 2.1");
		Assert.NotNull(Find("GameCompletePanel"));
		// Completing level 1 sets SelectedLevel and opl to 2; HighScore 115 is, going by the
		// test's name, the level's cash plus 100.
		Assert.Equal((2, 2, 115), (Pref("SelectedLevel"), Pref("opl"), Pref("HighScore")));
		Assert.Equal(1, Count("Analytics: Complete World_01 Stage_01 Current Level is  1 0"));
		Assert.Equal(0f, Time.timeScale);
	}

	[Fact]
	public void Level_8_shows_its_exit_once_enemies_and_cash_are_gone_and_does_not_advance()
	{
		// Level 8 keeps SelectedLevel at 8 and opl at 0 on completion, with HighScore 120.
		Play(8);
		Do("wait 2.1");
		Assert.Null(Find("Exit"));
		Shoot("Enemy", 4);
		Do("wait 3.1", "touch Player Pickup_Doller(Clone)", "touch Player Cash", "touch Player Key", "wait 2.1");
		Assert.NotNull(Find("Exit"));
		Assert.Null(Find("GameCompletePanel"));
		Do("touch Player ExitTrigger", "wait 2.1");
		Assert.NotNull(Find("GameCompletePanel"));
		Assert.Equal((8, 0, 120), (Pref("SelectedLevel"), Pref("opl"), Pref("HighScore")));
	}

	[Fact]
	public void The_countdown_running_out_shows_game_over_and_logs_Fail()
	{
		Play(1);
		// Level 1's countdown starts at 70, so game over is absent after 69 s and shown after 71
		// s.
		Do("wait 69");
		Assert.Null(Find("GameOverPanel"));
		Do("wait 2");
		Assert.NotNull(Find("GameOverPanel"));
		Assert.Contains("Analytics: Fail World_01 Stage_01 Current Level is  1 0", Log);
	}

	[Fact]
	public void Pause_stops_time_Resume_goes_on_and_Restrat_and_Home_leave_after_a_video_ad()
	{
		Play(1);
		// Time is stopped while paused, so the 2 s wait leaves the timer at 70; after Resume, 1.1
		// s takes it to 69.
		Do("GamePlay GamePauseScreen", "wait 2");
		Assert.NotNull(Find("GamePausePanel"));
		Assert.Equal(("70", 0f), (Text("Txt_Time"), Time.timeScale));
		Do("GamePlay Resume", "wait 1.1");
		Assert.Null(Find("GamePausePanel"));
		Assert.Equal(("69", 1f), (Text("Txt_Time"), Time.timeScale));
		// Restrat leads to LevelSelection and Home to MainMenu, both restoring timeScale 1, and
		// each asks for one video ad, hence the count of 2.
		Do("GamePlay GamePauseScreen", "GamePlay Restrat");
		Assert.Equal(("LevelSelection", 1f), (Loop.scene, Time.timeScale));
		Play(1);
		Do("GamePlay GamePauseScreen", "GamePlay Home");
		Assert.Equal(("MainMenu", 1f), (Loop.scene, Time.timeScale));
		Assert.Equal(2, Count("AdManager: video ad asked for"));
	}

	[Fact]
	public void The_gun_chosen_in_gun_selection_is_the_weapon_shown_in_the_level()
	{
		Open("Gun_Selection", "Unlocked3", 3);
		// Unlocked3 lets gun 3 be selected; two forward steps from the first gun shown reach it,
		// and the 3.1 s wait lands on LevelSelection.
		Do("wait 0.04", "GunSelection ActiveWeapons", "GunSelection ActiveWeapons", "GunSelection Select", "wait 3.1");
		Do("LevelSelection Selectedlevel 2", "GamePlay ObjOKBtn");
		Assert.NotNull(Find("Weapon3"));
		Assert.Null(Find("Weapon1"));
		Assert.Null(Find("Weapon2"));
		Assert.Null(Find("Weapon4"));
		// WeaponOff leaves the chosen weapon in the scene.
		Do("Player WeaponOff");
		Assert.NotNull(Find("Weapon3"));
	}

	[Fact]
	public void The_laser_kills_the_player_and_game_over_shows_once_2_s_later()
	{
		Play(1);
		// The laser leaves health at 0, game over appears between 1.9 and 2.1 s, and the extra 3 s
		// wait must not log a second Fail.
		Do("touch Player Laser", "wait 1.9");
		Assert.Equal(0, Find("Player").GetComponent<vThirdPersonController>().currentHealth);
		Assert.Null(Find("GameOverPanel"));
		Do("wait 0.2");
		Assert.NotNull(Find("GameOverPanel"));
		Do("wait 3");
		Assert.Equal(1, Count("Analytics: Fail"));
	}

	/// <summary>
	/// Each row gives the level, whether the held Lock reference still exists afterwards, and how
	/// many door leaves animate; the door is found as Doorlevel plus level + 1.
	/// </summary>
	[Theory]
	[InlineData(2, false, 2)]
	[InlineData(4, false, 2)]
	[InlineData(5, false, 1)]
	[InlineData(6, true, 1)]
	[InlineData(7, true, 1)]
	public void A_door_trigger_plays_the_open_door_animation_then_opens_the_door_and_puts_the_player_through(int level, bool lockKept, int leaves)
	{
		Play(level);
		var player = Find("Player");
		var padlock = Find("Lock");
		var door = Find("Doorlevel" + (level + 1)).transform;
		Do("touch Player DoorTrigger");
		Assert.Equal("OpenDoor", player.GetComponent<Animator>().runtimeAnimatorController.name);
		Assert.Equal(At("Stand"), player.transform.position);
		Assert.Null(Find("Lock"));
		// Find no longer returns the lock on any level, but the kept reference tests true only
		// while the object still exists, which holds on levels 6 and 7.
		Assert.Equal(lockKept, (bool)padlock);
		Do("wait 2.9");
		Assert.Equal("OpenDoor", player.GetComponent<Animator>().runtimeAnimatorController.name);
		Do("wait 0.2");
		Assert.Equal("Default", player.GetComponent<Animator>().runtimeAnimatorController.name);
		Assert.Equal(At("Out"), player.transform.position);
		// The door has one child besides its leaves, and each leaf from index 1 has its Animator
		// enabled.
		Assert.Equal(leaves + 1, door.childCount);
		for (int i = 1; i <= leaves; i++) Assert.True(door.GetChild(i).GetComponent<Animator>().enabled);
	}

	[Fact]
	public void Pickups_are_collected_with_a_sound_and_the_exit_trigger_removes_its_exit()
	{
		Play(2);
		// Only Cash adds to CurrentCash (5), Cash, Key and Usb each play one sound, and the exit
		// trigger removes Exit without a sound.
		Do("touch Player Cash", "touch Player Key", "touch Player Usb", "touch Player ExitTrigger");
		Assert.Equal(5, Pref("CurrentCash"));
		Assert.Equal(3, Count("CollectSound: AudioSource plays"));
		Assert.All(new[] { "Cash", "Key", "Usb", "Exit" }, name => Assert.Null(Find(name)));
	}

	[Fact]
	public void The_friend_runs_its_waypoints_with_a_thank_you_and_is_gone_15_s_later()
	{
		// Escaping enables the friend's controller and AI, and it passes the gate within 7 s; it
		// still exists at 14.8 s and is gone by 15.1 s.
		Play(6);
		var friend = Find("FriendTE");
		Do("Player EscapeFriend");
		Assert.True(friend.GetComponent<CharacterController>().enabled);
		Assert.True(friend.GetComponent<TraficAI>().enabled);
		Assert.Contains("FriendTE: Animator plays Run", Log);
		Assert.Contains("Thankyou: AudioSource plays", Log);
		Do("wait 7");
		Assert.True(friend.transform.position.x > At("Gate").x + 1);
		Do("wait 7.8");
		Assert.True(friend);
		Do("wait 0.3");
		Assert.False(friend);
	}

	[Fact]
	public void Bullets_kill_an_enemy_that_pays_10_once_drops_its_pickup_and_is_removed()
	{
		Play(2);
		var enemy = Find("Enemy");
		// Three bullets leave 25 health; the fourth kills, pays 10 and adds a second child to
		// CashTC, and the enemy is removed between 2.8 and 3.1 s.
		Shoot("Enemy", 3);
		Assert.Equal(25, enemy.GetComponent<AIBehaviourSik>().currentHealth);
		Assert.Equal(1, Find("CashTC").transform.childCount);
		Shoot("Enemy", 1);
		Do("wait 2.8");
		Assert.True(enemy);
		Assert.Equal(10, Pref("CurrentCash"));
		Assert.Equal(2, Find("CashTC").transform.childCount);
		Do("wait 0.3");
		Assert.False(enemy);
		// Touching the dropped pickup adds 5 (10 to 15) and removes it from CashTC.
		Do("touch Player Pickup_Doller(Clone)");
		Assert.Equal(15, Pref("CurrentCash"));
		Assert.Equal(1, Find("CashTC").transform.childCount);
	}
}
