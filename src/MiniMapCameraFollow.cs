using UnityEngine;

public class MiniMapCameraFollow : MonoBehaviour {

	public GameObject Target;

	public float Height;

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () {

		// Keeps the camera straight above the target by Height and follows its x and z. The
		// camera's rotation is left unchanged.
		transform.position = new Vector3 (Target.transform.position.x,
			Target.transform.position.y + Height,
			Target.transform.position.z);
	}
}
