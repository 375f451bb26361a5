/*
 * Tests the Level scene with Scene commands, starting from empty PlayerPrefs, a timeScale of 1 and
 * a saved level of 3. The tests expect best times to be saved under "BestTimeL" plus that level
 * number. Frame counts are picked so the clock shows a known time, since each frame adds
 * deltaTime, a sixtieth of timeScale.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The level scene: timer, best times, the fall and the minimap camera; the saved level is 3.
/// </summary>
public class LevelTests : SceneTests {

	public LevelTests ()
	{
		// Runs after the base constructor, so its DeleteAll does not wipe this value.
		PlayerPrefs.SetInt ("level", 3);
	}

	[Fact]
	public void ParkingTheTruckShowsTheTimeAndKeepsAFirstBestTime ()
	{
		Load ("Level");
		// With the first frame and this command's own, 930 frames: 15.5 seconds at 60 a second.
		scene.Run ("frames 928");
		Assert.Equal ("0:15", Text ("CurrentTime"));

		// Ground has a Collider but not the "Player" tag, so the level is not won.
		scene.Run ("enter ParkingSpot Ground");
		Assert.Null (Text ("ThisLevelsTime"));

		scene.Run ("enter ParkingSpot Truck");
		Assert.Equal ("Your Time: 0:15", Text ("ThisLevelsTime"));
		Assert.Equal ("Best Time: 0:15", Text ("PreviousBestTime"));
		Assert.Equal (15, PlayerPrefs.GetInt ("BestTimeL3"));
		Assert.Equal (0, PlayerPrefs.GetInt ("EarnedCoins"));
	}

	/// <summary>
	/// A best time of 10 is not beaten by 15, so it is kept and no coins are given. A best time of
	/// 20 is beaten, so 15 is saved with 5 coins. Either way, the shown text is the best time from
	/// before.
	/// </summary>
	[Theory]
	[InlineData (10, 10, 0, "Best Time: 0:10")]
	[InlineData (20, 15, 5, "Best Time: 0:20")]
	public void OnlyABeatenBestTimeIsSavedAndRewarded (int before, int after, int coins, string shown)
	{
		PlayerPrefs.SetInt ("BestTimeL3", before);
		Load ("Level");
		scene.Run ("frames 928");
		scene.Run ("enter ParkingSpot Truck");
		Assert.Equal (shown, Text ("PreviousBestTime"));
		Assert.Equal (after, PlayerPrefs.GetInt ("BestTimeL3"));
		Assert.Equal (coins, PlayerPrefs.GetInt ("EarnedCoins"));
	}

	[Fact]
	public void ALevelPast14KeepsNoBestTime ()
	{
		// Set before Load so the scene's scripts read level 15.
		PlayerPrefs.SetInt ("level", 15);
		Load ("Level");
		scene.Run ("frames 928");
		scene.Run ("enter ParkingSpot Truck");
		Assert.Equal ("Best Time: 0:15", Text ("PreviousBestTime"));
		Assert.Equal (0, PlayerPrefs.GetInt ("BestTimeL15"));
	}

	[Fact]
	public void TestingModeTakesTheLevelFromSample ()
	{
		Load ("Level");
		GameModeSelection mode = scene ["Timer"].GetComponent<GameModeSelection> ();
		mode.IsTesting = true;
		mode.sample = 4;
		// Start already ran with IsTesting false in the first frame, so it is sent again to make
		// the timer take sample 4.
		scene ["Timer"].SendMessage ("Start");
		scene.Run ("frames 928");
		scene.Run ("enter ParkingSpot Truck");
		Assert.Equal (0, PlayerPrefs.GetInt ("BestTimeL3"));
		Assert.Equal (15, PlayerPrefs.GetInt ("BestTimeL4"));
	}

	[Fact]
	public void ClockPadsTheSeconds ()
	{
		Load ("Level");
		// 1 + 3928 + 1 = 3930 frames is 65.5 s, shown as "1:05". The next 600 frames bring it to
		// 75.5 s, shown as "1:15".
		scene.Run ("frames 3928");
		Assert.Equal ("1:05", Text ("CurrentTime"));
		scene.Run ("frames 599");
		Assert.Equal ("1:15", Text ("CurrentTime"));
	}

	[Fact]
	public void FallingOntoTheGroundEndsTheGameAndStopsTheClock ()
	{
		Load ("Level");
		scene.Run ("frames 100");
		// Touching the parking spot must not end the game; only Ground does.
		scene.Run ("collide Truck ParkingSpot");
		Assert.False (On ("GameOverPanel"));

		scene.Run ("collide Truck Ground");
		Assert.True (On ("GameOverPanel") && CanvasController.isPaused);
		// A timeScale of 0 makes deltaTime 0, so the clock stays put during the next 100 frames.
		Assert.Equal (0f, Time.timeScale);
		string clock = Text ("CurrentTime");
		scene.Run ("frames 100");
		Assert.Equal (clock, Text ("CurrentTime"));
	}

	[Fact]
	public void MiniMapCameraFollowsTheTruckAtItsHeight ()
	{
		Load ("Level");
		// The command's own frame lets the camera script place itself at the truck's x and z, at y
		// 2 + Height.
		scene.Run ("move Truck 10 2 20");
		Vector3 camera = scene ["MiniMapCamera"].transform.position;
		Assert.Equal (10f, camera.x);
		Assert.Equal (2f + scene ["MiniMapCamera"].GetComponent<MiniMapCameraFollow> ().Height, camera.y);
		Assert.Equal (20f, camera.z);
	}
}
