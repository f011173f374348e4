/*
 * Checks the Demo and MainMenu scenes and the interstitial ad object through the HostTest helpers.
 * Most tests restart the host, load a scene and feed it command lines such as touches, waits and
 * button presses. They then assert on found objects, component values, Time.timeScale and the
 * captured console log. The interstitial test instead builds InterstitialAd objects directly and
 * watches what finalization and the next loop frame log.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using AdColony;
using UnityEngine;
using Xunit;

public class DemoTests : HostTest
{
	[Fact]
	public void EnemyManager_says_all_enemies_are_dead_and_stops_time_once_both_are_removed()
	{
		Open("Demo");
		Shoot("Enemy1", 4);
		Do("wait 2");
		Assert.Null(Find("Enemy1"));
		// After only the first enemy is removed, the log must not yet claim all are dead and time
		// still runs at 1, so both the message and the stop wait for the second enemy.
		Assert.DoesNotContain("All enemies are dead", Log);
		Assert.Equal(1f, Time.timeScale);
		Shoot("Enemy2", 4);
		Do("wait 2");
		Assert.Null(Find("Enemy2"));
		Assert.Contains("All enemies are dead", Log);
		Assert.Equal(0f, Time.timeScale);
	}

	[Fact]
	public void Props_open_the_door_turn_the_fan_scroll_the_water_and_drive_the_car_round_its_waypoints()
	{
		Open("Demo");
		Do("wait 1");
		Assert.Contains("Door: Animator plays Open", Log);
		// Only the y component of the fan's rotation is compared, to three decimal places, against
		// a 90-degree yaw after one second.
		Assert.Equal(Quaternion.Euler(0, 90, 0).y, Find("Fan").transform.rotation.y, 3);
		var offset = Find("Water").GetComponent<Renderer>().material.GetTextureOffset("_MainTex");
		// The offset is compared as a pair rounded to three places, so float drift below 0.001
		// does not fail the check.
		Assert.Equal((0.5, 0.25), (Math.Round(offset.x, 3), Math.Round(offset.y, 3)));
		Assert.NotEqual(Quaternion.identity, Find("Tyre0").transform.rotation);
		Assert.Equal(Find("Tyre1").transform.rotation, Find("Tyre0").transform.rotation);

		var car = Find("Car").transform;
		var points = Find("Waypoints").transform;
		var reached = new List<int>();
		// Runs at most 2000 frames and records each waypoint index the car comes within 2 units
		// of, skipping a repeat of the last one; stopping at four entries means a full lap reads
		// 0, 1, 2, 0.
		for (int frame = 0; frame < 2000 && reached.Count < 4; frame++)
		{
			Loop.Frame();
			for (int i = 0; i < 3; i++)
				if (Vector3.Distance(car.position, points.GetChild(i).position) < 2f && (reached.Count == 0 || reached[^1] != i)) reached.Add(i);
		}
		Assert.Equal(new[] { 0, 1, 2, 0 }, reached);
	}

	[Fact]
	public void Aiming_toggles_while_a_weapon_is_held_and_mouse1_logs_a_left_click_only_when_pressed()
	{
		Open("Demo");
		var shooter = Find("Player").GetComponent<vShooterManager>();
		Do("AimButton Aiming");
		Assert.True(shooter.alwaysAiming);
		Do("AimButton Aiming", "AimButton mouse1");
		Assert.False(shooter.alwaysAiming);
		Assert.DoesNotContain("Pressed left click.", Log);
		Do("key Mouse0", "AimButton mouse1");
		Assert.Contains("Pressed left click.", Log);
		UnityEngine.Object.Destroy(Find("Rifle"));
		Do("wait 0.02", "AimButton Aiming");
		Assert.Contains("You Have No weapon", Log);
		Assert.False(shooter.alwaysAiming);
	}

	[Fact]
	public void An_interstitial_reads_its_values_and_once_finalized_is_destroyed_on_the_next_frame_only_with_an_Id()
	{
		Host.Start();
		var ad = new InterstitialAd(new Hashtable { { "zone_id", "z1" }, { "expired", "true" }, { "id", "ad7" } });
		Assert.Equal(("z1", true, "ad7"), (ad.ZoneId, ad.Expired, ad.Id));
		var bare = new InterstitialAd(new Hashtable());
		// An empty Hashtable yields null ids and Expired false.
		Assert.Equal((null, false, null), (bare.ZoneId, bare.Expired, bare.Id));
		// The two ads are created in a separate non-inlined method so no local in this frame keeps
		// them reachable when the collector runs.
		LeaveAds();
		GC.Collect();
		GC.WaitForPendingFinalizers();
		// Finalizing alone logs nothing; the destroy shows up after one loop frame, and only for
		// ad8, which has an id, not for the zone-only ad.
		Assert.DoesNotContain("DestroyAd", Log);
		Loop.Frame();
		Assert.Contains("AdColony: DestroyAd ad8", Log);
		Assert.Single(System.Text.RegularExpressions.Regex.Matches(Log, "DestroyAd"));
		// Keeps ad reachable so that only the two ads from LeaveAds can be finalized.
		GC.KeepAlive(ad);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	static void LeaveAds()
	{
		new InterstitialAd(new Hashtable { { "id", "ad8" } });
		new InterstitialAd(new Hashtable { { "zone_id", "z2" } });
	}

	[Fact]
	public void GameManager_is_one_instance_whose_values_outlive_scene_loads()
	{
		Open("MainMenu");
		var manager = GameManager.Instance;
		manager.selected_Level = 4;
		// The menu's DemoScene button loads Demo, and the same manager instance must still hold
		// level 4 afterwards.
		Do("MainMenu DemoScene");
		Assert.Equal("Demo", Loop.scene);
		Assert.Same(manager, GameManager.Instance);
		Assert.Equal(4, GameManager.Instance.selected_Level);
	}
}
