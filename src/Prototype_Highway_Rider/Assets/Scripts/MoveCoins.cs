/*
 * While stopGame is set and not paused, slides back by speed each physics step; destroyed past z
 * -100.
 */
using UnityEngine;


public class MoveCoins : MonoBehaviour {
	void FixedUpdate () {

		if (defines.stopGame && !defines.pause){

			if (transform.position.z > -100f)
			{
				transform.Translate (0, 0, -defines.speed);
			}
			else
			{
				Destroy(gameObject);
			}
		}
	
	}
}
