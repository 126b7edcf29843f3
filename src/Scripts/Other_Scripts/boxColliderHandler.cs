using UnityEngine;

public class boxColliderHandler : MonoBehaviour {

	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// The collider is active only while ControllerScript.jump is set, checked again every
		// frame.
		if(ControllerScript.jump)
		collider.enabled = true;
		else collider.enabled = false;
	}
}
