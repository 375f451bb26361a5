using UnityEngine;

/// <summary>
/// With IsTesting, TimeCalculation takes the level number from sample instead of the saved
/// "level", so a scene can be played on its own.
/// </summary>
public class GameModeSelection : MonoBehaviour {

	public bool IsTesting;
	public int sample;
}
