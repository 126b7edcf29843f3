using UnityEngine;

//! The Select Bike scene's script (the scene is not here): showLastItem opens it on the last bike
public class SelectBike : MonoBehaviour {
	public static bool showLastItem = false;
}
