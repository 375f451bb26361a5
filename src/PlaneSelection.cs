/*
 * Drives the plane selection screen. It seeds availability flags for eight planes in PlayerPrefs,
 * keeps the shown plane's index in Count, and skips locked planes as the player steps forward or
 * back. Update hides every plane except Count, sets the name label, and shows the change button
 * once the saved bought count is above zero. The chosen plane is saved 1-based as "PlaneType".
 */
using UnityEngine;

public class PlaneSelection : MonoBehaviour {

	public GameObject[] PlayerPlanes;

	private int Count;

	public GameObject PlaneSelectionPanel, ShoppingPanel, MainMenuPanel;

	public GameObject ButtonPlaneChange, ShopButton;

	public GameObject ShopPlanes;
	public GameObject AvailablePlanes;

	/// <summary>
	/// Entries are shown by Count, so there must be at least as many as PlayerPlanes. The shop
	/// shows them too.
	/// </summary>
	public static string[] PlaneNames = { "C-130", "Dassault\nFalcon 10", "Passenger\nPlane", "Bf 110", "Dornier\nDo7", "Corsair", "WorldWar \n D-47", "Hercules" };

	public UnityEngine.UI.Text PlaneNameLabel;
	// Use this for initialization
	void Start()
		
	{
		ShoppingPanel.SetActive (false);
		ShopPlanes.SetActive (false);

		// The first plane is always marked available, which also makes the skipping of locked
		// planes in NextPlane and PreviousPlane stop once it wraps to index 0.
		PlayerPrefs.SetString ("Plane1Available", "true");

		// Flags are stored as the strings "true" and "false". A key that was never saved reads as
		// an empty string and is set to "false"; a value that was already saved is kept.
		if (PlayerPrefs.GetString ("Plane2Available") == string.Empty) {
			PlayerPrefs.SetString ("Plane2Available", "false");
		}
		if (PlayerPrefs.GetString ("Plane3Available") == string.Empty) {
			PlayerPrefs.SetString ("Plane3Available", "false");
		}
		if (PlayerPrefs.GetString ("Plane4Available") == string.Empty) {
			PlayerPrefs.SetString ("Plane4Available", "false");
		}
		if (PlayerPrefs.GetString ("Plane5Available") == string.Empty) {
			PlayerPrefs.SetString ("Plane5Available", "false");
		}
		if (PlayerPrefs.GetString ("Plane6Available") == string.Empty) {
			PlayerPrefs.SetString ("Plane6Available", "false");
		}
		if (PlayerPrefs.GetString ("Plane7Available") == string.Empty) {
			PlayerPrefs.SetString ("Plane7Available", "false");
		}
		if (PlayerPrefs.GetString ("Plane8Available") == string.Empty) {
			PlayerPrefs.SetString ("Plane8Available", "false");
		}

		PlayerPrefs.SetInt ("PlaneType", 1);
		Count = 0;
		PlayerPlanes [0].SetActive (true);

		// Hides the shop once the bought count reaches the number of planes other than the first;
		// with 8 planes, that number is 7.
		if (PlayerPrefs.GetInt ("PlanesBought") >= PlayerPlanes.Length - 1) {

			ShopButton.SetActive (false);
		}

	}

	// Update is called once per frame
	void Update () 

	{

		// Planes other than Count are switched off every frame, while Count's plane is switched on
		// only by Start, NextPlane and PreviousPlane.
		for (int i = 0; i < PlayerPlanes.Length; i++) {

			if (i != Count)
				PlayerPlanes [i].SetActive (false);

		}

		PlaneNameLabel.text = PlaneNames [Count];

		//if some plane bought the show change planes button
		if (PlayerPrefs.GetInt ("PlanesBought") > 0) {
			ButtonPlaneChange.SetActive (true);
		} else
			ButtonPlaneChange.SetActive (false);

	}

	public void NextPlane()
	{

		if (Count < PlayerPlanes.Length - 1)
			Count++;
		else
			Count = 0;


		// If the new plane is locked, the method calls itself to step once more. The inner call
		// activates and saves its Count, and the outer call then does the same for that final
		// Count. Example: from index 0, with Plane2Available and Plane3Available set to "false"
		// and Plane4Available set to "true", Count goes 1, 2, 3 and stops at 3. Only cases 0 to 7
		// are checked.
		switch (Count) {

		case (0):
			if (PlayerPrefs.GetString ("Plane1Available") == "false") {
				NextPlane ();
			}
			break;
		case (1):
			if (PlayerPrefs.GetString ("Plane2Available") == "false") {
				NextPlane ();
			}
			break;
		case (2):
			if (PlayerPrefs.GetString ("Plane3Available") == "false") {
				NextPlane ();
			}
			break;
		case (3):
			if (PlayerPrefs.GetString ("Plane4Available") == "false") {
				NextPlane ();
			}
			break;
		case (4):
			if (PlayerPrefs.GetString ("Plane5Available") == "false") {
				NextPlane ();
			}
			break;
		case (5):
			if (PlayerPrefs.GetString ("Plane6Available") == "false") {
				NextPlane ();
			}
			break;
		case (6):
			if (PlayerPrefs.GetString ("Plane7Available") == "false") {
				NextPlane ();
			}
			break;
		case (7):
			if (PlayerPrefs.GetString ("Plane8Available") == "false") {
				NextPlane ();
			}
			break;

		}

		PlayerPlanes [Count].SetActive (true);
		PlayerPrefs.SetInt ("PlaneType", Count + 1);

	}

	public void PreviousPlane()
	{
		// Stepping back from 0 wraps to the last plane, and locked planes are skipped the same way
		// as in NextPlane.
		if (Count > 0) {
			Count--;
		} else 
			Count = PlayerPlanes.Length - 1;

		

		switch (Count) {

		case (0):
			if (PlayerPrefs.GetString ("Plane1Available") == "false") {
				PreviousPlane ();
			}
			break;
		case (1):
			if (PlayerPrefs.GetString ("Plane2Available") == "false") {
				PreviousPlane ();
			}
			break;
		case (2):
			if (PlayerPrefs.GetString ("Plane3Available") == "false") {
				PreviousPlane ();
			}
			break;
		case (3):
			if (PlayerPrefs.GetString ("Plane4Available") == "false") {
				PreviousPlane ();
			}
			break;
		case (4):
			if (PlayerPrefs.GetString ("Plane5Available") == "false") {
				PreviousPlane ();
			}
			break;
		case (5):
			if (PlayerPrefs.GetString ("Plane6Available") == "false") {
				PreviousPlane ();
			}
			break;
		case (6):
			if (PlayerPrefs.GetString ("Plane7Available") == "false") {
				PreviousPlane ();
			}
			break;
		case (7):
			if (PlayerPrefs.GetString ("Plane8Available") == "false") {
				PreviousPlane ();
			}
			break;

		}

		PlayerPlanes [Count].SetActive (true);
		PlayerPrefs.SetInt ("PlaneType", Count + 1);

	}
	public void GotoNextScene(){
		Application.LoadLevel ("LevelSelectionScene");
	}

	public void GotoShop()
	{
		AvailablePlanes.SetActive (false);
		PlaneSelectionPanel.SetActive (false);
		ShoppingPanel.SetActive (true);
		ShopPlanes.SetActive (true);
	}

	public void GoBack()
	{
		MainMenuPanel.SetActive (true);
		PlaneSelectionPanel.SetActive (false);
	}
}
