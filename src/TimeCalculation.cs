/*
 * Times the current level and, on success, records and shows a best time. Update adds frame time
 * to TimeVal while the game is not paused and shows the whole seconds as minutes and seconds. The
 * success block runs only once, on the first frame on which GamePlayController.isSuccess is true,
 * and the once flag guards it. The level number comes from GameModeSelection's sample when
 * IsTesting is set, and otherwise from the saved "level"; it picks which "BestTimeL" key is
 * compared.
 */
using UnityEngine;

public class TimeCalculation : MonoBehaviour {

	/// <summary>
	/// TimeVal holds seconds with fractions, and TimeInt is that value truncated to whole seconds.
	/// </summary>
	private float TimeVal;
	private int TimeInt;

	private int level;

	public UnityEngine.UI.Text CurrentTime;
	public UnityEngine.UI.Text ThisLevelsTime;
	public UnityEngine.UI.Text PreviousBestTime;

	/// <summary>
	/// Holds the best time stored before this run is saved, so the reward check at the end compares
	/// against the old record.
	/// </summary>
	private int BestTimeOfLevel;

	private bool once = true;

	// Use this for initialization
	void Start () 
	{
		// GameModeSelection must be on the same object. The level it yields decides which of the
		// fourteen best-time keys is used.
		if (GetComponent<GameModeSelection>().IsTesting == true) 
		{
			level = GetComponent<GameModeSelection> ().sample;
		} else  
		{
			level = PlayerPrefs.GetInt ("level");
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (CanvasController.isPaused == false) {
			
			// The clock goes up by the frame's time, scaled by timeScale, so while timeScale is 0
			// the clock stands still.
			TimeVal += Time.deltaTime;

			TimeInt = (int)TimeVal;

			// Pads seconds under ten with a zero: 65 seconds shows as "1:05" and 75 as "1:15".
			// Minutes are not padded.
			if (TimeInt % 60 < 10) {
				CurrentTime.text = TimeInt / 60 + ":0" + TimeInt % 60;
			} else {
				CurrentTime.text = TimeInt / 60 + ":" + TimeInt % 60;
			}

		}


		if ((once == true) && GamePlayController.isSuccess == true) {

			once = false;

			// For levels 1 to 14, a stored 0 means no record yet, so the run is saved; otherwise
			// it is saved only when it is strictly faster. A level outside 1 to 14 leaves
			// BestTimeOfLevel at 0 and saves nothing.
			switch (level) {

			case 1:
				BestTimeOfLevel = PlayerPrefs.GetInt ("BestTimeL1");
				if (PlayerPrefs.GetInt ("BestTimeL1") > TimeInt || PlayerPrefs.GetInt ("BestTimeL1") == 0) {
					PlayerPrefs.SetInt ("BestTimeL1", TimeInt);
					PlayerPrefs.Save ();
				}
				break;
			case 2:
				BestTimeOfLevel = PlayerPrefs.GetInt ("BestTimeL2");
				print (BestTimeOfLevel);
				if (PlayerPrefs.GetInt ("BestTimeL2") > TimeInt || PlayerPrefs.GetInt ("BestTimeL2") == 0) {
					PlayerPrefs.SetInt ("BestTimeL2", TimeInt);
					PlayerPrefs.Save ();
				}
				break;
			case 3:
				BestTimeOfLevel = PlayerPrefs.GetInt ("BestTimeL3");
				if (PlayerPrefs.GetInt ("BestTimeL3") > TimeInt || PlayerPrefs.GetInt ("BestTimeL3") == 0) {
					PlayerPrefs.SetInt ("BestTimeL3", TimeInt);
					PlayerPrefs.Save ();
				}
				break;
			case 4:
				BestTimeOfLevel = PlayerPrefs.GetInt ("BestTimeL4");
				if (PlayerPrefs.GetInt ("BestTimeL4") > TimeInt || PlayerPrefs.GetInt ("BestTimeL4") == 0) {
					PlayerPrefs.SetInt ("BestTimeL4", TimeInt);
					PlayerPrefs.Save ();
				}
				break;
			case 5:
				BestTimeOfLevel = PlayerPrefs.GetInt ("BestTimeL5");
				if (PlayerPrefs.GetInt ("BestTimeL5") > TimeInt || PlayerPrefs.GetInt ("BestTimeL5") == 0) {
					PlayerPrefs.SetInt ("BestTimeL5", TimeInt);
					PlayerPrefs.Save ();
				}
				break;
			case 6:
				BestTimeOfLevel = PlayerPrefs.GetInt ("BestTimeL6");
				if (PlayerPrefs.GetInt ("BestTimeL6") > TimeInt || PlayerPrefs.GetInt ("BestTimeL6") == 0) {
					PlayerPrefs.SetInt ("BestTimeL6", TimeInt);
					PlayerPrefs.Save ();
				}
				break;
			case 7:
				BestTimeOfLevel = PlayerPrefs.GetInt ("BestTimeL7");
				if (PlayerPrefs.GetInt ("BestTimeL7") > TimeInt || PlayerPrefs.GetInt ("BestTimeL7") == 0) {
					PlayerPrefs.SetInt ("BestTimeL7", TimeInt);
					PlayerPrefs.Save ();
				}
				break;
			case 8:
				BestTimeOfLevel = PlayerPrefs.GetInt ("BestTimeL8");
				if (PlayerPrefs.GetInt ("BestTimeL8") > TimeInt || PlayerPrefs.GetInt ("BestTimeL8") == 0) {
					PlayerPrefs.SetInt ("BestTimeL8", TimeInt);
					PlayerPrefs.Save ();
				}
				break;
			case 9:
				BestTimeOfLevel = PlayerPrefs.GetInt ("BestTimeL9");
				if (PlayerPrefs.GetInt ("BestTimeL9") > TimeInt || PlayerPrefs.GetInt ("BestTimeL9") == 0) {
					PlayerPrefs.SetInt ("BestTimeL9", TimeInt);
					PlayerPrefs.Save ();
				}
				break;
			case 10:
				BestTimeOfLevel = PlayerPrefs.GetInt ("BestTimeL10");
				if (PlayerPrefs.GetInt ("BestTimeL10") > TimeInt || PlayerPrefs.GetInt ("BestTimeL10") == 0) {
					PlayerPrefs.SetInt ("BestTimeL10", TimeInt);
					PlayerPrefs.Save ();
				}
				break;
			case 11:
				BestTimeOfLevel = PlayerPrefs.GetInt ("BestTimeL11");
				if (PlayerPrefs.GetInt ("BestTimeL11") > TimeInt || PlayerPrefs.GetInt ("BestTimeL11") == 0) {
					PlayerPrefs.SetInt ("BestTimeL11", TimeInt);
					PlayerPrefs.Save ();
				}
				break;
			case 12:
				BestTimeOfLevel = PlayerPrefs.GetInt ("BestTimeL12");
				if (PlayerPrefs.GetInt ("BestTimeL12") > TimeInt || PlayerPrefs.GetInt ("BestTimeL12") == 0) {
					PlayerPrefs.SetInt ("BestTimeL12", TimeInt);
					PlayerPrefs.Save ();
				}
				break;
			case 13:
				BestTimeOfLevel = PlayerPrefs.GetInt ("BestTimeL13");
				if (PlayerPrefs.GetInt ("BestTimeL13") > TimeInt || PlayerPrefs.GetInt ("BestTimeL13") == 0) {
					PlayerPrefs.SetInt ("BestTimeL13", TimeInt);
					PlayerPrefs.Save ();
				}
				break;
			case 14:
				BestTimeOfLevel = PlayerPrefs.GetInt ("BestTimeL14");
				if (PlayerPrefs.GetInt ("BestTimeL14") > TimeInt || PlayerPrefs.GetInt ("BestTimeL14") == 0) {
					PlayerPrefs.SetInt ("BestTimeL14", TimeInt);
					PlayerPrefs.Save ();
				}
				break;

			}


			if (TimeInt % 60 < 10) {

				ThisLevelsTime.text = "Your Time: " + TimeInt / 60 + ":0" + TimeInt % 60;

			} else {

				ThisLevelsTime.text = "Your Time: " + TimeInt / 60 + ":" + TimeInt % 60;

			}



			// With no earlier record, the run's own time is shown as the best.
			if (BestTimeOfLevel == 0) {

				if (TimeInt % 60 < 10) {

					PreviousBestTime.text = "Best Time: " + TimeInt / 60 + ":0" + TimeInt % 60;

				} else {

					PreviousBestTime.text = "Best Time: " + TimeInt / 60 + ":" + TimeInt % 60;

				}

			} else {

				if (BestTimeOfLevel % 60 < 10) {

					PreviousBestTime.text = "Best Time: " + BestTimeOfLevel / 60 + ":0" + BestTimeOfLevel % 60;

				} else {

					PreviousBestTime.text = "Best Time: " + BestTimeOfLevel / 60 + ":" + BestTimeOfLevel % 60;

				}
			}


			//Rewards for truck parking
			if (BestTimeOfLevel > TimeInt) 
			{
				// Five coins are added only when the old record was beaten: an old best of 90 and
				// a run of 80 earn 5. A first clear, where the old value is 0, earns nothing.
				PlayerPrefs.SetInt ("EarnedCoins", PlayerPrefs.GetInt ("EarnedCoins") + 5);
			}
		}

	}
}
