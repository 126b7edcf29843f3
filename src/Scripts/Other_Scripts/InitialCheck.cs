/*
 * Waits, frame by frame, for a landscape screen, then stores its size in defines.screen and sets
 * the menu buttons as fixed fractions of it before removing itself.
 */
using UnityEngine;

public class InitialCheck : MonoBehaviour {
	

	private void Awake()
	{
	
	}
	
	public float speed;
	public MenuScript menuReff;
	// Update is called once per frame
	
	void Update () 
	{
		if(Screen.height<Screen.width){
			defines.screen.x = Screen.width;
			defines.screen.y = Screen.height;
			
			// At 1280x720 the play button becomes x 432, y 162, 412 wide and 139.5 high.
			menuReff.playButton = new Rect(defines.screen.x * 0.3375f,defines.screen.y * 0.225f,defines.screen.x * 0.321875f,defines.screen.y * 0.19375f);
			menuReff.highScoreButton = new Rect(defines.screen.x * 0.3375f,defines.screen.y * 0.4271f,defines.screen.x * 0.321875f,defines.screen.y * 0.19375f);
			menuReff.creditsButton = new Rect(defines.screen.x * 0.3375f,defines.screen.y * 0.6312f,defines.screen.x * 0.321875f,defines.screen.y * 0.19375f);
			menuReff.backButton = new Rect(defines.screen.x * 0.0156f,defines.screen.y * 0.8958f,defines.screen.x * 0.321875f,defines.screen.y * 0.09375f);
		Destroy(this);
		}
	}
}
