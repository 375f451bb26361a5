/*
 * Tracks which steering mode is chosen by showing exactly one of three indicator objects and
 * saving the matching word under "SteerControl". Start always resets the choice to buttons.
 */
using UnityEngine;

public class SteeringControlSelection : MonoBehaviour {
	public GameObject ButtonOn, TiltOn, SteerOn;
	public GameObject SettingsPanel;
	// Use this for initialization
	void Start () {

		ButtonOn.SetActive (true);
		SteerOn.SetActive (false);
		TiltOn.SetActive (false);

		PlayerPrefs.SetString ("SteerControl", "Buttons");
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void SelectButton()
	{
		ButtonOn.SetActive (true);
		SteerOn.SetActive (false);
		TiltOn.SetActive (false);

		PlayerPrefs.SetString ("SteerControl", "Buttons");

	}

	public void SelectTilt() 
	{

		ButtonOn.SetActive (false);
		SteerOn.SetActive (false);
		TiltOn.SetActive (true);

		PlayerPrefs.SetString ("SteerControl", "Tilt");

	}

	public void SelectSteering() 
	{

		ButtonOn.SetActive (false);
		SteerOn.SetActive (true);
		TiltOn.SetActive (false);

		PlayerPrefs.SetString ("SteerControl", "Steering");
	}


	public void back()
	{

		// Only hides the settings panel; each select method has already saved the chosen mode.
		SettingsPanel.SetActive (false);
	}



}
