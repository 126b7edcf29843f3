using UnityEngine;

public class TranslateTest : MonoBehaviour {

	public float translate;
	public float angle;
	
	// Update is called once per frame
	void Update () {
	
		// Moves by a fixed amount per rendered frame, so the actual speed follows the frame rate.
		transform.Translate(0f,0f,translate);
		transform.RotateAroundLocal(transform.up,angle);
	}
}
