using UnityEngine;

//! The rider's bones: soundControllerInteger counts the bone sounds of a crash
public class BoneHandler : MonoBehaviour {
	public static int soundControllerInteger = 0;
}
