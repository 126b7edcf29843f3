/*
 * Drives the player's bike each frame: reads the accelerometer to lean the model and slide it
 * sideways, picks and blends riding and wheelie clips, and reacts to triggers for coins, nitro
 * pickups, obstacle hits and near misses. A hit calls jumps_from_bike, which snapshots the bike,
 * ragdoll bones and camera and hands the bones to physics. restore_to_bike, run from Update once
 * defines.saveMe is set, writes those snapshots back. State is shared through static fields on
 * defines and this class; NitroScript sets wheelieLoop, wheelieDown and wheelieOtherAnimations,
 * which Update consumes. The gameplay logic in Update and FixedUpdate runs only while
 * defines.stopGame is true.
 */
using UnityEngine;
using System.Collections;

public class ControllerScript : MonoBehaviour {
	/// <summary>
	/// Ragdoll bones. Their local pose is saved into the 11-slot arrays on a crash, so this array
	/// may hold at most 11 entries.
	/// </summary>
	public Rigidbody[] rigidbodies;
	public Transform myTransform;
	public SwipeDetection swipeRef;
	public Transform[] wheelsRef;
	public Transform pivot;
	public Transform scallingPivot;
	public NitroScript nitroRef;

	public Material bikeMaterial, charMaterial;
	public bool inCollision = false;
	/// <summary>
	/// countReturnToBike enables the countdown of timer_return_to_bike in Update;
	/// countReturnTrigger enables the countdown that turns the collider back into a trigger.
	/// </summary>
	private bool countReturnToBike = false, countReturnTrigger = false;
	public static bool firstAnimation = false;
	static public bool wheelieLoop = true;
	/// <summary>
	/// Time.time of the last obstacle hit, read by the ghost-mode timers in Update.
	/// </summary>
	private float collisionTime;
	float aux;
	float aux2 = 45f;
	private float timer;
	
	public int fps;
	public int fpsCounter = 0;
	int i = 0;
	
	/// <summary>
	/// ghostMode marks the post-crash window that ends 9.5 s after collisionTime. once lets that
	/// window be armed only one time until it ends.
	/// </summary>
	bool ghostMode, invokeOnce, once;
	static public bool activateGhost;
	
	Vector3 recordedAcc;
	/// <summary>
	/// Indexed in step with rigidbodies by jumps_from_bike and restore_to_bike.
	/// </summary>
	Vector3[] save_crash_position_of_player = new Vector3[11];
	Vector3[] save_crash_rotation_of_player = new Vector3[11];
	
	private float sizeX, sizeY;
	
	Vector3 initPos, initRot;
	Vector3 save_camera_position;
	Vector3 save_camera_rotation;
	public bool pause_engine_sound;
	
	/// <summary>
	/// Clip names by index. Update reads indices up to 14, so at least 15 entries are needed.
	/// </summary>
	public string[] animationsName;
	public Transform myTransformation;
	public float maxAngle;
	private float currentAngle, zRot;
	private int randomAnim;
	private bool bDrive_act_1, bDrive_act_2, bNitro, bWheelie, bRide, tiltLeft, tiltRight;
	private float acceleration;
	private float animationStop;

	/// <summary>
	/// Set by NitroScript: wheelieDown requests the wheelie-ending clip, and wheelieOtherAnimations
	/// gates the lean clips.
	/// </summary>
	public static bool wheelieDown, wheelieOtherAnimations;
	
	//For handling the bike during the automatic gameplay revival mode 
	public static Transform bip;
	public static Transform bipParentBackup;
	public static bool jump;
	public float timer_return_to_bike;
	public float timer_return_trigger_value;
	
	public GameObject lastCollision;
	
	void Awake(){
		myTransform = transform;
		defines.distanceTraveled = 0;
	}
	
	void Start () 
	{
		
		firstAnimation = false;
		defines.saveMe = false;
		wheelieOtherAnimations = true;
		pause_engine_sound = false;
		transform.position = new Vector3(1.424186f,0.0f,4.0f);
		// Collisions between these layer pairs stay off until OffIgnore runs after a crash.
		Physics.IgnoreLayerCollision(10, 11);
		Physics.IgnoreLayerCollision(11, 12);		
		
		inCollision = false;
		collisionTime = 100;
		
		i = 0;
		
		ghostMode = false;
		invokeOnce = false;
		once = true;
		
		activateGhost = false;
		ghostToNormalModeEffect();
		
		sizeX = Screen.width / 1024.0f;
		sizeY = Screen.height / 768.0f;
		
		// The scene must contain an object named "Bip01", otherwise this dereference throws.
		bip = GameObject.Find("Bip01").transform;
		 
		jump = false;
		countReturnToBike = false;
		countReturnTrigger = false;
		
		
		// All bones start kinematic so they follow the animation; jumps_from_bike releases them.
		foreach (Rigidbody r in rigidbodies)
		{
			r.isKinematic = true;
			r.useGravity = true;
		}
		rigidbody.isKinematic = true;
		rigidbody.useGravity = false;
		
		defines.controllerScriptRef = this;
		
		tiltLeft = false;
		tiltRight = false;
		bWheelie = false;
		bRide = false;
	}
	
	void OffIgnore()
	{
		Physics.IgnoreLayerCollision(10, 11, false);		
		Physics.IgnoreLayerCollision(11, 12, false);
	}
	
	/// <summary>
	/// Turns a crash into a ragdoll fall by recording everything restore_to_bike needs, then making
	/// the bike body and bones dynamic and launching them. The snapshot has to be taken before
	/// isKinematic is cleared, because physics moves the bones from the next step on.
	/// </summary>
	void jumps_from_bike()
	{
		CameraHandler.inGame = false;
		pause_engine_sound = true;
		timer_return_to_bike = 10;
		timer_return_trigger_value = 2;
		countReturnToBike = true;
		// Backups of the speeds, taken before OnTriggerEnter zeroes them.
		defines.speedBackup = defines.speed;
		defines.initialSpeedBackup = defines.initialSpeed;
		
	    initPos = transform.position;
	    initRot = transform.eulerAngles;
			
		save_camera_position = Camera.mainCamera.gameObject.transform.position;
		save_camera_rotation = Camera.mainCamera.gameObject.transform.eulerAngles;
		
		bipParentBackup = bip.parent;
		
		// Each bone's pose is stored locally, so restoring is relative to its parent wherever the
		// bike ends up.
		for(int z = 0; z < rigidbodies.Length; z++)
		{
			save_crash_position_of_player[z] = rigidbodies[z].transform.localPosition;
			save_crash_rotation_of_player[z] = rigidbodies[z].transform.localEulerAngles;
		}
		foreach (Rigidbody r in rigidbodies)
		{
			r.isKinematic = false;
		}
		jump = true;
		
		rigidbody.constraints = RigidbodyConstraints.None;
		rigidbody.isKinematic = false;
		rigidbody.useGravity = true;

		collider.isTrigger = false;
		collider.enabled = true;

		// VelocityChange ignores mass: the bike gains 10 units/s up and 10 forward, and the first
		// bone gains 60 up and 90 forward.
		rigidbody.AddForce(new Vector3(0f, 10f, 10f), ForceMode.VelocityChange);
		rigidbodies[0].AddForce(new Vector3(0f, 60f, 90f), ForceMode.VelocityChange);
		StartCoroutine(SetForceAddAfterDelay());
	}
	
	/// <summary>
	/// Sets defines.forceAdd three seconds after a crash.
	/// </summary>
	IEnumerator SetForceAddAfterDelay()
	{
		yield return new WaitForSeconds(3f);
		defines.forceAdd = true;
	}
	
	/// <summary>
	/// Reverses jumps_from_bike. It reparents the biped, writes back each bone's saved local pose,
	/// makes the bodies kinematic and the collider a trigger again, and moves the bike and camera
	/// to their crash-time poses. Both speeds restart at a fixed 0.45.
	/// </summary>
	void restore_to_bike()
	{
		CameraHandler.inGame = true;
		bip.parent = bipParentBackup;
		
		for(int z = 0; z < rigidbodies.Length; z++)
		{
			rigidbodies[z].gameObject.transform.localPosition = save_crash_position_of_player[z];
		    rigidbodies[z].gameObject.transform.localEulerAngles = save_crash_rotation_of_player[z];
		    rigidbodies[z].isKinematic = true;
		}
		
		jump = false;
		
		rigidbody.isKinematic = true;
		rigidbody.useGravity = false;

		collider.isTrigger = true;
		collider.enabled = true;
	    transform.position = initPos;
	    transform.eulerAngles = initRot;
		defines.speed = 0.45f;
		defines.initialSpeed = 0.45f;
		
		Camera.mainCamera.gameObject.transform.position = save_camera_position;
		Camera.mainCamera.gameObject.transform.eulerAngles = save_camera_rotation;
		pause_engine_sound = false;
		
		defines.call_broken_first_time = true;
		
		defines.saveMe = false;
		defines.showSaveMe = true;
	}
	
	/// <summary>
	/// fps receives the number of Update frames counted since the previous call.
	/// </summary>
	void FPSCounter()
	{
		fps = fpsCounter;
		fpsCounter = 0;
	}
	
	/// <summary>
	/// Blinks layer 9 out of the main camera on a repeating cycle. i counts 1 to 11 before wrapping
	/// back to 1. The layer is hidden on count 5 and shown again on count 10, so counts 5 to 9 are
	/// hidden.
	/// </summary>
	void respawnEffect()
	{
		if(i > 10)
		{
			i = 0;
		}
		
		i++;
		if(i == 5)
		{
			// Clearing bit 9 of the culling mask hides that layer; the OR below restores it.
			Camera.mainCamera.cullingMask &= ~(1 << 9);
		}
		if(i == 10)
		{
			Camera.mainCamera.cullingMask |= (1 << 9);
		}
	}
	
	void normalToGhostModeEffect()
	{
		// The shader is looked up by name, so it must be included in the build. Both materials
		// share it.
		Shader s = Shader.Find("ghost_shader_simplyfied_better_version");
		bikeMaterial.shader = s;
		charMaterial.shader = s;
	}
	
	void ghostToNormalModeEffect()
	{
		Shader s = Shader.Find("Diffuse");
		bikeMaterial.shader = s;
		charMaterial.shader = s;
	}
	
	// Update is called once per frame
	void Update () 
	{
		
		// While defines.stopGame is false these clips are frozen at speed 0; while it is true they
		// play at normal speed. The four Bike_lods_00-03 bikes skip index 11, which they use as a
		// wheelie clip below.
		if(defines.stopGame == false)
		{
			animation[animationsName[0]].speed = 0;
			
			animation[animationsName[8]].speed = 0;
			
			animation[animationsName[9]].speed = 0;
			
			animation[animationsName[10]].speed = 0;
			if(defines.bikeToLoad != "Bike_lods_00" && defines.bikeToLoad != "Bike_lods_01" && defines.bikeToLoad != "Bike_lods_02" && defines.bikeToLoad != "Bike_lods_03") 
				animation[animationsName[11]].speed = 0;
		}
		else
		{
			animation[animationsName[0]].speed = 1;
			
			animation[animationsName[8]].speed = 1;
			
			animation[animationsName[9]].speed = 1;
			
			animation[animationsName[10]].speed = 1;
			if(defines.bikeToLoad != "Bike_lods_00" && defines.bikeToLoad != "Bike_lods_01" && defines.bikeToLoad != "Bike_lods_02" && defines.bikeToLoad != "Bike_lods_03") 
				animation[animationsName[11]].speed = 1;
		}
		
		if(defines.stopGame == true)
		{
			// saveMe triggers the full restore, and restore_to_bike clears it again, so this runs
			// once per request.
			if(defines.saveMe){
				restore_to_bike();
			}
			
			if(jump){
				// This is scheduled every frame while jump is true, so OffIgnore runs repeatedly
				// from 0.4 s after the crash on.
				Invoke ("OffIgnore", 0.4f);
				animation.Stop();
			}
			if(countReturnToBike){
				timer_return_to_bike -= Time.deltaTime;
			}
			
			if(countReturnTrigger){
				timer_return_trigger_value -= Time.deltaTime;
				if(timer_return_trigger_value <= 0){
					collider.isTrigger = true;
					countReturnTrigger = false;
				}
			}
			
			if(activateGhost)
			{
				normalToGhostModeEffect();
				collider.enabled = false;
				activateGhost = false;
			}
			
			// Ends a ghost period started elsewhere once timeToStayGhost seconds have passed since
			// timeGhostBegin.
			if(defines.isGhostModeActive == true && defines.timeGhostBegin + defines.timeToStayGhost < Time.time)
			{
				ghostToNormalModeEffect();
				collider.enabled = true;
				defines.isGhostModeActive = false;
			}
			
			if(ghostMode)
			{
				if(collisionTime + 3 < Time.time && collisionTime + 8 > Time.time && invokeOnce)
				{
					invokeOnce = false;
				}
			
				// 9.5 s after the hit, the collider comes back, layer 9 is shown, and once is
				// reset so a later crash can arm ghostMode again.
				if(collisionTime + 9.5 < Time.time)
				{
					collider.enabled = true;
					ghostMode = false;
					Camera.mainCamera.cullingMask |= (1 << 9);
					once = true;
				}
			}
			
			fpsCounter++;
			
			// Nudges the height 0.001 toward zero each frame, so small vertical offsets settle
			// back.
			if (myTransform.position.y >= 0)
			{
				myTransform.Translate(0, -0.001f, 0);
			}
			else
			{
				myTransform.Translate(0, 0.001f, 0);
			}
			
			if(jump == false)
			{
				// Z is pinned at 4 while riding; the ragdoll jump frees it.
				myTransform.position = new Vector3(myTransform.position.x, myTransform.position.y, 4f);
			}
			
			// Only the "Bike_honda" model spins its wheel transforms, by speed*50 degrees about x
			// per frame.
			for(int i = 0; i < wheelsRef.Length; i++)
			{
				switch(defines.bikeToLoad)
				{
				case "Bike_honda":
				wheelsRef[i].Rotate(defines.speed * 50, 0, 0);
				break;
				}
			}
			
			if(jump == false)
			{	
				acceleration = Input.acceleration.x;
				// E.g. maxAngle 30 and acceleration.x 0.5 give a target of 15 degrees. Lerping by
				// 0.3 moves zRot from 0 to 4.5 in the first frame, then closes 30% of the
				// remaining gap each frame after.
				currentAngle = acceleration * maxAngle;
				if(CameraHandler.moveCamera == false)
				{
					zRot = Mathf.Lerp(zRot, currentAngle, 0.3f);		
					myTransform.eulerAngles = new Vector3(0, 180.0f, zRot);
				}					
						
			 	// When nothing is playing, the idle clip is cross-faded in. The opening clip is
			 	// picked on a later frame while that clip plays.
			 	if (!animation.isPlaying && jump == false)
				{
					animation.CrossFade(animationsName[0]);
				}
				else
				{
					if(firstAnimation == false)
					{
						defines.gameplayLaunchPlaySound = true;
						switch(defines.bikeToLoad) {
							case "Bike_lods":
								// Random.Range with ints excludes the upper bound: "Bike_lods"
								// picks 0 or 1, and every other bike picks 0, 1 or 2.
								randomAnim = Random.Range(0, 2);
							break;
							default:
								randomAnim = Random.Range(0, 3);
							break;
						}
						switch(randomAnim)
						{
						case 0:
							bDrive_act_1 = true;
							break;
						case 1:
							bDrive_act_2 = true;
							break;
						case 2:
							bWheelie = true;
							break;
						case 3:
							bRide = true;
							break;
						default:
							break;
						}
						// Start time for the three-second delay before lean clips may play.
						timer = Time.time;
						firstAnimation = true;
					}
				}
				// Each flag blends its clip once and is cleared in the same frame.
				if(bDrive_act_1){
					animation.Blend(animationsName[8]);
					bDrive_act_1 = false;
				}
				if(bDrive_act_2){
					animation.Blend(animationsName[9]);
					bDrive_act_2 = false;
				}
				
				if(bWheelie){
					animation.Blend(animationsName[10]);
					bWheelie = false;
				}
				
				if(bRide){
					animation.Blend(animationsName[11]);
					bRide = false;
				}
				
				// Runs once per boost. NitroScript sets wheelieLoop on touch, and it is cleared
				// here after the lift clip is cross-faded and the hold clip queued.
				// Bike_lods_00-03 use indices 11 and 12; other bikes use 12 and 13.
				if(defines.isBoostActive && wheelieLoop && firstAnimation) {
					if(defines.bikeToLoad == "Bike_lods_00" || defines.bikeToLoad == "Bike_lods_01" || defines.bikeToLoad == "Bike_lods_02" || defines.bikeToLoad == "Bike_lods_03") {
						animation.CrossFade(animationsName[11]);
						animation.CrossFadeQueued(animationsName[12]);
					}
					else {
						animation.CrossFade(animationsName[12]);
  						animation.CrossFadeQueued(animationsName[13]);
					}
					wheelieLoop = false;
				}
				
				//Wheelie only onece
				if(wheelieDown && firstAnimation){
					// Lands the wheelie when NitroScript reports that the boost ended: clip 13 for
					// Bike_lods_00-03, clip 14 for the rest.
					if(defines.bikeToLoad == "Bike_lods_00" || defines.bikeToLoad == "Bike_lods_01" || defines.bikeToLoad == "Bike_lods_02" || defines.bikeToLoad == "Bike_lods_03")
						animation.CrossFade(animationsName[13]);
					else
						animation.CrossFade(animationsName[14]);
					wheelieDown = false;
				}
				
				// Lean clips wait three seconds after the opening clip and stay off during a
				// boost, when wheelieOtherAnimations is false.
				if((Time.time - timer > 3) && wheelieOtherAnimations)
				{
					// Leaning past ±0.1 plays the lean-in clip and queues its hold clip, and the
					// tilt flags keep it from restarting each frame. Coming back inside the band
					// stops all clips and plays the return clip.
					if(acceleration < -0.1f && !tiltLeft && CameraHandler.moveCamera == false)
					{
						tiltLeft = true;
						animation.CrossFade(animationsName[2]);
						animation.CrossFadeQueued(animationsName[3]);
					}
					if(acceleration >= -0.1f && tiltLeft && CameraHandler.moveCamera == false)
					{
						animation.Stop();
						tiltLeft = false;
						animation.CrossFade(animationsName[4]);
					}
					if(acceleration > 0.1f && !tiltRight && CameraHandler.moveCamera == false)
					{
						tiltRight = true;
						animation.CrossFade(animationsName[5]);
						animation.CrossFadeQueued(animationsName[6]);
					}
					if(acceleration <= 0.1f && tiltRight && CameraHandler.moveCamera == false)
					{
						animation.Stop();
						tiltRight = false;
						animation.CrossFade(animationsName[7]);
					}
				}
				
			}}
	}
	
	float output;
	void FixedUpdate()
 	{		
		// Sideways steering runs on the physics step only while playing, moving and not in a
		// camera move.
		if(defines.stopGame == true && defines.speed != 0 && CameraHandler.moveCamera == false)
		{	
			if(Input.acceleration.x > 0.01f)
			{
				// The bound test adds acceleration.x once while the move adds it twice. For
				// example, x 7.5 with 0.4 passes the test (7.9 < 8) and lands at 8.3.
				if(myTransform.position.x + Input.acceleration.x < 8.0f)
				{
					if(defines.isBoostActive && !defines.stability)
					{
						myTransform.position = new Vector3(myTransform.position.x + 2.0f * Input.acceleration.x, myTransform.position.y, myTransform.position.z);	
					}
					else
					{
						myTransform.position = new Vector3(myTransform.position.x + 2.0f * Input.acceleration.x, myTransform.position.y, myTransform.position.z);
					}
					output = Input.acceleration.x;
				}
			}
			if(Input.acceleration.x < -0.01f)
			{
				if(myTransform.position.x + Input.acceleration.x > -8.0f)
				{
					if(defines.isBoostActive && !defines.stability)
					{
						myTransform.position = new Vector3(myTransform.position.x + 2.0f * Input.acceleration.x, myTransform.position.y, myTransform.position.z);	
					}
					else
					{
						myTransform.position = new Vector3(myTransform.position.x + 2.0f * Input.acceleration.x,myTransform.position.y, myTransform.position.z);
					}
					output = Input.acceleration.x;
				}
			}
		}
	}
	
	/// <summary>
	/// Handles three pickup kinds by component, and one collider can match more than one block.
	/// </summary>
	void OnTriggerEnter(Collider collision)
	{		
		if(collision.gameObject.GetComponent<CoinScript>())
		{
			CoinScript co = collision.gameObject.GetComponent<CoinScript>();
			defines.statsScript.PlusScore((uint) co.pointValue);
			Destroy(co.gameObject);
		}
		if(collision.gameObject.GetComponent<ObstacleScript>())
		{
			ObstacleScript o = collision.gameObject.GetComponent<ObstacleScript>();
			// Only the obstacle's hit collider causes a crash; other colliders on it are ignored
			// here.
			if(collision == o.hit)
			{
				jumps_from_bike();
				
				// Disabling both colliders stops further trigger calls for this hit. The speeds
				// are zeroed after jumps_from_bike has backed them up.
				collision.enabled=false;
				defines.crashed = true;
				defines.nitroPitch = 1.0f;
				defines.playCrash = true;
				collider.enabled = false;
				defines.initialSpeed = 0;
				defines.speed = 0;
				collisionTime = Time.time;
				// Ghost mode is armed only with a life left and only when no earlier ghost window
				// is still open.
				if (defines.life >= 1 && once)
				{
					invokeOnce = true;
					once = false;
					ghostMode = true;
				}
			}
		}
		if(collision.gameObject.GetComponent<NoSBoostScript>())
		{
			// One pickup adds 10, a third of a 30-unit tank in NitroScript.
			nitroRef.nitroFill += 10f;
			Destroy(collision.gameObject);
		}
	}
	
	/// <summary>
	/// Awards a near-miss bonus when the bike leaves an obstacle's miss collider without having
	/// crashed.
	/// </summary>
	void OnTriggerExit(Collider collision)
	{
		// lastCollision keeps the same object from paying twice in a row.
		if(collision.gameObject.name == "PrototypeCar(Clone)" || lastCollision == collision.gameObject)
		{
			return;
		}
		if(collision.gameObject.name.Contains("coin"))
		{
			return;
		}
		if(defines.crashed == false)
		{
			if(collision.transform.name.Contains("Traffic"))
			{
				return;
			}
		
			// Assumes the exited collider has a parent; a root object would throw here.
			if(collision.transform.parent.gameObject.GetComponent<ObstacleScript>() != null)
			{
				if(collision.transform.parent.gameObject.GetComponent<ObstacleScript>().miss == collision.collider)
				{
					lastCollision = collision.gameObject;
					GameObject floatingText = Instantiate(Resources.Load("Prefabs/Bonuses/FloatingTexture")) as GameObject;
					
					if(!defines.isBoostActive)
					{
					// Awards 200 points, or 250 while boosting. The same amount is added to the
					// saved "coins" total and shown as floating text.
					defines.statsScript.PlusScore(200);
					int coins = PlayerPrefs.GetInt("coins", 0);
					int score = PlayerPrefs.GetInt("score", 0);
						coins = coins + 200;
						score = score + 200;
						PlayerPrefs.SetInt("coins", coins);
					floatingText.GetComponent<FloatingTextScript>().SetText(200);
					}
					else
					{
					defines.statsScript.PlusScore(250);
					int coins = PlayerPrefs.GetInt("coins", 0);
					int score = PlayerPrefs.GetInt("score", 0);
						coins += 250;
						score += 250;
						PlayerPrefs.SetInt("coins", coins);
					floatingText.GetComponent<FloatingTextScript>().SetText(250);
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Rounds tilt down to a tenth, keeps its sign, and also stores the result in output. For
	/// example, -0.37 gives -0.3. A magnitude of 1 or more matches no bucket and returns 0.
	/// </summary>
	float TiltReader(float tilt)
	{
		float g = tilt < 0 ? -1 : 1;
		
		tilt = Mathf.Abs(tilt);
		
		for(float i = 0; i < 10; i++)
		{
			if(tilt >= i/10f && tilt < (i+1)/10f)
			{
				output = (i/10f) * g;
				return (i/10f) * g;
			}
		}
		output = 0;
		return 0;
	}
	
	/// <summary>
	/// Yaws toward steer*120 degrees, 30% of the way per call; e.g. steer 0.25 aims at 30. Inside
	/// 20-40 degrees a step is taken only if it stays below 40, and inside 320-340 only if it stays
	/// above 320.
	/// </summary>
	void SteerCar(float steer)
	{
		steer = 120 * steer;
		Quaternion target = Quaternion.Slerp(myTransform.rotation,Quaternion.Euler(0,steer,0),0.3f);
		if (myTransform.rotation.eulerAngles.y > +20 && myTransform.rotation.eulerAngles.y < +40)
		{
			if (target.eulerAngles.y < +40)
			{
				myTransform.rotation = target;
			}		
		} 
		else if (myTransform.rotation.eulerAngles.y < 340 && myTransform.rotation.eulerAngles.y > 320)
		{
			if (target.eulerAngles.y > 320)
			{
				myTransform.rotation = target;
			}
		}
		else myTransform.rotation = target;
	}
}
