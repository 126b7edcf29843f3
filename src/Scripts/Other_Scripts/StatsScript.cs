using UnityEngine;


//! This script used to control the speed of the game and the score system
public class StatsScript : MonoBehaviour {                    
	public uint score;	                                  //!< the uint variable that stores the actual score
	public float initialSpeed;                           //!< the initial speed of the game depends on this value
	/// <summary>
	/// Static, so it is shared by all instances and keeps its value across scene loads.
	/// </summary>
	public static int speedCounter = 0;                  //!< used to control the speed of the game, when it reaches a certain value it will increase the speed
	
	
	private float lastRec;
	
	private void Awake()
	{
		defines.statsScript = this;
	}
	
	void Start () {
		lastRec = Time.time;
	}
	
	/// <summary>
	/// Mirrors the global value into the inspector field on every GUI event.
	/// </summary>
	private void OnGUI()
	{
		initialSpeed = defines.initialSpeed;
	}
	
	
	void BasicScore()
	{
		// No points are given while paused. Boost doubles the points per call.
		if(!defines.pause)
		{
			if(defines.isBoostActive)
			score=score + 2;
			else
			score=score + 1;
			
			//speeding up the game
			if(defines.initialSpeed < 4f)//original max speed
			{
				speedCounter++;	//counter that is used to speed up more the game every counter
				// A speed of zero blocks the ramp. Outside the Menu scene every third step raises
				// both speeds.
				if(speedCounter == 3 && defines.speed != 0f)
				{
					if(defines.initialSpeed <= 4f)
					defines.initialSpeed += 0.01f;
					else
					defines.initialSpeed += 0.005f;
					
					if(Application.loadedLevelName != "Menu")
					{
						if(defines.speed <= 4f)
						defines.speed += 0.01f;
						else
						defines.speed += 0.005f;
						speedCounter = 0;
					}
				}
			}
		}
	}
	
	void FixedUpdate () {
		// Ramps at most once per 0.5 s, and only while stopGame is set. Example: a step of 0.02
		// every 1.5 s takes initialSpeed from 0.6 to 3 in about 120 steps, roughly 180 s.
		if(defines.stopGame && (lastRec + 0.5f) < Time.time)
		{
			lastRec = Time.time;
			if(defines.initialSpeed < 3f)//original max speed
			{
				speedCounter++;	//counter that is used to speed up more the game every counter
				if(speedCounter == 3 && defines.speed != 0f)
				{
					if(defines.initialSpeed <= 3f)
					defines.initialSpeed += 0.02f;
					else
					defines.initialSpeed += 0.01f;
					
					if(Application.loadedLevelName != "Menu")
					{
						if(defines.speed <= 3f)
						defines.speed += 0.02f;
						else
						defines.speed += 0.01f;
						speedCounter = 0;
					}
				}
			}
		}
	}
	
	
	/**
	* @brief here it relies the score system
	* @param[temp] the score earned at the moment
	* 
	* This function will take the earned score and will increase the actual one
	*/
	public void PlusScore(uint temp)
	{
		// Unsigned addition wraps past uint.MaxValue instead of failing.
		score += temp;
	}
	/**
	* @brief here it relies the score system
	* @param[temp] the score lost at the moment
	* 
	* This function will take the lost score and will decrease the actual one
	*/
	public void MinusScore(uint temp)
	{
		// Clamped so the unsigned score stops at zero. Example: 5 minus 8 gives 0.
		score -= temp > score ? score : temp;
	}//Substract or Add the score
}
