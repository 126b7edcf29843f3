/*
 * Draws a power-up screen with Unity's immediate-mode GUI: one buy button and four styled buttons
 * in a row along the bottom. Positions come from a 1024x768 layout scaled by factors computed once
 * in Start.
 */
using UnityEngine;

public class PowerUps : MonoBehaviour {
	private float sizeX;
	private float sizeY;
	public Texture2D prim_plan_image_powerUps;
	public Texture2D the_powerUp;
	public GUIStyle[] img_vector_powerUps;
	public GUIStyle[] img_vector_powerUps2;
	public GUIStyle buy_button;

	// Use this for initialization
	void Start () {
		// These factors are not recomputed if the screen size changes later.
		sizeX = Screen.width/1024f;
		sizeY = Screen.height/768f;
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	// Interface code   .......
	void OnGUI ()
	{
		
		// The y position is measured from the bottom of the screen: on a 768-high screen, 300
		// scaled units leave y at 468.
		if (GUI.Button (new Rect (590f*sizeX, Screen.height-300f*sizeY,160f*sizeX,160f*sizeY), string.Empty, buy_button)) {

			// The texture is drawn only during the OnGUI pass in which the button reports a click.
			GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), prim_plan_image_powerUps);		
			
		}
		
		if (GUI.Button (new Rect (200f*sizeX, Screen.height-160f*sizeY,160f*sizeX,160f*sizeY), string.Empty,img_vector_powerUps[0])) {
			
			
		}

		if(GUI.Button (new Rect (350f*sizeX, Screen.height-160f*sizeY,160f*sizeX,160f*sizeY), string.Empty,img_vector_powerUps[1])) {
			
			
		}
		
		
		if(GUI.Button (new Rect (500f*sizeX, Screen.height-160f*sizeY,160f*sizeX,160f*sizeY), string.Empty,img_vector_powerUps[2])) {
			
			
		}

		if(GUI.Button (new Rect (650f*sizeX, Screen.height-160f*sizeY,160f*sizeX,160f*sizeY), string.Empty,img_vector_powerUps[3])) {
			
			
		}
		
		
		
	}
}
