/*
 * Picks a body material for this object's renderer from the saved "CarDesign" integer, loading one
 * of eight materials from the Resources folder. Start applies it once. Update applies it again on
 * every frame while scene index 0 is loaded, so a change to the saved value shows there at once.
 */
using UnityEngine;

public class ChangeVehicleMaterial : MonoBehaviour {

	private Material CarMaterial;

	// Use this for initialization
	void Start () {

		// Values 1 to 8 map to the matching "car_body N" material. Any other value, including 0
		// when the key has never been saved, falls back to body 1.
		switch (PlayerPrefs.GetInt ("CarDesign")) {

		case (1):
			CarMaterial = (Resources.Load ("CarMaterials/car_body 1") as Material);
			break;
		case (2):
			CarMaterial = (Resources.Load ("CarMaterials/car_body 2") as Material);
			break;
		case (3):
			CarMaterial = (Resources.Load ("CarMaterials/car_body 3") as Material);
			break;
		case (4):
			CarMaterial = (Resources.Load ("CarMaterials/car_body 4") as Material);
			break;
		case (5):
			CarMaterial = (Resources.Load ("CarMaterials/car_body 5") as Material);
			break;
		case (6):
			CarMaterial = (Resources.Load ("CarMaterials/car_body 6") as Material);
			break;
		case (7):
			CarMaterial = (Resources.Load ("CarMaterials/car_body 7") as Material);
			break;
		case (8):
			CarMaterial = (Resources.Load ("CarMaterials/car_body 8") as Material);
			break;
		default:
			CarMaterial = (Resources.Load ("CarMaterials/car_body 1") as Material);
			break;
		}

		GetComponent<Renderer>().material = CarMaterial;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// The choice is re-read only in scene index 0, and there it is reloaded and reassigned
		// every frame rather than only when the saved value changes.
		if (Application.loadedLevel == 0) 
		{
			switch (PlayerPrefs.GetInt ("CarDesign")) {

			case (1):
				CarMaterial = (Resources.Load ("CarMaterials/car_body 1") as Material);
				break;
			case (2):
				CarMaterial = (Resources.Load ("CarMaterials/car_body 2") as Material);
				break;
			case (3):
				CarMaterial = (Resources.Load ("CarMaterials/car_body 3") as Material);
				break;
			case (4):
				CarMaterial = (Resources.Load ("CarMaterials/car_body 4") as Material);
				break;
			case (5):
				CarMaterial = (Resources.Load ("CarMaterials/car_body 5") as Material);
				break;
			case (6):
				CarMaterial = (Resources.Load ("CarMaterials/car_body 6") as Material);
				break;
			case (7):
				CarMaterial = (Resources.Load ("CarMaterials/car_body 7") as Material);
				break;
			case (8):
				CarMaterial = (Resources.Load ("CarMaterials/car_body 8") as Material);
				break;
			default:
				CarMaterial = (Resources.Load ("CarMaterials/car_body 1") as Material);
				break;
			}

			GetComponent<Renderer>().material = CarMaterial;

		}
	}
}
