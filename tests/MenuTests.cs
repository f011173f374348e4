/*
 * Covers the splash timer and the MainMenu buttons by pressing them as command lines. Tests then
 * check the loaded scene name, found panels, AudioListener.volume, the SoundOn pref, the quit flag
 * and log lines for ad and store requests.
 */
using UnityEngine;
using Xunit;

public class MenuTests : HostTest
{
	[Fact]
	public void Splash_opens_the_main_menu_after_three_seconds()
	{
		Host.Start();
		// The splash switches scenes between 2.9 and 3.1 s.
		Do("wait 2.9");
		Assert.Equal("Splash", Loop.scene);
		Do("wait 0.2");
		Assert.Equal("MainMenu", Loop.scene);
	}

	[Fact]
	public void Play_shows_loading_asks_for_an_interstitial_and_opens_gun_selection_3_s_later()
	{
		Open("MainMenu");
		// Loading appears and the interstitial is requested at once, while Gun_Selection loads
		// between 2.9 and 3.1 s.
		Do("MainMenu play", "wait 2.9");
		Assert.NotNull(Find("Loading"));
		Assert.Contains("AdManager: interstitial ad asked for", Log);
		Assert.Equal("MainMenu", Loop.scene);
		Do("wait 0.2");
		Assert.Equal("Gun_Selection", Loop.scene);
	}

	[Fact]
	public void Sound_buttons_mute_and_unmute_and_Settings_restores_the_saved_choice()
	{
		Open("MainMenu");
		// SoundOn mutes and saves 1, and SoundOFfBtn unmutes and saves 0, so a pref value of 1
		// means muted.
		Do("MainMenu SoundOn");
		Assert.Equal((0f, 1), (AudioListener.volume, Pref("SoundOn")));
		Assert.NotNull(Find("SoundOFF"));
		Assert.Null(Find("SoundON"));
		Do("MainMenu SoundOFfBtn");
		Assert.Equal((1f, 0), (AudioListener.volume, Pref("SoundOn")));
		Assert.NotNull(Find("SoundON"));
		Assert.Null(Find("SoundOFF"));
		// Settings reads the saved value back: 1 sets volume 0 and shows SoundOFF, and 0 sets
		// volume 1 and shows SoundON.
		PlayerPrefs.SetInt("SoundOn", 1);
		Do("MainMenu Settings");
		Assert.Equal(0f, AudioListener.volume);
		Assert.NotNull(Find("SoundOFF"));
		PlayerPrefs.SetInt("SoundOn", 0);
		Do("MainMenu Settings");
		Assert.Equal(1f, AudioListener.volume);
		Assert.NotNull(Find("SoundON"));
	}

	[Fact]
	public void RateUS_opens_the_store_page_more_asks_for_more_games_and_Exit_quits()
	{
		Open("MainMenu");
		Do("MainMenu RateUS", "MainMenu more");
		// Only the start of the store address is checked, not the app id after it.
		Assert.Contains("Application.OpenURL https://play.google.com/store/apps/details?id=", Log);
		Assert.Contains("ConsoliAds: more-games address asked for", Log);
		Assert.False(Loop.quit);
		Do("MainMenu Exit");
		Assert.True(Loop.quit);
	}

	[Fact]
	public void Dialogs_and_credits_open_and_close_and_DemoScene_loads_Demo()
	{
		Open("MainMenu");
		// Each dialog button shows its own dialog, and Close_Dialogs hides all three together.
		Do("MainMenu Show_Dialog", "MainMenu AdsPurchased", "MainMenu AdsNotPurchased");
		Assert.All(new[] { "Buy_Dialog", "Dialog_AdsPurchased", "Dialog_AdsNotPurchased" }, d => Assert.NotNull(Find(d)));
		Do("MainMenu Close_Dialogs");
		Assert.All(new[] { "Buy_Dialog", "Dialog_AdsPurchased", "Dialog_AdsNotPurchased" }, d => Assert.Null(Find(d)));
		// Removeads closes the buy dialog, and RemoveAdSBtnfromCanvas removes the remove-ads
		// button.
		Do("MainMenu Show_Dialog", "MainMenu Removeads", "MainMenu RemoveAdSBtnfromCanvas");
		Assert.Null(Find("Buy_Dialog"));
		Assert.Null(Find("RemoveAdsBtn"));
		Do("MainMenu creaditOpern");
		Assert.NotNull(Find("Credits"));
		Do("MainMenu creaditClose");
		Assert.Null(Find("Credits"));
		Do("MainMenu DemoScene");
		Assert.Equal("Demo", Loop.scene);
	}
}
