using UnityEngine;

/// <summary>
/// On the parking spot: the level is won when the player's truck enters it.
/// </summary>
public class GamePlayController : MonoBehaviour {

	public static bool isSuccess;

	// Use this for initialization
	void Start () 
	{
		isSuccess = false;
	}

	void OnTriggerEnter (Collider other)
	{
		if (other.gameObject.tag == "Player") {
			isSuccess = true;
		}
	}
}
