using UnityEngine;

/// <summary>
/// Ends the game when this object's collider hits anything tagged "Ground".
/// </summary>
public class ObjectFallScript : MonoBehaviour {

	public GameObject GUICanvas;
	private CanvasController GUIScript;

	// Use this for initialization
	void Start () 
	{
		// Needs an object named "RCCCanvas" with a CanvasController in the scene, or Start throws.
		GUICanvas = GameObject.Find ("RCCCanvas");
		GUIScript = GUICanvas.GetComponent<CanvasController> ();

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	//for Car collider
	void OnCollisionEnter(Collision col)	
	{
		if (col.gameObject.tag == "Ground") {
			// Can fire again on every new contact with the ground.
			GUIScript.OnGameOver ();
		}
	}

}
