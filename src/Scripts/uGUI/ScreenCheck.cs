/*
 * Draws four buttons in a two-by-two grid at fixed pixel positions, each forcing the screen into
 * one orientation when pressed.
 */
using UnityEngine;

public class ScreenCheck : MonoBehaviour {


	void OnGUI() {
		
		if (GUI.Button(new Rect(50,50,100,100),"land left"))
		{
			Screen.orientation = ScreenOrientation.LandscapeLeft;
		}
		if (GUI.Button(new Rect(150,50,100,100),"land right"))
		{
			Screen.orientation = ScreenOrientation.LandscapeRight;
		}
		if (GUI.Button(new Rect(50,150,100,100),"portrait"))
		{
			Screen.orientation = ScreenOrientation.Portrait;
		}
		if (GUI.Button(new Rect(150,150,100,100),"portrait upside"))
		{
			Screen.orientation = ScreenOrientation.PortraitUpsideDown;
		}
	}
}
