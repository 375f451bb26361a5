/*
 * Runs the plane shop. Count steps through eight prices with wrapping, and ShowPlane shows the
 * price and the name shared from PlaneSelection.PlaneNames. A purchase sets the plane's
 * availability flag to "true", raises the bought count and takes the price from the saved
 * "EarnedItems" balance.
 */
using UnityEngine;

public class ShoppingPanelScript : MonoBehaviour {

	private int[] PricesPlane = { 0, 100, 200, 250, 300, 350, 400, 500 };

	private int Count;

	public GameObject ShopButton;

	public UnityEngine.UI.Text EarnedCoins;
	public UnityEngine.UI.Text PriceTag;

	public UnityEngine.UI.Text PlaneNameLabel;

	// Use this for initialization
	void Start () {
	
		// Starting at -1 lets the first NextPlane call land on index 0 and fill both labels.
		Count = -1;
		NextPlane ();
		EarnedCoins.text = " : " + PlayerPrefs.GetInt ("EarnedItems").ToString ();

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void NextPlane()
	{
		// Wraps to 0 after the last plane, as PlaneSelection does.
		if (Count < PricesPlane.Length - 1)
			Count++;
		else
			Count = 0;

		ShowPlane ();
	}

	public void PreviousPlane()
	{
		if (Count > 0)
			Count--;
		else
			Count = PricesPlane.Length - 1;

		ShowPlane ();
	}

	void ShowPlane ()
	{
		PriceTag.text = PricesPlane [Count].ToString ();
		PlaneNameLabel.text = PlaneSelection.PlaneNames [Count];
	}

	public void BuythisPlane()
	{

		// The balance must be strictly above the price: with 100 saved, the plane costing 100
		// can't be bought, but with 101 it can, leaving 1.
		if (PlayerPrefs.GetInt ("EarnedItems") > PricesPlane [Count]) {

			switch (Count) {

			case (0):
				PlayerPrefs.SetString ("Plane1Available", "true");
				break;
			case (1):
				PlayerPrefs.SetString ("Plane2Available", "true");
				break;
			case (2):
				PlayerPrefs.SetString ("Plane3Available", "true");
				break;
			case (3):
				PlayerPrefs.SetString ("Plane4Available", "true");
				break;
			case (4):
				PlayerPrefs.SetString ("Plane5Available", "true");
				break;
			case (5):
				PlayerPrefs.SetString ("Plane6Available", "true");
				break;
			case (6):
				PlayerPrefs.SetString ("Plane7Available", "true");
				break;
			case (7):
				PlayerPrefs.SetString ("Plane8Available", "true");
				break;

			}

			PlayerPrefs.SetInt("PlanesBought" , PlayerPrefs.GetInt("PlanesBought") + 1);
			PlayerPrefs.SetInt ("EarnedItems", PlayerPrefs.GetInt ("EarnedItems") - PricesPlane [Count]);
			EarnedCoins.text = " : " + PlayerPrefs.GetInt ("EarnedItems").ToString ();
		
			PlayerPrefs.Save ();

		}


	}

}
