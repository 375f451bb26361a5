/*
 * Tests the plane menu scene. "Canvas.*" commands reach PlaneSelection and "Shop.*" commands reach
 * ShoppingPanelScript. The tests expect ownership to be stored as "true" or "false" strings in
 * "PlaneNAvailable", the number of bought planes in "PlanesBought" and the shop's money in
 * "EarnedItems".
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The plane menu scene: the plane picker and the plane shop.
/// </summary>
public class PlaneMenuTests : SceneTests {

	[Fact]
	public void PlaneMenuOffersOnlyOwnedPlanesBothWays ()
	{
		// Plane 3 is owned and plane 2 is not, so the picker goes from plane 1 to plane 3 in both
		// directions.
		PlayerPrefs.SetString ("Plane3Available", "true");
		PlayerPrefs.SetInt ("PlanesBought", 1);
		Load ("PlaneMenu");
		Assert.Equal ("true", PlayerPrefs.GetString ("Plane1Available"));
		Assert.Equal ("false", PlayerPrefs.GetString ("Plane2Available"));
		Assert.Equal ("true", PlayerPrefs.GetString ("Plane3Available"));
		Assert.True (On ("Plane1") && On ("ButtonPlaneChange") && On ("ShopButton"));
		Assert.False (On ("ShoppingPanel") || On ("ShopPlanes"));

		scene.Run ("Canvas.NextPlane");
		Assert.True (On ("Plane3"));
		Assert.False (On ("Plane1"));
		Assert.Equal ("Passenger\nPlane", Text ("PlaneName"));
		Assert.Equal (3, PlayerPrefs.GetInt ("PlaneType"));

		scene.Run ("Canvas.NextPlane");
		Assert.True (On ("Plane1"));
		scene.Run ("Canvas.PreviousPlane");
		Assert.True (On ("Plane3"));

		scene.Run ("Canvas.GotoShop");
		Assert.True (On ("ShoppingPanel") && On ("ShopPlanes"));
		Assert.False (On ("AvailablePlanes") || On ("PlaneSelectionPanel"));
		scene.Run ("Canvas.GoBack");
		Assert.True (On ("MainMenuPanel"));
		Assert.Contains ("LevelSelectionScene", Printed (() => scene.Run ("Canvas.GotoNextScene")));
	}

	[Fact]
	public void ShopButtonHidesOnceEveryPlaneIsBought ()
	{
		// Seven bought planes hide the shop button.
		PlayerPrefs.SetInt ("PlanesBought", 7);
		Load ("PlaneMenu");
		Assert.False (On ("ShopButton"));
	}

	[Fact]
	public void ShopShowsPricesAndNamesAndSellsAPlaneToTheMenu ()
	{
		PlayerPrefs.SetInt ("EarnedItems", 500);
		Load ("PlaneMenu");
		Assert.Equal ("0", Text ("PriceTag"));
		Assert.Equal ("C-130", Text ("ShopPlaneName"));
		// Previous from the first shop plane wraps round to Hercules, priced 500.
		scene.Run ("Shop.PreviousPlane");
		Assert.Equal ("500", Text ("PriceTag"));
		Assert.Equal ("Hercules", Text ("ShopPlaneName"));
		scene.Run ("Shop.NextPlane");
		Assert.Equal ("0", Text ("PriceTag"));

		// Five Next clicks from the first plane reach Corsair at 350. Buying it from 500 leaves
		// 150, shown as " : 150".
		for (int i = 0; i < 5; i++)
			scene.Run ("Shop.NextPlane");
		Assert.Equal ("350", Text ("PriceTag"));
		Assert.Equal ("Corsair", Text ("ShopPlaneName"));
		Assert.False (On ("ButtonPlaneChange"));
		scene.Run ("Shop.BuythisPlane");
		Assert.Equal (" : 150", Text ("EarnedItems"));
		Assert.Equal (150, PlayerPrefs.GetInt ("EarnedItems"));
		Assert.Equal (1, PlayerPrefs.GetInt ("PlanesBought"));
		Assert.True (On ("ButtonPlaneChange"));

		// The picker now reaches the newly bought Plane6 straight from Plane1.
		scene.Run ("Canvas.NextPlane");
		Assert.True (On ("Plane6"));
		Assert.Equal ("Corsair", Text ("PlaneName"));
	}

	[Fact]
	public void ShopNeedsMoreItemsThanThePrice ()
	{
		// 100 is less than the price of the shop's second plane, so buying it changes neither
		// ownership, money nor count.
		PlayerPrefs.SetInt ("EarnedItems", 100);
		Load ("PlaneMenu");
		scene.Run ("Shop.NextPlane");
		scene.Run ("Shop.BuythisPlane");
		Assert.Equal ("false", PlayerPrefs.GetString ("Plane2Available"));
		Assert.Equal (100, PlayerPrefs.GetInt ("EarnedItems"));
		Assert.Equal (0, PlayerPrefs.GetInt ("PlanesBought"));
	}
}
