/*
 * Drives the menu scene built by MenuScene through Host, as the example host does, and checks the
 * values on screen, in PlayerPrefs and in console output. Each test gets its own empty PlayerPrefs
 * file and writes saved values into it before Start loads the scene. Clicks go through Host.Run,
 * which settles frames after each one, so every check sees the screen after it has stopped
 * changing. Engine, PlayerPrefs, PlayerPref, Application and Console are all static, which is why
 * tests never run in parallel and the constructor resets what earlier tests may have changed.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test starts the example's menu scene on a fresh PlayerPrefs file, clicks as the example's
/// typed lines do and reads the screen.
/// </summary>
public class MenuTests : IDisposable
{
	/// <summary>
	/// GetTempFileName creates a new empty file for each test instance, so PlayerPrefs sees a new
	/// path and reads the file again instead of using the last test's values.
	/// </summary>
	readonly string prefs = Path.GetTempFileName ();
	/// <summary>
	/// Kept so that Dispose can put the real console back.
	/// </summary>
	readonly TextWriter console = Console.Out;
	readonly StringWriter output = new StringWriter ();
	/// <summary>
	/// Set by Start; tests that restart the scene replace it.
	/// </summary>
	MM_manager menu;

	public MenuTests()
	{
		// Must happen before the scene loads, because PlayerPrefs reads the file on its first use
		// after the path changes.
		Environment.SetEnvironmentVariable ("PLAYERPREFS", prefs);
		// An earlier test may have left the network offline.
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		// Printed calls, such as the interstitial, OpenURL and startActivity, are collected here
		// for later checks.
		Console.SetOut (output);
	}

	public void Dispose()
	{
		Console.SetOut (console);
		File.Delete (prefs);
	}

	/// <summary>
	/// Starts the menu after adding the values that the gameplay scenes would have saved.
	/// </summary>
	void Start(params string[] saved)
	{
		// "key: value" becomes the key, a tab and the value, as in the PlayerPrefs file. Only the
		// first Start of a test can add values, because PlayerPrefs does not read the same path
		// again; later calls pass none.
		File.AppendAllLines (prefs, saved.Select (s => s.Replace (": ", "\t")));
		menu = MenuScene.Load ();
		// The first frame runs the menu's Start, and Settle waits for its coroutines and tweens to
		// finish.
		Host.Settle ();
	}

	void Click(params string[] lines)
	{
		foreach (string line in lines) {
			// Null means the handler was found, its argument parsed and it threw nothing.
			Assert.Null (Host.Run (menu, line));
		}
	}

	static string On(string key)
	{
		// Keys are paths under the MainMenu root; a missing key throws KeyNotFoundException and
		// fails the test.
		return Host.Snapshot () ["MainMenu/" + key];
	}

	[Fact]
	public void MenuStartGrantsCurrencyNamesLevelsAndDefaultsTheLoadout()
	{
		// With nothing saved, the test expects 100 cash and 100 medals, only Level1 open, and the
		// default loadout Primary 0, Secandary 1.
		Start ();
		Assert.Equal ("100", On ("Menu/TxtCash text"));
		Assert.Equal ("100", On ("Menu/TxtMedal text"));
		Assert.Equal ("100", On ("Quest/TxtMedal text"));
		Assert.Equal ("Mission 2", On ("Level_Panel/Level2/LevelName text"));
		Assert.Equal ("Kill 10 enemies", On ("Level_Panel/Level2/TargetTask text"));
		Assert.Equal ("hidden", On ("Level_Panel/Level1/Lock"));
		for (int level = 2; level <= 10; level++) {
			Assert.Equal ("shown", On ("Level_Panel/Level" + level + "/Lock"));
		}
		Assert.Equal (0, PlayerPrefs.GetInt ("Primary"));
		Assert.Equal (1, PlayerPrefs.GetInt ("Secandary"));
	}

	[Fact]
	public void StoredProgressOpensCardsKeepsStarsAndGrantsOnlyOnce()
	{
		// FirstTime_SET_Value is saved, so cash must read the saved 40 and not a fresh 100.
		Start ("FirstTime_SET_Value: 1", "TotalDoller: 40", "Total_unlock_levels: 4", "LVL_COMPLETED_CHK: 2", "Star 1: 3");
		Assert.Equal ("40", On ("Menu/TxtCash text"));
		Assert.Equal ("hidden", On ("Level_Panel/Level4/Lock"));
		Assert.Equal ("shown", On ("Level_Panel/Level5/Lock"));
		Assert.Equal ("shown", On ("Level_Panel/Level2/Completed"));
		Assert.Equal ("hidden", On ("Level_Panel/Level3/Completed"));
		// Level1 was completed with no star saved for it, and may show Star2 or Star3. The value
		// is read once so the restart below can check that it is kept.
		string star = On ("Level_Panel/Level1/Stars sprite");
		Assert.Contains (star, new[] { "Star2", "Star3" });
		// Level2 shows the value saved under "Star 1", so the key's number is the card's 0-based
		// index.
		Assert.Equal ("Star3", On ("Level_Panel/Level2/Stars sprite"));
		Assert.Equal ("Star0", On ("Level_Panel/Level3/Stars sprite"));
		// Reloads the scene on the same file with nothing added.
		Start ();
		Assert.Equal (star, On ("Level_Panel/Level1/Stars sprite"));
	}

	[Fact]
	public void FrameShowsOneSelectionMarkerAndTheUpgradePreview()
	{
		Start ("FirstTime_SET_Value: 1", "upgrade0: 2");
		Assert.Equal ("60", On ("Weapon/slBPlusRange value"));
		Assert.Equal ("42", On ("Weapon/slBPlusDamage value"));
		Click ("GunClick_Index 2");
		// Only the clicked index shows its Selected marker.
		Assert.Equal (new[] { "hidden", "hidden", "shown", "hidden" }, Enumerable.Range (0, 4).Select (i => On ("Weapon/GunPanel" + i + "/Selected")));
	}

	[Fact]
	public void LevelSelectChoosesTheMissionAndShowsItsLoading()
	{
		Start ();
		Click ("OpenLevel 3");
		Assert.Equal (3, PlayerPref.LevelNo);
		Assert.Equal (3, PlayerPref.MissionNo);
		Assert.Equal ("shown", On ("Level_Panel/Level3/Slider"));
		// The shared loading slider is expected to show as a whole percent once frames run: 0.42 →
		// "42 %".
		PlayerPref.Menu_Loading.value = 0.42f;
		Host.Settle ();
		Assert.Equal ("42 %", On ("Level_Panel/Level3/Slider/Text text"));
	}

	[Fact]
	public void LevelScrollSlidesToTheLastOpenLevel()
	{
		Start ("LAST_OPEN_LVL: 7");
		Click ("MenutoShop");
		// offsetMin.x is checked against a range, while offsetMax.x must match exactly.
		Assert.InRange (menu.Level_Panel.offsetMin.x, -1300f, -1280f);
		Assert.Equal (1050f, menu.Level_Panel.offsetMax.x);
	}

	[Fact]
	public void WeaponShopShowsThePrimaryGunAndTheShop()
	{
		// No FirstTime_SET_Value is saved, so Start grants 100 cash.
		Start ("TotalGarnade: 2");
		Click ("BWeapon");
		Assert.Equal ("shown", On ("Weapon/Gun0"));
		// 40 is range[0]; after Open_Waapon, slUpgRange shows upgRange[0] = 71 and GunPanel3's
		// price shows GunPrice[3] = 250.
		Assert.Equal ("40", On ("Weapon/slRange value"));
		Click ("Open_Waapon");
		Assert.Equal ("Pistol", On ("Weapon/TxtGunName text"));
		Assert.Equal ("71", On ("Weapon/slUpgRange value"));
		Assert.Equal ("hidden", On ("Weapon/GunPanel1/lock"));
		Assert.Equal ("shown", On ("Weapon/GunPanel3/lock"));
		Assert.Equal ("250", On ("Weapon/GunPanel3/price/Text text"));
		Assert.Equal ("shown", On ("Weapon/GunPanel0/primary"));
		Assert.Equal ("shown", On ("Weapon/GunPanel1/secondary"));
		Assert.Equal ("100", On ("Weapon/TxtTotalDaller text"));
		Assert.Equal ("2", On ("Weapon/TxtTotalGarnade text"));
		Assert.Equal ("0", On ("Weapon/TxtTotalArmor text"));
		Assert.Equal ("100", On ("Weapon/CTxtupgradePrice text"));
	}

	[Fact]
	public void BrowsingShowsSavedBonusesForOwnedGunsAndTheBuyPanelForOthers()
	{
		// PlusRange1 adds 5 to the Rifle's range of 60, giving 65. upgrade1 at 2 shows the
		// CUpdrage2 mark and the price upgradePrice[2] = 150.
		Start ("FirstTime_SET_Value: 1", "PlusRange1: 5", "upgrade1: 2");
		Click ("Open_Waapon", "SelectGun 1");
		Assert.Equal ("65", On ("Weapon/slRange value"));
		Assert.Equal ("hidden", On ("Weapon/Buy"));
		Assert.Equal ("shown", On ("Weapon/CUpdrage2"));
		Assert.Equal ("hidden", On ("Weapon/CUpdrage0"));
		Assert.Equal ("150", On ("Weapon/CTxtupgradePrice text"));
		Click ("SelectGun 3");
		Assert.Equal ("shown", On ("Weapon/Buy"));
		Assert.Equal ("250", On ("Weapon/txtCDollerBuy text"));
		// The Sniper's IsBuyedByDoller entry is false, so its price is shown in medals.
		Assert.Equal ("shown", On ("Weapon/CMedal"));
		Assert.Equal ("hidden", On ("Weapon/CDoller"));
	}

	[Fact]
	public void BuyingAGunChargesItsCurrencyAndUnlocksIt()
	{
		Start ("FirstTime_SET_Value: 1", "TotalDoller: 100", "TotalMedal: 300");
		Click ("Open_Waapon", "SelectGun 2", "Buy_Gun");
		Assert.Equal ("shown", On ("Weapon/SWantoBuyGun"));
		Click ("YesBuyGun", "SelectGun 3", "Buy_Gun", "YesBuyGun");
		// The Shotgun costs 100 cash (100 → 0) and the Sniper 250 medals (300 → 50); buying the
		// Sniper also starts upgrade3 at 1.
		Assert.Equal ("0", On ("Weapon/TxtTotalDaller text"));
		Assert.Equal ("50", On ("Weapon/TxtTotalMedal text"));
		Assert.Equal (1, PlayerPrefs.GetInt ("IsGunBuyed2"));
		Assert.Equal (1, PlayerPrefs.GetInt ("IsGunBuyed3"));
		Assert.Equal (1, PlayerPrefs.GetInt ("upgrade3"));
		Assert.Equal ("hidden", On ("Weapon/GunPanel2/lock"));
		Assert.Equal ("shown", On ("Weapon/primary"));
	}

	[Fact]
	public void NotEnoughPanelFollowsTheGunsCurrencyAndTheNetwork()
	{
		Start ("FirstTime_SET_Value: 1", "TotalDoller: 50", "TotalMedal: 50");
		// 50 cash is short of the Shotgun's 100, so the cash row of LOfMondy shows; the Sniper is
		// short on medals instead, and offline switches the row to its _withoutnet variant.
		Click ("Open_Waapon", "SelectGun 2", "Buy_Gun");
		Assert.Equal ("shown", On ("Weapon/LOfMondy"));
		Assert.Equal ("shown", On ("Weapon/LOfMondy/Panel/Cash"));
		Click ("SelectGun 3", "Buy_Gun");
		Assert.Equal ("hidden", On ("Weapon/LOfMondy/Panel/Cash"));
		Assert.Equal ("shown", On ("Weapon/LOfMondy/Panel/Medal"));
		Click ("offline", "Buy_Gun");
		Assert.Equal ("hidden", On ("Weapon/LOfMondy/Panel/Medal"));
		Assert.Equal ("shown", On ("Weapon/LOfMondy/Panel/Medal_withoutnet"));
		Assert.Equal ("hidden", On ("Weapon/SWantoBuyGun"));
	}

	[Fact]
	public void OfflineTheBuyDialogDimsAndDisablesItsAdButton()
	{
		Start ();
		Click ("offline", "Open_Waapon", "SelectGun 2", "Buy_Gun");
		Assert.Equal ("shown", On ("Weapon/SWantoBuyGun"));
		// Offline, the ad image takes ColorDark and its icon ColorLowAlpha, which Build sets on
		// the menu, and the ad's button is disabled.
		Assert.Equal (menu.ColorDark.ToString (), On ("Weapon/SWantoBuyGun/Panel/ADS color"));
		Assert.Equal (menu.ColorLowAlpha.ToString (), On ("Weapon/SWantoBuyGun/Panel/ADS/icon color"));
		Assert.False (Host.Find ("MainMenu/Weapon/SWantoBuyGun/Panel/ADS").GetComponent<Button> ().enabled);
	}

	[Fact]
	public void LoadoutEquipsTheShownGun()
	{
		// The Shotgun is saved as owned, so it can be equipped; its primary marker moves from
		// panel 0 to panel 2.
		Start ("IsGunBuyed2: 1");
		Click ("Open_Waapon", "SelectGun 2", "Primary");
		Assert.Equal (2, PlayerPrefs.GetInt ("Primary"));
		Assert.Equal (1, PlayerPrefs.GetInt ("Secandary"));
		Assert.Equal ("hidden", On ("Weapon/GunPanel0/primary"));
		Assert.Equal ("shown", On ("Weapon/GunPanel2/primary"));
		Click ("SelectGun 0", "Secondary");
		Assert.Equal (0, PlayerPrefs.GetInt ("Secandary"));
		Assert.Equal ("hidden", On ("Weapon/GunPanel1/secondary"));
		Assert.Equal ("shown", On ("Weapon/GunPanel0/secondary"));
	}

	[Fact]
	public void ChoosingTheOtherSlotsGunSwapsThePair()
	{
		Start ();
		// Gun 1 is the default secondary, so making it primary swaps the pair; pressing Secondary
		// then swaps it back.
		Click ("Open_Waapon", "SelectGun 1", "Primary");
		Assert.Equal (1, PlayerPrefs.GetInt ("Primary"));
		Assert.Equal (0, PlayerPrefs.GetInt ("Secandary"));
		Assert.Equal ("shown", On ("Weapon/GunPanel1/primary"));
		Assert.Equal ("shown", On ("Weapon/GunPanel0/secondary"));
		Click ("Secondary");
		Assert.Equal (0, PlayerPrefs.GetInt ("Primary"));
		Assert.Equal (1, PlayerPrefs.GetInt ("Secandary"));
		Assert.Equal ("shown", On ("Weapon/GunPanel0/primary"));
		Assert.Equal ("shown", On ("Weapon/GunPanel1/secondary"));
	}

	[Fact]
	public void UpgradingAGunChargesCashAndRaisesItsLevel()
	{
		Start ();
		// A fresh 100 cash pays the level-1 upgrade of 100 exactly. The gun then reaches level 2,
		// showing CUpdrage2 and the next price of 150.
		Click ("Open_Waapon", "WeaponUpgrade 1");
		Assert.Equal ("shown", On ("Weapon/SWantoUpgradeGun"));
		Click ("YesUpdrage 1");
		Assert.Equal ("0", On ("Weapon/TxtTotalDaller text"));
		Assert.Equal (10, PlayerPrefs.GetInt ("PlusRange0"));
		Assert.Equal (2, PlayerPrefs.GetInt ("upgrade0"));
		Assert.Equal ("shown", On ("Weapon/CUpdrage2"));
		Assert.Equal ("150", On ("Weapon/CTxtupgradePrice text"));
	}

	[Fact]
	public void UpgradesPriceByLevelSaveStepTimesLevelAndStopAfterLevelThree()
	{
		Start ();
		// SetInt writes the file at once, and the menu reads 1000 cash when the shop opens.
		PlayerPrefs.SetInt ("TotalDoller", 1000);
		Click ("Open_Waapon");
		for (int level = 1; level < 4; level++) {
			Assert.Equal ("shown", On ("Weapon/upgrade"));
			Click ("WeaponUpgrade 1", "YesUpdrage 1");
			Assert.Equal (10 * level, PlayerPrefs.GetInt ("PlusRange0"));
			Assert.Equal (6 * level, PlayerPrefs.GetInt ("PlusDamage0"));
		}
		// The three upgrades cost 100, 150 and 200, so 1000 − 450 = 550 is left; at level 4 the
		// upgrade button hides.
		Assert.Equal (550, PlayerPrefs.GetInt ("TotalDoller"));
		Assert.Equal (4, PlayerPrefs.GetInt ("upgrade0"));
		Assert.Equal ("hidden", On ("Weapon/upgrade"));
	}

	[Fact]
	public void GrenadesAndArmorAreBoughtForCashAndTheirCountsKept()
	{
		Start ();
		Click ("Open_Waapon", "openOtherItem grenade");
		Assert.Equal ("GRENADE", On ("Weapon/TxtGunName text"));
		Assert.Equal ("shown", On ("Weapon/CGarnade"));
		Assert.Equal ("20", On ("Weapon/ItemUpgrade/price text"));
		Click ("Buy_OtherItem");
		Assert.Equal ("shown", On ("Weapon/SWantoBuyOtherItem/Panel/Grenade"));
		Click ("YesBuyOtherItem", "openOtherItem armor", "Buy_OtherItem", "YesBuyOtherItem");
		// grenadePrice 20 plus ArmorPrice 30 leave 100 − 50 = 50. The counts are read after the
		// shop is left and opened again.
		Assert.Equal ("50", On ("Weapon/TxtTotalDaller text"));
		Click ("ShoptoMenu", "Open_Waapon");
		Assert.Equal ("1", On ("Weapon/TxtTotalGarnade text"));
		Assert.Equal ("1", On ("Weapon/TxtTotalArmor text"));
	}

	[Fact]
	public void UpgradingAnItemChargesMedalsAndRaisesItsLevel()
	{
		Start ();
		Click ("Open_Waapon", "openOtherItem armor", "ItemUpgrade");
		Assert.Equal ("shown", On ("Weapon/SWantoUpgradeItem"));
		Click ("YesUpgradeItem");
		// The armor upgrade charges OtherItemPrice[1] = 20 medals (100 → 80), and the next price
		// shows OtherItemPrice[2] = 30.
		Assert.Equal ("80", On ("Weapon/TxtTotalMedal text"));
		Assert.Equal (2, PlayerPrefs.GetInt ("upgradearmor"));
		Assert.Equal ("30", On ("Weapon/ItemUpgrade/price text"));
		Assert.Equal ("shown", On ("Weapon/CUpdrage2"));
	}

	[Fact]
	public void QuestRewardPaysMedalsAndCountsDownOpenQuests()
	{
		Start ();
		// The count of open quests is shown with two digits.
		Assert.Equal ("03", On ("TextTotalQuest text"));
		// Quest2's Price slider is 20, so medals go from 100 to 120; the restart below shows the
		// count stays down, since TaskCompleted2 is saved.
		Click ("QuestTaskComplete Quest2");
		Assert.Equal ("120", On ("Quest/TxtMedal text"));
		Assert.Equal (1, PlayerPrefs.GetInt ("TaskCompleted2"));
		Assert.Equal ("02", On ("TextTotalQuest text"));
		Start ();
		Assert.Equal ("02", On ("TextTotalQuest text"));
	}

	[Fact]
	public void ScoreShowsTheSavedTotalsAndTimeAsMinutesAndSeconds()
	{
		Start ("Total Enemies Kills In All Missions: 12", "Total HeadShot: 4", "Total Time Played: 125");
		Click ("MenuToScore");
		Assert.Equal ("12", On ("Score/TxtKill text"));
		Assert.Equal ("4", On ("Score/TxtHeadshot text"));
		Assert.Equal ("100", On ("Score/TxtMedal text"));
		// 125 seconds are 2 minutes and 5 seconds.
		Assert.Equal ("02:05", On ("Score/TxtTotalTime text"));
	}

	[Fact]
	public void LabelsRefreshAndLeavingTheShopHidesTheGun()
	{
		Start ("TotalGarnade: 3", "TotalArmor: 2");
		Click ("ResetDoler");
		Assert.Equal ("100", On ("Store/TxtCash text"));
		Assert.Equal ("3", On ("Weapon/TxtTotalGarnade text"));
		Assert.Equal ("2", On ("Weapon/TxtTotalArmor text"));
		Click ("Open_Waapon", "ShoptoMenu");
		Assert.Equal ("hidden", On ("Weapon/Gun0"));
		Click ("SelectGun 1", "ShoptoStores");
		Assert.Equal ("hidden", On ("Weapon/Gun1"));
	}

	[Fact]
	public void TutorialBuysChargeCashAndMedals()
	{
		Start ();
		Click ("Open_Waapon", "Tutorial_Gun1", "Tutorial_Gun2");
		Assert.Equal ("0", On ("Weapon/TxtTotalDaller text"));
		Assert.Equal ("0", On ("Weapon/TxtTotalMedal text"));
		Assert.Equal (0, PlayerPrefs.GetInt ("TotalDoller"));
		Assert.Equal (0, PlayerPrefs.GetInt ("TotalMedal"));
		// Select_Sc_Sec is the sprite that Fill made for the menu field of that name.
		Assert.Equal ("Select_Sc_Sec", On ("Weapon/secondary sprite"));
	}

	[Fact]
	public void CounterAnimationCountsTheLabelWithSoundAndBump()
	{
		Start ();
		// Called directly rather than through Host.Run, so no frames run yet; Host.Find resolves
		// the bare name "Quest3".
		menu.QuestTaskComplete (Host.Find ("Quest3"));
		Assert.True (menu.counting.isPlaying);
		// Ten frames are fewer than the count needs, so the label must be partway between 100 and
		// 130. The bump lasts 0.25 s, 15 frames of 1/60 s, so it is still playing.
		for (int frame = 0; frame < 10; frame++) {
			Engine.Frame ();
		}
		Assert.InRange (int.Parse (On ("Quest/TxtMedal text")), 101, 129);
		Assert.True (menu.GetComponent<MM_Animation> ().QuestMedal.isPlaying);
		Host.Settle ();
		// Quest3 pays its Price of 30, and when the count ends the sound stops.
		Assert.Equal ("130", On ("Quest/TxtMedal text"));
		Assert.False (menu.counting.isPlaying);
	}

	[Fact]
	public void AdsShowOnTheFirstCallAndEveryFourthAcrossScenes()
	{
		// Ads_fre is static, so it has to be set before the scene loads.
		MM_manager.Ads_fre = 4;
		Start ();
		string shown = string.Empty;
		for (int call = 1; call <= 5; call++) {
			if (call == 3) {
				// Reloading before the third call checks that the ad count survives a new scene.
				Start ();
			}
			// Only the text printed by this click is searched.
			int before = output.ToString ().Length;
			Click ("ShowInterStitial");
			shown += output.ToString ().Substring (before).Contains ("Interstitial") ? "y" : "n";
		}
		Assert.Equal ("ynnny", shown);
	}

	[Fact]
	public void ShareSendsTheGamesNameAndTheBody()
	{
		Start ();
		Click ("ShareLink Come and play");
		// The Android bridge records each call on the intent, and GetStatic returns a string
		// field's own name, so ACTION_SEND and EXTRA_SUBJECT appear as names.
		Assert.Contains ("setAction(ACTION_SEND), setType(text/plain), putExtra(EXTRA_SUBJECT, Sniper Shooter), putExtra(EXTRA_TEXT, Come and play)", output.ToString ());
	}

	[Fact]
	public void ExitQuitsAndLinksOpen()
	{
		bool quit = false;
		Action quitting = () => quit = true;
		Application.quitting += quitting;
		Start ();
		Click ("openurl http://localhost/rate", "exitGame");
		// Unsubscribed before the asserts, so a failing assert cannot leave the handler on the
		// static event for later tests.
		Application.quitting -= quitting;
		Assert.Contains ("OpenURL: http://localhost/rate", output.ToString ());
		Assert.True (quit);
	}
}
