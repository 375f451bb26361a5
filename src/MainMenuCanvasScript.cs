/*
 * Runs the main menu: it switches between the menu, the exit prompt and the vehicle selection
 * panels, toggles sound, and lets the player cycle through four vehicles and buy locked ones with
 * saved coins. Ownership is kept in IsBought, which is loaded from and written back to
 * PlayerPrefs. CurrentVehicle indexes Vehicles, StatsImg, Prices and IsBought together, so each of
 * them needs at least four entries. Update checks the current vehicle every frame and shows either
 * the buy button with its price or no button.
 */
using UnityEngine;

public class MainMenuCanvasScript : MonoBehaviour {

	public GameObject[] Vehicles;

	public GameObject[] StatsImg;

	public GameObject MainMenuPanel;
	public GameObject Exit_box;
	public GameObject CarSeletionPanel;

	public GameObject soundOn;
	public GameObject soundOff;
		
	private int CurrentVehicle;

	public GameObject BuyButton;
	public UnityEngine.UI.Text Price;
	public UnityEngine.UI.Text Coins;

	/// <summary>
	/// Index i is vehicle i in both arrays; the first vehicle costs 0 and starts as owned.
	/// </summary>
	private int[] Prices = { 0, 300, 500, 800 };
	private int[] IsBought = { 1, 0, 0, 0 };

	void Awake () 
	{

		// Only indices 1 to 3 are read from storage, and a key never saved reads as 0, which means
		// not owned. Index 0 stays 1.
		IsBought [1] = PlayerPrefs.GetInt ("Truck2Avialable");
		IsBought [2] = PlayerPrefs.GetInt ("Truck3Avialable");
		IsBought [3] = PlayerPrefs.GetInt ("Truck4Avialable");

		// Sound is forced on every time the menu wakes, whatever value was saved before.
		PlayerPrefs.SetInt ("sound", 1);
		soundOff.SetActive (true);
		soundOn.SetActive (false);
		AudioListener.pause = false;

		// "VehicleType" is stored 1-based, so CurrentVehicle 0 is saved as 1.
		PlayerPrefs.SetInt ("VehicleType", 1);
		CurrentVehicle = 0;

		Vehicles [CurrentVehicle].SetActive (true);

		Vehicles [1].SetActive (false);
		Vehicles [2].SetActive (false);
		Vehicles [3].SetActive (false);

		StatsImg[0].SetActive(true);
		StatsImg[1].SetActive(false);
		StatsImg[2].SetActive(false);
		StatsImg[3].SetActive(false);

		Coins.text = "$:" + PlayerPrefs.GetInt ("EarnedCoins").ToString ();
	}

	void Start ()
	{
		MainMenuPanel.SetActive (true);
		Exit_box.SetActive (false);
		CarSeletionPanel.SetActive (false);


		Time.timeScale = 1f;

		AdsManager.ShowBanner ();

	}
	void Update()
	{
		// Escape opens the exit prompt only while the main menu panel is showing, so it does
		// nothing on the selection panel or on the prompt itself.
		if (Input.GetKeyUp (KeyCode.Escape) && MainMenuPanel.activeSelf == true) {

			Exit_box.SetActive (true);
			MainMenuPanel.SetActive (false);

			AdsManager.ShowUnityInterstitial ();

		}

		if (IsBought [CurrentVehicle] == 1) {

			BuyButton.SetActive (false);
		} else {

			BuyButton.SetActive (true);

			Price.text = Prices [CurrentVehicle].ToString ();
		}

	}
	public void Play()
	{
		MainMenuPanel.SetActive (false);

		CarSeletionPanel.SetActive (true);

		
	}

	public void GoToLevelSelection()
	{
		Application.LoadLevel ("LevelSelection");
	}

	public void GoBackToMenu()
	{
		CarSeletionPanel.SetActive (false);

		MainMenuPanel.SetActive (true);
	}

	public void Share()
	{
		SocialNetworks.ShareURL ("Truck Parking Driver 3D",
			"https://play.google.com/store/apps/details?id=com.examplestudio.truck.parking.free");
	}

	public void More()
	{
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example+Studio");
	}

	public void Sound()
	{
		if (PlayerPrefs.GetInt ("sound") == 1) 
		{
			AudioListener.pause = true;
			soundOff.SetActive (false);
			soundOn.SetActive (true);

			PlayerPrefs.SetInt ("sound", 0);
			PlayerPrefs.Save ();

		} else 
		{
			AudioListener.pause = false;
			soundOff.SetActive (true);
			soundOn.SetActive (false);

			PlayerPrefs.SetInt ("sound", 1);
			PlayerPrefs.Save ();
		}

	}

	public void ExitYes()
	{
		Exit_box.SetActive (false);
		Application.Quit ();
	}

	public void ExitNo()
	{
		Exit_box.SetActive (false);
		MainMenuPanel.SetActive (true);
	}

	public void Next_Vehicle()
	{

		// Wraps from 3 back to 0; the bound is fixed at 3 and is not taken from Vehicles.Length.
		if (CurrentVehicle < 3)
			CurrentVehicle++;
		else 
			CurrentVehicle = 0;
		PlayerPrefs.SetInt ("VehicleType", CurrentVehicle + 1);



		// Shows only the chosen vehicle and its stats image and hides the rest. StatsImg is
		// indexed by the same i, so it must be at least as long as Vehicles.
		for (int i = 0; i < Vehicles.Length; i++) {


			if (i != CurrentVehicle) {
				Vehicles [i].SetActive (false);
				StatsImg[i].SetActive(false);
			} else {
				Vehicles [i].SetActive (true);
				StatsImg[i].SetActive(true);
			}
		
		}


	}


	public void Prev_Vehicle()
	{


		// Wraps from 0 round to 3, so stepping back from the first vehicle lands on the fourth.
		if (CurrentVehicle > 0)
			CurrentVehicle--;
		else
			CurrentVehicle = 3;
		PlayerPrefs.SetInt ("VehicleType", CurrentVehicle + 1);


	

		for (int i = 0; i < Vehicles.Length; i++) 
		{
			if (i != CurrentVehicle) {
				Vehicles [i].SetActive (false);
				StatsImg[i].SetActive(false);
			} else {
				Vehicles [i].SetActive (true);
				StatsImg[i].SetActive(true);
			}

		}
			

			

	}

	public void BuyThisItem()
	{
		// The price may equal the balance: with 300 coins, the second vehicle costs 300 and leaves
		// 0. Nothing is written when coins fall short.
		if (Prices [CurrentVehicle] <= PlayerPrefs.GetInt ("EarnedCoins")) {

			IsBought [CurrentVehicle] = 1;

			PlayerPrefs.SetInt ("EarnedCoins", PlayerPrefs.GetInt ("EarnedCoins") - Prices [CurrentVehicle]);

			Coins.text = "$:" + PlayerPrefs.GetInt ("EarnedCoins").ToString ();

			// All three flags are saved, not just the one bought, so storage mirrors IsBought in
			// full.
			PlayerPrefs.SetInt ("Truck2Avialable", IsBought[1]);
			PlayerPrefs.SetInt ("Truck3Avialable", IsBought[2]);
			PlayerPrefs.SetInt ("Truck4Avialable", IsBought[3]);
			}


		}


	//Ultility
	public void ResetAll()
	{
		PlayerPrefs.SetInt ("EarnedCoins", 0);

		Coins.text = "$:" + PlayerPrefs.GetInt ("EarnedCoins").ToString ();

		IsBought[1] = 0;
		IsBought[2] = 0;
		IsBought[3] = 0;

		PlayerPrefs.SetInt ("Truck2Avialable", IsBought[1]);
		PlayerPrefs.SetInt ("Truck3Avialable", IsBought[2]);
		PlayerPrefs.SetInt ("Truck4Avialable", IsBought[3]);

	}

	public void GetFreeCoins()
	{

		PlayerPrefs.SetInt ("EarnedCoins", 10000);
		Coins.text = "$:" + PlayerPrefs.GetInt ("EarnedCoins").ToString ();

	}



}
