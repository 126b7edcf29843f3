/*
 * Turns off collisions for two layer pairs at start. While ControllerScript.jump is set, it
 * schedules OffIgnore through Invoke to turn them back on 0.1 seconds later.
 */
using UnityEngine;

public class BikerScript : MonoBehaviour {

	float timePass;
	bool ok=true;
	// Use this for initialization
	void Start () {
		Physics.IgnoreLayerCollision (10, 11);
		Physics.IgnoreLayerCollision (11, 12);
	}

	void OffIgnore(){
		Physics.IgnoreLayerCollision (10, 11,false);
		Physics.IgnoreLayerCollision (11, 12,false);
	}
	void OnCollisionEnter(Collision collision){
			
	}

	void OnCollisionExit(Collision collision){

	}
	void Update () {
		if(ControllerScript.jump) {
			Invoke("OffIgnore",0.1f);
		}
	}
	

}
