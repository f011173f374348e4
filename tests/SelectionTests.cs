/*
 * Checks the gun selection and level selection scenes. Tests step through guns, unlock them
 * against HighScore, trade Cash for Gold and pick levels. They assert on shown texts, buttons,
 * prefs and the loaded scene. Shown finds the gun on display and also checks that its specs match
 * it.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SelectionTests : HostTest
{
	/// <summary>The one gun on show; its specs are the only ones shown.</summary>
	static int Shown()
	{
		// Indices 0 to 4 whose Gun object exists must equal those whose Specs object exists, and
		// exactly one must remain.
		var guns = Enumerable.Range(0, 5).Where(i => Find("Gun" + i) != null).ToArray();
		Assert.Equal(guns, Enumerable.Range(0, 5).Where(i => Find("Specs" + i) != null).ToArray());
		return Assert.Single(guns);
	}

	[Fact]
	public void Browsing_steps_through_the_guns_both_ways_with_their_price_and_buttons()
	{
		Open("Gun_Selection", "HighScore", 150);
		Do("wait 0.04");
		// Browsing starts at gun 1, priced 200 against a HighScore of 150, so the lock and unlock
		// buttons show instead of Select.
		Assert.Equal(1, Shown());
		Assert.Equal(("Price", "200", "150"), (Text("PriceLabel"), Text("Price"), Text("CashLabel")));
		Assert.NotNull(Find("LockBtn"));
		Assert.NotNull(Find("UnlockBtn"));
		Assert.Null(Find("SelectBtn"));
		Do("GunSelection ActiveWeapons");
		Assert.Equal(2, Shown());
		// Gun 0 shows a blank price and a Select button, and stepping back from 0 wraps to 4.
		Do("GunSelection ActiveWeaponsPrevious", "GunSelection ActiveWeaponsPrevious", "wait 0.04");
		Assert.Equal(0, Shown());
		Assert.Equal(" ", Text("Price"));
		Assert.NotNull(Find("SelectBtn"));
		Assert.Null(Find("UnlockBtn"));
		Do("GunSelection ActiveWeaponsPrevious");
		Assert.Equal(4, Shown());
		Do("GunSelection ActiveWeaponsPrevious");
		Assert.Equal(3, Shown());
		// Two forward steps from 3 go to 4 and then wrap to 0.
		Do("GunSelection ActiveWeapons", "GunSelection ActiveWeapons");
		Assert.Equal(0, Shown());
	}

	[Fact]
	public void Unlock_spends_HighScore_or_opens_the_store_when_short_and_Ok_shows_the_gun_again()
	{
		Open("Gun_Selection", "HighScore", 500);
		Do("wait 0.04", "GunSelection Unlock", "wait 0.04");
		// Unlocking gun 1 costs 200, so 500 becomes 300 and Unlocked1 is saved as 1.
		Assert.Equal((300, 1), (Pref("HighScore"), Pref("Unlocked1")));
		Assert.NotNull(Find("SelectBtn"));
		Do("GunSelection ActiveWeapons", "GunSelection ActiveWeapons", "GunSelection Unlock");
		// Gun 3 cannot be bought with 300: HighScore is unchanged, no gun is shown and the store
		// opens; Ok shows gun 3 again.
		Assert.Equal((300, 0), (Pref("HighScore"), Pref("Unlocked3")));
		Assert.All(Enumerable.Range(0, 5), i => Assert.Null(Find("Gun" + i)));
		Assert.NotNull(Find("StoreDialog"));
		Do("GunSelection Ok");
		Assert.Equal(3, Shown());
		Assert.Null(Find("StoreDialog"));
	}

	[Fact]
	public void Select_saves_the_gun_hides_the_player_and_opens_level_selection_3_s_later()
	{
		Open("Gun_Selection");
		Do("wait 0.04", "GunSelection ActiveWeapons", "GunSelection Select");
		// One forward step from gun 1 saves CurrentWeapon 2, and LevelSelection loads between 2.9
		// and 3.1 s.
		Assert.Equal(2, Pref("CurrentWeapon"));
		Assert.Null(Find("Player"));
		Assert.NotNull(Find("LoadingBG"));
		Do("wait 2.9");
		Assert.Equal("Gun_Selection", Loop.scene);
		Do("wait 0.2");
		Assert.Equal("LevelSelection", Loop.scene);
	}

	/// <summary>
	/// Each row's cash equals that offer's price, so the first buy leaves Cash at 0 and the second
	/// fails, swapping the store for the cash dialog.
	/// </summary>
	[Theory]
	[InlineData("Buy50GoldOffer", 500, 50)]
	[InlineData("Buy100GoldOffer", 800, 100)]
	[InlineData("Buy200GoldOffer", 1500, 200)]
	[InlineData("Buy400GoldOffer", 2500, 400)]
	public void A_gold_offer_trades_Cash_for_Gold_and_swaps_to_the_cash_dialog_when_short(string offer, int cash, int gold)
	{
		Open("Gun_Selection", "Cash", cash);
		Do("wait 0.04", "GunSelection ShowStore", "GunSelection " + offer);
		Assert.Equal((0, gold), (Pref("Cash"), Pref("Gold")));
		Assert.NotNull(Find("StoreDialog"));
		Do("GunSelection " + offer);
		Assert.Equal((0, gold), (Pref("Cash"), Pref("Gold")));
		Assert.Null(Find("StoreDialog"));
		Assert.NotNull(Find("CashDialog"));
	}

	[Fact]
	public void PreviousLevel_returns_to_the_menu_and_LoadTheLevel_loads_by_build_index()
	{
		Open("Gun_Selection");
		Do("wait 0.04", "GunSelection PreviousLevel", "wait 2.9");
		Assert.Equal("Gun_Selection", Loop.scene);
		Do("wait 0.2");
		Assert.Equal("MainMenu", Loop.scene);
		Open("Gun_Selection");
		var fill = Find("GunSelection").GetComponent<GunSelection>().fillImage;
		// fillAmount is set to 0 first, so ending at 1 shows LoadTheLevel filled it; build index 3
		// loads LevelSelection.
		fill.fillAmount = 0;
		Do("wait 0.04", "GunSelection LoadTheLevel 3");
		Assert.Equal((1f, "LevelSelection"), (fill.fillAmount, Loop.scene));
	}

	[Fact]
	public void Free_gold_and_rewarded_video_panels_open_and_close()
	{
		Open("Gun_Selection");
		Do("GunSelection openvedioGoldPanel");
		Assert.NotNull(Find("FreeGoldIcon"));
		// The rewarded-video loading panel closes on its own between 2.9 and 3.1 s.
		Do("GunSelection ClosevedioGoldPanel", "GunSelection Rewarded_Video_AdLoading", "wait 2.9");
		Assert.Null(Find("FreeGoldIcon"));
		Assert.NotNull(Find("RVLoading"));
		Do("wait 0.2");
		Assert.Null(Find("RVLoading"));
		// A failed ad closes the loading panel at once and shows the failure panel.
		Do("GunSelection Rewarded_Video_AdLoading", "GunSelection Rewarded_Video_Ad_Fail");
		Assert.Null(Find("RVLoading"));
		Assert.NotNull(Find("RVFailure"));
		Do("GunSelection Rewarded_Video_Ad_Fail_PanelsClose");
		Assert.Null(Find("RVFailure"));
	}

	[Fact]
	public void Levels_up_to_opl_are_usable_and_level_0_goes_through_the_cutscene()
	{
		Open("LevelSelection", "opl", 2);
		Do("wait 0.02");
		// With opl 2, levels 0 to 2 are interactable and 3 to 9 are not.
		Assert.All(Enumerable.Range(0, 10), i => Assert.Equal(i <= 2, Find("Level" + i).GetComponent<Button>().interactable));
		Assert.Contains("ConsoliAds: banner hidden", Log);
		// Level 0 goes to Cutscn with SelectedLevel 0 saved, and Cutscn's own Selectedlevel then
		// opens GamePlay.
		Do("LevelSelection Selectedlevel 0");
		Assert.Equal(("Cutscn", 0), (Loop.scene, Pref("SelectedLevel")));
		Do("Cutscn Selectedlevel 0");
		Assert.Equal("GamePlay", Loop.scene);
	}

	[Fact]
	public void Other_levels_load_GamePlay_Back_asks_for_an_ad_and_Escape_returns_to_the_menu()
	{
		Open("LevelSelection");
		Do("LevelSelection Selectedlevel 4");
		Assert.Equal(("GamePlay", 4), (Loop.scene, Pref("SelectedLevel")));
		Open("LevelSelection");
		Do("LevelSelection Back");
		Assert.Equal("Gun_Selection", Loop.scene);
		Assert.Contains("AdManager: interstitial ad asked for", Log);
		Open("LevelSelection");
		// Escape in LevelSelection returns to MainMenu.
		Do("key Escape");
		Assert.Equal("MainMenu", Loop.scene);
	}
}
