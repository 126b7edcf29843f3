/*
 * Shows a first-run tutorial while the stored showTutorial value is 0 and the game is not
 * resuming. OnGUI counts three tilts, then waits up to 12 seconds for a touch and loads the Menu
 * level if none comes; a touch starts afterTutorial, which shows two messages and stores 1 so the
 * tutorial ends.
 */
using UnityEngine;
using System.Collections;

public class tutorialScript : MonoBehaviour {
	private GUIStyle stringToShow;
	public GUIStyle greatJob;
	public GUIStyle letRace;
	public GUIStyle stearLeftRight;
	public GUIStyle touchScreen;
	
	public Texture2D iphoneTex;
	
	private float angle;
	private float sign;
	public float rotationSpeed;
	private float sizeX;
	private float sizeY;
	private float restartTutorial;
	private int tilt;
	
	private int playTutorial;
	
	private bool tiltLeftOk;
	private bool tiltRightOk;
	private bool touchNitroOk;
	
	private Vector2 pivotPoint;
	
	
	
	
	void Start () {
		// read the playerPrefs to know if show tutorial or not
		playTutorial = PlayerPrefs.GetInt("showTutorial");
		// init of the pivot point to rotate the iphone icon
		sign = 1.0f;
		tilt = 0;
		tiltLeftOk = false;
		tiltRightOk = false;
		touchNitroOk = false;
		// Scale factors against a 1024x768 layout; at 2048x1536 both are 2.
		sizeX = Screen.width/1024f;
		sizeY = Screen.height/768f;
		pivotPoint = new Vector2(Screen.width/2 + 25f*sizeX, 250f*sizeY);
	}
	private IEnumerator afterTutorial()
	{
		stringToShow = greatJob;
		yield return new WaitForSeconds(1.5f);
		stringToShow = letRace;
		yield return new WaitForSeconds(1.5f);
		defines.noCars = true;
		PlayerPrefs.SetInt("showTutorial",1);
		playTutorial = PlayerPrefs.GetInt("showTutorial");
	}
	
	void OnGUI()
	{
		if(playTutorial==0&&!CameraHandler.resumeGame)
		{
			if(tilt < 3)
			{
				GUI.Label (new Rect(Screen.width/2 - 150f*sizeX ,40f*sizeY,300f * sizeX,60 * sizeY), string.Empty, stearLeftRight);
				// The icon swings between about 50 and -20 degrees at rotationSpeed degrees per
				// second, flipping sign at each limit.
				angle += sign*rotationSpeed*Time.deltaTime;
				
				if(angle > 50f && sign == 1.0f)
					sign = -1.0f;
				if(angle < -20f && sign == -1.0f)
					sign = 1.0f;
				
				GUIUtility.RotateAroundPivot(angle, pivotPoint);

				GUI.DrawTexture(new Rect(Screen.width/2 - 75f*sizeX,150f*sizeY,150*sizeX,150*sizeY),iphoneTex);
			}
			
			if(tilt == 4)
			GUI.Label (new Rect(Screen.width/2 - 150f*sizeX ,40f*sizeY,300f * sizeX,60 * sizeY), string.Empty, stringToShow);
			
			defines.noCars = false;
			
			if(tilt < 3) 
			{
				// A tilt counts only on the way back: x must pass -0.1 to arm, then rise above
				// -0.07, so -0.15 then -0.05 adds one; the right side mirrors this.
				if(Input.acceleration.x < -0.1f && tiltLeftOk == false)
				{
					tiltLeftOk = true;
				}
				if(Input.acceleration.x > -0.07f && tiltLeftOk == true)
				{
					tiltLeftOk = false;
					tilt++;
				}
				if(Input.acceleration.x > 0.1f && tiltRightOk == false)
				{
					tiltRightOk = true;
				}
				if(Input.acceleration.x < 0.07f && tiltRightOk == true)
				{
					tiltRightOk = false;
					tilt++;
				}
				// Kept current while tilting, so the 12-second window starts when the third tilt
				// lands.
				restartTutorial = Time.time;
			}
			
			if(tilt == 3 && ((Time.time-restartTutorial) < 12) )
			{
				GUI.Label (new Rect(Screen.width/2 - 150f*sizeX ,40f*sizeY,300f * sizeX,60 * sizeY), string.Empty, touchScreen);
				if(Input.touchCount > 0)
				{
					touchNitroOk = true;
				}
			}
			else if(tilt == 3 && ((Time.time-restartTutorial) >= 12) )
			{
				Application.LoadLevel("Menu");
			}
			
			// Moving tilt to 4 starts the coroutine only once and switches to the label it sets.
			if(tilt == 3 && touchNitroOk )
			{
				StartCoroutine(afterTutorial());
				tilt++;
			}
		}
	}
}
