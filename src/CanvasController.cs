using UnityEngine;

/// <summary>
/// The level's canvas: shows the game over panel and pauses the game.
/// </summary>
public class CanvasController : MonoBehaviour {

	public static bool isPaused;

	public GameObject GameOverPanel;

	// Use this for initialization
	void Start () 
	{
		isPaused = false;
		GameOverPanel.SetActive (false);
	}

	public void OnGameOver ()
	{
		GameOverPanel.SetActive (true);
		isPaused = true;

		// The main menu's Start sets it back to 1.
		Time.timeScale = 0f;
	}
}
