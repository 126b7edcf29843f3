/*
 * Moves back by defines.speed each physics step; at z -500 it logs the elapsed time and speed and
 * pauses the editor.
 */
using UnityEngine;

public class MeasureSpeed : MonoBehaviour {
	public float counter;
	// Update is called once per frame
	
	void Update () {
		counter+=Time.deltaTime;
		if(transform.position.z <= -500f)
		{
			Debug.Log("counter: " + counter + "\nspeed: " + defines.speed);
			Debug.Break();
		}
	}
	
	void FixedUpdate() {
		transform.Translate(0,0,-defines.speed);
	}
}
