/*
 * Keeps the nitro gauge: nitroFill counts up to 30 per tank and rolls into nitroTanks, drains
 * while the boost is on, and refills from a tank when it runs low. A touch below a screen
 * threshold starts the boost when it begins and ends it on release, setting ControllerScript's
 * wheelie flags and the exhaust particles. While boosting, it raises defines.speed and nitroPitch
 * and darkens the screen overlay; afterwards it eases both back. OnGUI draws the tank and fill
 * bar, scaled from a 1024x768 layout.
 */
using UnityEngine;

public class NitroScript : MonoBehaviour {

	public float nitroFill;
	public int nitroTanks = 2;
	public Texture tankBack, tankFill;
	public GUIStyle nitroStyle;
	public ScreenOverlay screenRef;
	public ParticleSystem[] nosEmissions;
	private float sizeX, sizeY;
	Rect activateNitroZone;
	
	bool bikeIsDown;

	// Use this for initialization
	void Start (){
	
		sizeX = Screen.width / 1024.0f;
		sizeY = Screen.height / 768.0f;
		
		activateNitroZone = new Rect(0, 0, Screen.width / 2, Screen.height - 100 * sizeY);
		
		defines.nitroPitch = 1;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(defines.stopGame)
		{
			if(defines.isBoostActive)
			{
				// An empty gauge draws a full 30 from a spare tank. With no tank left, the boost
				// ends and the wheelie is landed.
				if(nitroFill < 1 && nitroTanks > 0)
				{
					nitroFill += 30;
					nitroTanks--;
				}
				
				if(nitroFill < 1 && nitroTanks == 0)
				{
					defines.isBoostActive = false;
					ControllerScript.wheelieDown = true;
					bikeIsDown = true;
					foreach(ParticleSystem ps in nosEmissions)
					{
						ToggleNos(false, ps);
					}
					ControllerScript.wheelieOtherAnimations = true;
				}
				// Adds 0.05 per frame, up to 0.4 above initialSpeed; a zero speed is left alone.
				if(defines.speed < defines.initialSpeed + 0.4f && defines.speed != 0)
				{
					defines.speed += 0.05f;
					defines.nitroPitch += 0.1f;
				}
				
				// Two units per second while boosting, so a full tank lasts 15 seconds.
				nitroFill -= Time.deltaTime * 2;
				
				if(nitroFill > 30)
				{
					nitroTanks++;
					nitroFill -= 30;
				}
				
				if(screenRef.intensity > -0.15f)
				{
					screenRef.intensity -= 0.01f;
				}
			}
			else
			{
				// One unit per second otherwise, so a new tank takes 30 seconds.
				nitroFill += Time.deltaTime;
				
				if(nitroFill >= 30)
				{
					nitroTanks++;
					nitroFill -= 30;
				}
				
				if(defines.speed > defines.initialSpeed)
				{
					defines.speed -= 0.025f;
					defines.nitroPitch -= 0.05f;
				}
				
				if(screenRef.intensity < 0)
				{
					screenRef.intensity += 0.01f;
				}
			}
			
			if(Input.touchCount > 0 && !defines.busted)
			{
				Touch touch = Input.GetTouch(0);
				// Only the first touch counts, and a touch at or above Screen.height/2 + 300
				// pixels is ignored.
				if(touch.position.y < Screen.height / 2 + 300)
				{
					if(Input.GetTouch(0).phase == TouchPhase.Began)
					{
						defines.isBoostActive = true;
						ControllerScript.wheelieLoop = true;
						ControllerScript.wheelieOtherAnimations = false;
						bikeIsDown = false;
						foreach(ParticleSystem ps in nosEmissions)
						{
							ToggleNos(true, ps);
						}
					}
					if(Input.GetTouch(0).phase == TouchPhase.Ended)
					{
						defines.isBoostActive = false;
						// bikeIsDown prevents a second landing request when the boost already
						// ended from an empty gauge.
						if(!bikeIsDown)
						{
							ControllerScript.wheelieDown = true;
						}
						foreach(ParticleSystem ps in nosEmissions)
						{
							ToggleNos(false, ps);
						}
						ControllerScript.wheelieOtherAnimations = true;
					}
				}
			}
			
			if(defines.busted && defines.isBoostActive)
			{
				foreach(ParticleSystem ps in nosEmissions)
				{
					ToggleNos(false, ps);
				}
			}
			
			if(defines.busted)
			{
				foreach(ParticleSystem ps in nosEmissions)
				{
					ToggleNos(false, ps);
				}
			}
		}
	}
	
	void OnGUI ()
	{
		GUI.color = Color.black;
		GUI.color = Color.white;
		if(!defines.crashed && !defines.busted && !CameraHandler.moveCamera)
		{
			GUI.DrawTexture(new Rect(940.0f * sizeX, 570.0f * sizeY, 45 * sizeX, 180 * sizeY), tankBack);
			// The negative height grows the bar upward from y 735; e.g. nitroFill 15 gives 75
			// scaled pixels, half of the 150 for a full tank.
			GUI.DrawTexture(new Rect(936.0f * sizeX, 735.0f * sizeY, 55 * sizeX, -150 * sizeY * (nitroFill / 30.0f)), tankFill);
			GUI.Label(new Rect(937.0f * sizeX, 520.0f * sizeY, 60 * sizeX, 250 * sizeY), nitroTanks.ToString(), nitroStyle);
		}
	}
	
	void ToggleNos(bool val, ParticleSystem nosRef)
	{
		if(val)
		{
			nosRef.Play();
		}
		else
		{
			nosRef.Stop();
		}
	}
}
