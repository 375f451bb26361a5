/*
 * Tests the main menu scene by clicking its buttons with "Canvas.Method" commands and checking
 * which objects are on, the Text values, the materials and PlayerPrefs. Every test starts from
 * empty PlayerPrefs, and values set before Load are what the scripts read during Awake and Start.
 * Printed catches the console lines of AdsManager, Application and SocialNetworks to check ads,
 * scene loads and links.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>
/// The main menu scene: trucks, buying, sound, exit prompt, sharing, coins, materials and steering.
/// </summary>
public class MainMenuTests : SceneTests {

	[Fact]
	public void MainMenuOpensWithSavedTrucksCoinsSoundOnAndBanner ()
	{
		// 42 coins, truck 3 owned, sound saved off and audio paused. The menu is still expected to
		// open with sound on and to save 1.
		PlayerPrefs.SetInt ("EarnedCoins", 42);
		PlayerPrefs.SetInt ("Truck3Avialable", 1);
		PlayerPrefs.SetInt ("sound", 0);
		AudioListener.pause = true;

		Assert.Contains ("banner", Printed (() => Load ("MainMenu")));
		Assert.Equal ("$:42", Text ("Coins"));
		Assert.True (On ("MainMenuPanel") && On ("Truck1") && On ("Stats1") && On ("soundOff"));
		Assert.False (On ("Truck2") || On ("Stats2") || On ("soundOn") || On ("Exit_box") || On ("CarSeletionPanel"));
		Assert.Equal (1, PlayerPrefs.GetInt ("sound"));
		Assert.False (AudioListener.pause);

		// Two Next clicks from truck 1 reach truck 3, which is owned, so no buy button is shown.
		scene.Run ("Canvas.Next_Vehicle");
		scene.Run ("Canvas.Next_Vehicle");
		Assert.True (On ("Truck3"));
		Assert.False (On ("BuyButton"));
	}

	[Fact]
	public void TruckChoiceShowsTheTruckItsStatsAndPriceAndSavesIt ()
	{
		Load ("MainMenu");
		scene.Run ("Canvas.Play");
		Assert.True (On ("CarSeletionPanel"));
		Assert.False (On ("MainMenuPanel"));

		scene.Run ("Canvas.Next_Vehicle");
		Assert.True (On ("Truck2") && On ("Stats2") && On ("BuyButton"));
		Assert.False (On ("Truck1") || On ("Stats1"));
		Assert.Equal ("300", Text ("Price"));
		// VehicleType counts from 1, so the second truck saves 2.
		Assert.Equal (2, PlayerPrefs.GetInt ("VehicleType"));

		scene.Run ("Canvas.GoBackToMenu");
		Assert.True (On ("MainMenuPanel"));
		Assert.False (On ("CarSeletionPanel"));
		// Application.LoadLevel prints the scene name, which is what this check finds.
		Assert.Contains ("LevelSelection", Printed (() => scene.Run ("Canvas.GoToLevelSelection")));
	}

	[Fact]
	public void TruckChoiceWrapsAroundBothWays ()
	{
		Load ("MainMenu");
		// Previous from truck 1 wraps to truck 4, priced 800, and Next from truck 4 wraps back to
		// truck 1.
		scene.Run ("Canvas.Prev_Vehicle");
		Assert.True (On ("Truck4") && On ("Stats4"));
		Assert.False (On ("Truck1"));
		Assert.Equal ("800", Text ("Price"));
		Assert.Equal (4, PlayerPrefs.GetInt ("VehicleType"));

		scene.Run ("Canvas.Next_Vehicle");
		Assert.True (On ("Truck1"));
		Assert.False (On ("Truck4") || On ("BuyButton"));
		Assert.Equal (1, PlayerPrefs.GetInt ("VehicleType"));
	}

	[Fact]
	public void BuyingATruckNeedsAtLeastItsPrice ()
	{
		PlayerPrefs.SetInt ("EarnedCoins", 299);
		Load ("MainMenu");
		scene.Run ("Canvas.Next_Vehicle");
		scene.Run ("Canvas.BuyThisItem");
		Assert.True (On ("BuyButton"));
		Assert.Equal ("$:299", Text ("Coins"));
		Assert.Equal (0, PlayerPrefs.GetInt ("Truck2Avialable"));

		// Changed straight in PlayerPrefs between commands. With exactly 300 coins the buy
		// succeeds and leaves 0.
		PlayerPrefs.SetInt ("EarnedCoins", 300);
		scene.Run ("Canvas.BuyThisItem");
		Assert.False (On ("BuyButton"));
		Assert.Equal ("$:0", Text ("Coins"));
		Assert.Equal (1, PlayerPrefs.GetInt ("Truck2Avialable"));
	}

	[Fact]
	public void SoundTurnsOffAndOnAgain ()
	{
		Load ("MainMenu");
		scene.Run ("Canvas.Sound");
		Assert.True (On ("soundOn") && AudioListener.pause);
		Assert.False (On ("soundOff"));
		Assert.Equal (0, PlayerPrefs.GetInt ("sound"));

		scene.Run ("Canvas.Sound");
		Assert.True (On ("soundOff"));
		Assert.False (On ("soundOn") || AudioListener.pause);
		Assert.Equal (1, PlayerPrefs.GetInt ("sound"));
	}

	[Fact]
	public void EscapeInTheMenuAsksBeforeQuitting ()
	{
		Load ("MainMenu");
		// The key is up for one frame only, and in that frame the menu shows an interstitial and
		// the exit box.
		Assert.Contains ("interstitial", Printed (() => scene.Run ("key Escape")));
		Assert.True (On ("Exit_box"));
		Assert.False (On ("MainMenuPanel"));

		scene.Run ("Canvas.ExitNo");
		Assert.True (On ("MainMenuPanel"));
		Assert.False (On ("Exit_box"));

		scene.Run ("Canvas.Play");
		// With the truck selection panel open, Escape does not show the exit box.
		scene.Run ("key Escape");
		Assert.False (On ("Exit_box"));

		bool quit = false;
		Action onQuit = () => quit = true;
		// Removed in finally because the static event outlives this test and would otherwise fire
		// in later ones.
		Application.quitting += onQuit;
		try {
			scene.Run ("Canvas.ExitYes");
		} finally {
			Application.quitting -= onQuit;
		}
		Assert.True (quit);
	}

	[Fact]
	public void ShareAndMoreOpenTheStorePages ()
	{
		Load ("MainMenu");
		// Each button's link is found in what it prints.
		Assert.Contains ("details?id=com.examplestudio.truck.parking.free", Printed (() => scene.Run ("Canvas.Share")));
		Assert.Contains ("developer?id=Example+Studio", Printed (() => scene.Run ("Canvas.More")));
	}

	[Fact]
	public void FreeCoinsBuyATruckAndResetAllTakesCoinsAndTrucksBack ()
	{
		Load ("MainMenu");
		scene.Run ("Canvas.Next_Vehicle");
		// Free coins give 10000, so buying the 300 truck leaves 9700. ResetAll then clears both
		// the coins and the truck.
		scene.Run ("Canvas.GetFreeCoins");
		Assert.Equal ("$:10000", Text ("Coins"));
		scene.Run ("Canvas.BuyThisItem");
		Assert.Equal ("$:9700", Text ("Coins"));
		Assert.False (On ("BuyButton"));

		scene.Run ("Canvas.ResetAll");
		Assert.Equal ("$:0", Text ("Coins"));
		Assert.True (On ("BuyButton"));
		Assert.Equal (0, PlayerPrefs.GetInt ("EarnedCoins"));
		Assert.Equal (0, PlayerPrefs.GetInt ("Truck2Avialable"));
	}

	[Fact]
	public void TruckBodyFollowsTheSavedDesignInTheMenu ()
	{
		// Design 5 is expected to give "car_body 5", and design 9 to fall back to "car_body 1".
		PlayerPrefs.SetInt ("CarDesign", 5);
		Load ("MainMenu");
		Assert.Equal ("car_body 5", Material ("Truck1"));

		PlayerPrefs.SetInt ("CarDesign", 9);
		// "frames 0" runs exactly one frame, so the truck's script can pick up the new design.
		scene.Run ("frames 0");
		Assert.Equal ("car_body 1", Material ("Truck1"));
	}

	[Fact]
	public void TruckBodyKeepsItsDesignOutsideTheMenu ()
	{
		PlayerPrefs.SetInt ("CarDesign", 3);
		// In the Level scene a change to CarDesign after loading does not alter the body.
		Load ("Level");
		PlayerPrefs.SetInt ("CarDesign", 4);
		scene.Run ("frames 0");
		Assert.Equal ("car_body 3", Material ("Truck"));
	}

	[Fact]
	public void SteeringModeIsChosenAndSaved ()
	{
		// Set to Tilt before loading, but the menu is expected to start again on Buttons.
		PlayerPrefs.SetString ("SteerControl", "Tilt");
		Load ("MainMenu");
		Assert.Equal ("Buttons", PlayerPrefs.GetString ("SteerControl"));

		scene.Run ("Canvas.SelectTilt");
		Assert.True (On ("TiltOn"));
		Assert.False (On ("ButtonOn") || On ("SteerOn"));
		Assert.Equal ("Tilt", PlayerPrefs.GetString ("SteerControl"));

		scene.Run ("Canvas.SelectSteering");
		Assert.True (On ("SteerOn"));
		Assert.False (On ("TiltOn"));
		Assert.Equal ("Steering", PlayerPrefs.GetString ("SteerControl"));

		scene.Run ("Canvas.SelectButton");
		Assert.True (On ("ButtonOn"));
		Assert.False (On ("SteerOn"));
		Assert.Equal ("Buttons", PlayerPrefs.GetString ("SteerControl"));

		scene.Run ("Canvas.back");
		Assert.False (On ("SettingsPanel"));
	}
}
