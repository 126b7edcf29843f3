/*
 * Runs the in-race camera and the immediate-mode HUD and menus for a bike race scene. Awake and
 * Start reset the shared static race state in defines, load saved counters from PlayerPrefs and
 * size every window against a 1024x768 reference screen. Update flies the camera along a short
 * intro path, then follows the rider on X, or orbits ControllerScript.bip while
 * ControllerScript.jump is set. LateUpdate then aims the camera at the cameraLookAt object. Both
 * only act while defines.stopGame is true; the pause window clears it and the countdown coroutine
 * sets it again. OnGUI draws the HUD and runs the crash flow (blood fade, save-me offer, game-over
 * window), talking to other scripts only through static fields and PlayerPrefs.
 */
using UnityEngine;
using System.Collections;

public class CameraHandler : MonoBehaviour
{
	/// <summary>
	/// The camera copies this transform's X position each frame while following the rider.
	/// </summary>
	public Transform carRef;
	private Transform myTransform;	
		
	/// <summary>
	/// Static flag that is true for the four seconds countDownTimer runs; OnGUI draws the current
	/// countdown style while it is set.
	/// </summary>
	public static bool resumeGame = false;

	/// <summary>
	/// True until the crash blood fade completes. resetDefines, resetDefines1 and a successful
	/// save-me set it back to true, which re-arms the crash sequence in OnGUI.
	/// </summary>
	bool getTimeOnce;
	/// <summary>
	/// While true, Update turns defines.isPolicePassActive off once defines.timePolicePassBegin
	/// plus defines.timeToStayInPolicePass is earlier than Time.time.
	/// </summary>
	private bool policePassOn = false;
	
	/// <summary>
	/// These two flags pair with the "timerGhost" and "timerPolicePass" invokes; Update cancels
	/// each invoke once the matching defines flag goes false.
	/// </summary>
	private bool timerGhostActive = false;
	private bool timerPolicePassActive = false;
	
	/// <summary>
	/// Time.time at which the blood fade passed alpha 2. OnGUI treats the next second as a reset
	/// window for the save-me state and shows the save-me offer after it. Start sets it to 200.
	/// </summary>
	float bloodEndTime;
	float scWidth;
	float scHeight;
	
	/// <summary>
	/// Scale factors against a 1024x768 layout; on a 2048x1536 screen both are 2, so "100 * sizeX"
	/// means 200 pixels.
	/// </summary>
	float sizeX, sizeY;
	
	float windowWidth;
	float windowHeight;
	float bloodAlpha;
	
	/// <summary>
	/// passedHighScore is raised by Update when the saved score beats HighScore. OnGUI latches
	/// overHighScore on the first such event, so the new-high-score label can appear once per
	/// scene, for four seconds.
	/// </summary>
	bool overHighScore = false, showLabel = false, passedHighScore = false;
	bool tiltLeftOk = false, tiltRightOk = false, touchNitroOk = false;
	
	bool letsRace = false;
	
	//Timers luat powerupuri
	float guiTimeGhost, guiTimePolicePass;
	float secondsGhost, secondsPolicePass, minutesGhost, minutesPolicePass;
	float fractionGhost, fractionPolicePass, beginTimeGhost, beginTimePolicePass;
	float durationGhost, durationPolicePass;
	float timer;
	
	/// <summary>
	/// timpAfisare holds the Time.time when the last distance milestone was reached, and div holds
	/// that milestone's index (kmNumber / 5000). The save-me price also reads div.
	/// </summary>
	float timp, timpAfisare, acceleration;
	/// <summary>
	/// Distance at which the next milestone fires; it starts at 5000 and grows by 5000 after each
	/// hit.
	/// </summary>
	int div, kmNumber;
	
	//the variables needed for needler
	float angle, sign;
	public float rotationSpeed;
	
	/// <summary>
	/// Blink counter for policeWarning; it cycles through 1..7 and swaps the light textures at 3
	/// and 6.
	/// </summary>
	int i = 0;
	
	private Rect windowRect;
	private Rect windowRateRect;
	private Rect windowNotEnoughCoinsRect;
	
	public GameObject bloodSplatter;
	
	Color color;
	bool firstTimeStart = true;
	bool notEnoughCoins = false, firstSaveMe = true;
	bool showGameOverWindow, loadAnotherScene;
	string sTimerGhost, sTimerPolicePass;
	int[] powerUpCost = { 250, 3000, 9000, 15000, 21000, 27000, 33000, 39000, 45000, 51000, 57000, 63000, 69000, 75000 };
	/// <summary>
	/// True while OnGUI is waiting for the next milestone; false during the three seconds its label
	/// is shown.
	/// </summary>
	bool reach = true;
	public Texture2D pauseBackground, bustedTex, crashedTex, gameOverBackground;
	public Texture2D redOn, redOff, blueOn, blueOff;
	/// <summary>
	/// Police light textures currently drawn; policeWarning swaps them between the On and Off
	/// variants.
	/// </summary>
	Texture2D red, blue;
	public Texture2D speedometer, loadingScreen;
	public GUIStyle pauseBtn, windowStyle, resumeBtn, restartBtn, getAllBikesBtn, mainMenuBtn,
	getMoreLiveBtn, changeBikeBtn, fontNormal, fontRetina, font, title, titleNormal, titleRetina, antiJamBtn,
	passPoliceBtn, activateGhostBtn, activatePolicePass, lifeStyle, restartButton;
	
	public static bool showPauseMenu = false;
	/// <summary>
	/// moveCamera is true during the intro flight to endPoint. inGame is cleared by the pause
	/// button, and showAd only shows an ad while inGame is false.
	/// </summary>
	public static bool moveCamera = false, inGame = false;
	int pLifesLvl, pPolicePassLvl, pAntiJamLvl, pTuneUpLvl;
	int lifes, policePass, antiJam;
	
	int coins;
    int cost;
	/// <summary>
	/// Speedometer needle angle in degrees. It starts at -170 and OnGUI eases it toward -220 +
	/// speed * 180.
	/// </summary>
	float rotAngle;
	Vector2 pivotPoint;
    public Texture2D indicator;
	
	string leaderboardID;
	public GUIStyle style_text;

    int rand1, rand2, rand3, rand4;

    public GUIStyle coinAndDistanceMark, newHighScore, touchScreen;
    public GUIStyle one, two, three, go;
    public GUIStyle greatJob, letRace;
	
	public GUIStyle yesBtn, noBtn, saveMe, skipBtn, getBikesBlue, betterBikeBlue;

    /// <summary>
    /// Holds a reference to one of the one/two/three/go styles; OnGUI compares it by reference with
    /// go to choose a larger label.
    /// </summary>
    GUIStyle countDown;
    public GUIStyle saveMeTimer, saveMeTimerNormal, saveMeTimerRetina;
    public GUIStyle tryAgainNormal, tryAgainRetina, tryAgain, coinTxt, coinTxtNormal, coinTxtRetina;

    public GUIStyle rateNowWindow, rateNowBtn, noThanksBtn;
    public GUIStyle fontKm, fontKmNormal, fontKmRetina, coinFaraCadru;

    /// <summary>
    /// Set to 3, 2 and 1 by saveMeCountDown at 1.5 second steps.
    /// </summary>
    int numarator;
	/// <summary>
	/// Euler angles captured during the intro flight. Follow mode keeps their X and Z and eases Y
	/// toward 0.
	/// </summary>
	private Vector3 currentRotation;
	private Vector3 endPoint;
	
	private Vector3 currentPoint;
	
	/// <summary>
	/// Found by name in Start; LateUpdate aims the camera at it every frame, so the scene must
	/// contain an object called "cameraLookAt".
	/// </summary>
	private GameObject cameraLookAt;
	
    /// <summary>
    /// Size shared by the rate window and the not-enough-coins window; at 1024x768 it is 624x318.
    /// </summary>
    float windowWidthRate, windowHeightRate;

	/// <summary>
	/// Makes the blood fade switch defines.isBoostActive off only on its first call per crash; it
	/// is re-armed when the fade ends.
	/// </summary>
	private bool stopBoost = true;
	
	/// <summary>
	/// Must hold at least ten names, since Update writes entries 0 to 9 when the all-bikes purchase
	/// is seen.
	/// </summary>
	public string[] BikeName;
	int focusedWindow, toDraw, closeWindow = -1;
	
	bool[] show = new bool[2];
	
	bool clickOnUnfocused= false, neverFocused = true;

	/// <summary>
	/// Set once a Skip or No choice has already called showAd, so the save-me timeout does not try
	/// to show a second ad.
	/// </summary>
	private bool adChecker;
	
	/// <summary>
	/// Counter saved as "numberRate". Each game-over choice increments it. At exactly 4 the rate
	/// window is stacked on the game-over window and several showAd calls are skipped. "No thanks"
	/// resets it to 1.
	/// </summary>
	private int numar;

    bool afisareGO, showReclama;

    float restartTutorial;

    public GUIStyle windowNotEnoughCoins, windowGameOver, windowPause;

    float yValue, ySize;
    /// <summary>
    /// Width of the save-me timer bar in reference pixels. Each DoSaveMeWindow call adds 1 up to
    /// 300, so it advances per GUI event rather than per frame.
    /// </summary>
    private float barLength;

    public GUIStyle BackgroundBarTimer, BarTimer;

	public AudioClip countDownClip;
	public AudioSource countdownSource;
	
	/// <summary>
	/// Runs before any Start, so a reloaded scene does not carry over defines values, which persist
	/// across scene loads because they are static.
	/// </summary>
	void Awake()
	{
		defines.nitroPitch = 1;
		defines.speed = 0.45f;
		defines.initialSpeed = 0.45f;
		defines.busted = false;
		defines.crashed = false;
		defines.policeCarOnScreen = 0;
		StatsScript.speedCounter = 0;
		resetDefines();
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		
		myTransform = transform;
		
		scWidth = Screen.width;
		scHeight = Screen.height;
		
		// Shared copies of the scale factors for other scripts that lay out GUI against the same
		// 1024x768 reference.
		defines.sizeX = scWidth / 1024;
		defines.sizeY = scHeight / 768;
		
		// Opens the analytics session for this scene.
		FlurryAndroid.onStartSession("YOUR_FLURRY_API_KEY", false, false);
	}

	// Use this for initialization
	void Start()
	{
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		countdownSource.clip = countDownClip;
        showReclama = true;

        show[0] = true; show[1] = true;

        // Reads the counter with a default of 0 when the key is absent.
        numar = PlayerPrefs.GetInt("numberRate");
		
		endPoint = new Vector3(1.6f,3, 1.5f);
		cameraLookAt = GameObject.Find("cameraLookAt");
		defines.loading_screen = false;
		overHighScore = false;
		showLabel= false;
		passedHighScore= false; 
		tiltLeftOk = false;
		tiltRightOk = false;
		touchNitroOk = false;
		reach = true;
		letsRace = false;
		
		
		// Enables the camera logic in Update and LateUpdate.
		defines.stopGame = true;
		moveCamera = false;
		firstTimeStart = true;
		
		showPauseMenu = false;
		firstSaveMe = true;
        showGameOverWindow = false;
        inGame = true;
        adChecker = false;
        loadAnotherScene = false;

        defines.showSaveMe = true;
		notEnoughCoins = false;

        defines.speed = 0.45f;
        defines.initialSpeed = 0.45f;
		kmNumber = 5000;

        sign = 1;

        defines.call_broken_first_time = true;
		
		defines.coins = 0;			
		getTimeOnce = true;
		// Start value for the blood fade end time; the crash sequence only reads it after
		// getTimeOnce goes false, which overwrites it.
		bloodEndTime = 200;	
		
		sizeX = scWidth / 1024;
		sizeY = scHeight / 768;
		
		// The pause and game-over window sits inset from the screen edges; at 1024x768 it is
		// 564x678 at position (230, 80).
		windowWidth = scWidth - 460 * sizeX;
		windowHeight = scHeight - 90 * sizeY;

        windowWidthRate = scWidth - 400 * sizeX;
        windowHeightRate = scHeight - 450 * sizeY;

        windowNotEnoughCoinsRect = new Rect(200 * sizeX, 200 * sizeY, windowWidthRate, windowHeightRate);
        windowRateRect = new Rect(200 * sizeX, 200 * sizeY, windowWidthRate, windowHeightRate);
		windowRect = new Rect(230 * sizeX, 80 * sizeY, windowWidth, windowHeight);
		
		// The police lights start with red on, and policeWarning alternates them from there.
		red = redOn;
		blue = blueOff;
		
		rotAngle = -170;
		pivotPoint = new Vector2(scWidth / 2, scHeight * 0.8f);
		
		// Writes a default of 5 back when the key is missing, so the reads below and other scenes
		// find a stored value.
		PlayerPrefs.SetInt("antiJam", PlayerPrefs.GetInt("antiJam", 5));
		PlayerPrefs.SetInt("powerup" + (int)PowerupTypes.TYPE_POLICE, PlayerPrefs.GetInt("powerup" + (int)PowerupTypes.TYPE_POLICE, 5));
		
		pLifesLvl = PlayerPrefs.GetInt("pLifesLvl", 0);
		pTuneUpLvl = PlayerPrefs.GetInt("pTuneUpLvl", 0);
		pAntiJamLvl = PlayerPrefs.GetInt("pAntiJamLvl", 0);
		pPolicePassLvl = PlayerPrefs.GetInt("pPolicePassLvl", 0);
		policePass = PlayerPrefs.GetInt("powerup" + (int)PowerupTypes.TYPE_POLICE, 0);
		lifes = PlayerPrefs.GetInt("powerup" + (int)PowerupTypes.TYPE_LIFE, 7);
		antiJam = PlayerPrefs.GetInt("antiJam", 0);
		coins = PlayerPrefs.GetInt("coins", 0);
		
		leaderboardID = "Bike_Race_Free_Leaderboard";
		
		// Screens wider than 1100 pixels use the retina variants of the text styles, and
		// everything else uses the normal ones.
		if (scWidth > 1100)
		{
            title = titleRetina; font = fontRetina; tryAgain = tryAgainRetina; coinTxt = coinTxtRetina;
            fontKm = fontKmRetina; saveMeTimer = saveMeTimerRetina;
		}
		else
		{
            title = titleNormal; font = fontNormal; tryAgain = tryAgainNormal; coinTxt = coinTxtNormal;
            fontKm = fontKmNormal; saveMeTimer = saveMeTimerNormal;
        }

        // Writes the rate counter back and zeroes the score key, which Update overwrites with the
        // live distance every frame.
        PlayerPrefs.SetInt("numberRate", numar);
        PlayerPrefs.SetFloat("score", 0);
	}
	
	/// <summary>
	/// Caches and shows an interstitial ad only when the NoAds key is 0 and inGame is false. The
	/// pause button clears inGame before calling it.
	/// </summary>
	void showAd()
	{
        int noAds = PlayerPrefs.GetInt("NoAds");
        if (noAds == 0 && !inGame)
        {
            ChartboostAndroid.cacheInterstitial(null);
            ChartboostAndroid.showInterstitial(null);
        }
	}
	
	/// <summary>
	/// OnGUI calls this on every GUI event while a warning is active. i wraps from 7 to 1, so the
	/// lights swap every three calls: red on at 3 and blue on at 6.
	/// </summary>
	void policeWarning()
	{
		if (i > 6)
			i = 0;
		i++;
		if (i == 3)
		{
			red = redOn;
			blue = blueOff;
		}
		if (i == 6)
		{
			red = redOff;
			blue = blueOn;
		}
	}
	
	/// <summary>
	/// Full reset after a restart or a save-me: clears busted, crashed and ControllerScript.jump,
	/// reloads defines.life from the "life" key and restores time scale 1.
	/// </summary>
	void resetDefines()
	{
		getTimeOnce = true;
        defines.speed = 0.45f;
        defines.initialSpeed = 0.45f;
		defines.busted = false;
		defines.crashed = false;
		defines.policeCarOnScreen = 0;
		defines.life = PlayerPrefs.GetInt("life",1);
		defines.warning = 0;
		defines.coins = 0;
		Time.timeScale = 1;
		ControllerScript.jump = false;
	}
	
	/// <summary>
	/// Same reset as resetDefines, but it leaves busted, crashed and ControllerScript.jump
	/// unchanged.
	/// </summary>
	void resetDefines1()
	{
		getTimeOnce = true;
        defines.speed = 0.45f;
        defines.initialSpeed = 0.45f;
		defines.policeCarOnScreen = 0;
		defines.life = PlayerPrefs.GetInt("life",1);
		defines.warning = 0;
		defines.coins = 0;
		Time.timeScale = 1;
	}

	// Update is called once per frame
	void Update()
	{
		// The live distance is saved every frame; the high score checks and SendScore read it back
		// from this key.
		PlayerPrefs.SetFloat("score", defines.distanceTraveled);
		
		// Polls a pending purchase id left in PlayerPrefs. The all-bikes id unlocks ten bikes and
		// then clears the key, so it is handled once.
		string newPurchase = PlayerPrefs.GetString("newPurchase",string.Empty);
		
		if(newPurchase != string.Empty)
		{

			switch (newPurchase) {
			case "HighwayRider_GetAllBikes":
				for(int i = 0;i<10;i++)
				{
					PlayerPrefs.SetInt(BikeName[i],1);
				}
				PlayerPrefs.SetString("newPurchase",string.Empty);
				PlayerPrefs.SetInt("GotAllOfThem",1);
				break;
			}

		}
		
		// All camera and score logic is frozen while the pause window keeps defines.stopGame
		// false.
		if(defines.stopGame){
			
			// Clamps a negative stored coin balance back to 0.
			if(PlayerPrefs.GetInt("coins") < 0)
				PlayerPrefs.SetInt("coins",0);
			
			//start camera from point a to point b once
			if( firstTimeStart == true )
			{
				moveCamera = true;
				firstTimeStart = false;
			}
			
			if(moveCamera == true)
			{
                // Flies toward endPoint at 4 units per second. MoveTowards lands exactly on the
                // target, so the equality check below ends the intro.
                transform.position = Vector3.MoveTowards(transform.position, endPoint, Time.deltaTime * 4);
				
				// Save the current rotation of the distant start
	            currentRotation = transform.eulerAngles; 
	
				if(gameObject.transform.position == endPoint)
	            	moveCamera = false;
			}
			
			acceleration = Input.acceleration.x;
			float score = PlayerPrefs.GetFloat("score");
			// Only raises the flag; the high score is written below, and only during a jump.
			if (score > PlayerPrefs.GetFloat("HighScore"))
			{
				passedHighScore = true;
			}
			
			// HighScore is saved only while ControllerScript.jump is set, when the score is equal
			// to or above the stored value.
			if(ControllerScript.jump == true && score >= PlayerPrefs.GetFloat("HighScore"))
			{
				PlayerPrefs.SetFloat("HighScore", score);	
			}
			
			PlayerPrefs.SetInt("numberRate", numar);
			
			//needs to be in update so that we can deactivate the timers
			if(timerGhostActive == true && defines.isGhostModeActive == false)
			{
				CancelInvoke("timerGhost");
				timerGhostActive = false;
			}
				
			if(timerPolicePassActive == true && defines.isPolicePassActive == false)
			{
				CancelInvoke("timerPolicePass");
				timerPolicePassActive = false;
			}
				
			//making the camera follow the player on the X axis
			if(!ControllerScript.jump)
				if(!moveCamera && !loadAnotherScene)
				{
					myTransform.position = new Vector3(carRef.position.x, myTransform.position.y, myTransform.position.z);

                    //make the camera tilt when changing turning direction
                    this.transform.rotation = Quaternion.Slerp(this.transform.rotation, Quaternion.Euler(currentRotation.x, 0, currentRotation.z), Time.deltaTime);
				}

            
            // During a jump the camera orbits ControllerScript.bip about the downward axis at 130
            // degrees per second (20 * 6.5) while its local yaw is above 10. It is then placed 6
            // units behind bip along its own backward direction, and speed is held at 0.
            if (ControllerScript.jump == true)
            {
                Vector3 offSetPosition = -Vector3.forward * 6;

                if (gameObject.transform.localRotation.eulerAngles.y > 10)
                    gameObject.transform.RotateAround(ControllerScript.bip.position, new Vector3(0, -1, 0), 20 * Time.deltaTime * 6.5f);

                offSetPosition = transform.TransformDirection(offSetPosition);
                gameObject.transform.position = ControllerScript.bip.position + offSetPosition;

                defines.speed = 0;

            }
			
			//deactivate policePas
			if(policePassOn == true && defines.timePolicePassBegin + defines.timeToStayInPolicePass < Time.time)
			{
				policePassOn = false;
				defines.isPolicePassActive = false;
			}
		}

	}
	
	/// <summary>
	/// Aims after Update has moved the camera. Aiming is skipped during a jump, where the orbit
	/// sets the view, and after a scene change has begun.
	/// </summary>
	void LateUpdate()
	{
		if(defines.stopGame){
		if(!ControllerScript.jump)
			if(!loadAnotherScene)
				transform.LookAt(cameraLookAt.transform.position);
		}
	}
	
	/// <summary>
	/// Remaining time is the duration minus the time elapsed since beginTimeGhost. For example,
	/// 14.25 seconds left gives minutes 0, seconds 14.25 and fraction 25, formatted "00:14:25".
	/// </summary>
	void timerGhost()
	{
		guiTimeGhost = durationGhost - Time.time + beginTimeGhost;
		minutesGhost = Mathf.Floor(guiTimeGhost / 60);
		secondsGhost = guiTimeGhost % 60;
		fractionGhost = (guiTimeGhost * 100) % 100;
		sTimerGhost = string.Format ("{0:00}:{1:00}:{2:00}", minutesGhost, secondsGhost, fractionGhost);
	}
	
	void timerPolicePass()
	{
		guiTimePolicePass = durationPolicePass - Time.time + beginTimePolicePass;
		minutesPolicePass = Mathf.Floor(guiTimePolicePass / 60);
		secondsPolicePass = guiTimePolicePass % 60;
		fractionPolicePass = (guiTimePolicePass * 100) % 100;
		sTimerPolicePass = string.Format ("{0:00}:{1:00}:{2:00}", minutesPolicePass, secondsPolicePass, fractionPolicePass);
	}
	
	/// <summary>
	/// Zeroes the displayed parts and restarts the clock at Time.time, so timerGhost then counts
	/// down a full durationGhost.
	/// </summary>
	void resetGhostTimer()
	{
		minutesGhost = 0;
		secondsGhost = 0;
		fractionGhost = 0;
		beginTimeGhost = Time.time;
	}
	
	void resetPolicePassTimer()
	{
		minutesPolicePass = 0;
		secondsPolicePass = 0;
		fractionPolicePass = 0;
		beginTimePolicePass = Time.time;
	}

    /// <summary>
    /// Shows 3, 2, 1 and go for one second each with a sound, then restores defines.stopGame and
    /// clears defines.pause, which resumes Update. WaitForSeconds uses scaled time.
    /// </summary>
    IEnumerator countDownTimer()
    {
		resumeGame = true;

		countDown = three;
		countdownSource.Play();
        yield return new WaitForSeconds(1.0f);

        countDown = two;
		countdownSource.Play();
        yield return new WaitForSeconds(1.0f);

        countDown = one;
		countdownSource.Play();
        yield return new WaitForSeconds(1.0f);

        countDown = go;
		countdownSource.Play();
        yield return new WaitForSeconds(1.0f);

        resumeGame = false;
		
        defines.noCars = true;
		defines.stopGame = true;
		defines.pause = false;

    }
	
	/// <summary>
	/// Called several times per frame, once per GUI event, so every counter stepped here (needle
	/// lerp, blink, blood alpha, save-me bar) advances per event.
	/// </summary>
	void OnGUI()
	{
		
      	if(!overHighScore)
      		if(passedHighScore)
      		{
      			overHighScore = true;
      			showLabel = true;
      			timer = Time.time;
      		}
      			
        // The new-high-score label appears only when the showTutorial key is 1. After four seconds
        // it is hidden, but overHighScore stays set.
        if (showLabel && Time.time - timer < 4 && PlayerPrefs.GetInt("showTutorial") == 1)
        	GUI.Label(new Rect(Screen.width / 2 - 150 * sizeX, 40 * sizeY, 300 * sizeX, 60 * sizeY), string.Empty, newHighScore);
        if (showLabel && Time.time - timer > 4)
        {
       	 	showLabel = false;
        	passedHighScore = false;
        }


        if (resumeGame)
        {
 
            // The go style gets a 220-unit tall label near the top; the digits get a 120-unit one
            // at y 40.
            if (countDown == go)
            {
                ySize = 220 * sizeY;
                yValue = 1 * sizeY;

            }
            else
            {
                ySize = 120 * sizeY;
                yValue = 40 * sizeY;
            }
            GUI.Label(new Rect(Screen.width / 2 - 90 * sizeX, yValue, 180 * sizeX, ySize), string.Empty, countDown);

        }
		

        if (!defines.crashed && !defines.busted && !moveCamera)
        {
            GUI.DrawTexture(new Rect(scWidth / 2 - 100 * sizeX, scHeight - 200 * sizeY, 200 * sizeX, 200 * sizeY), speedometer);
        
			
        }
		
		if(defines.isGhostModeActive)
        {
            GUI.Label(new Rect(scWidth / 2 - 160 * sizeX, 80 * sizeY, 100 * sizeX, 50 * sizeY), string.Empty + sTimerGhost, font);
        }

        if (defines.isPolicePassActive)
        {
            GUI.Label(new Rect(scWidth / 2 + 60 * sizeX, 80 * sizeY, 100 *sizeX, 50 * sizeY), string.Empty + sTimerPolicePass, font);
        }
		if (defines.warning  >=  1 && !defines.crashed && !defines.busted)
		{
			policeWarning();
			GUI.DrawTexture(new Rect(10 * sizeX, scHeight - 160 * sizeY, 150 * sizeX, 150 * sizeY), red);
			GUI.DrawTexture(new Rect(160 * sizeX, scHeight - 160 * sizeY, 150 * sizeX, 150 * sizeY), blue);
		}

        // The pause button appears only while not paused and not crashed. It clears inGame before
        // showAd so the ad is allowed.
        if (!defines.pause)
            if (!defines.crashed)
                if (GUI.Button(new Rect(10 * sizeX, 10 * sizeY, 70 * sizeY, 70 * sizeY), string.Empty, pauseBtn))
                {
                    inGame = false;

                    showPauseMenu = true;
                    defines.pause = true;
					showAd();
                }

        // "#,###0" groups thousands, so 12345 shows as "12,345" in a culture that uses commas.
        GUI.Label(new Rect(scWidth - 270 * sizeX, 1 * sizeY, 250 * sizeX, 200 * sizeY), string.Empty, coinAndDistanceMark);
        GUI.Label(new Rect(scWidth - 160 * sizeX, 30 * sizeY, 100 * sizeX, 30 * sizeY), string.Format("{0:#,###0}", (int)defines.distanceTraveled), font);
        GUI.Label(new Rect(scWidth - 160 * sizeX, 85 * sizeY, 100 * sizeX, 30 * sizeY), string.Format("{0:#,###0}", PlayerPrefs.GetInt("coins", 0)), font);
        GUI.Label(new Rect(scWidth - 160 * sizeX, 145 * sizeY, 100 * sizeX, 30 * sizeY), string.Format("{0:#,###0}", PlayerPrefs.GetFloat("HighScore")), font);
		       		
		// The first GUI event past kmNumber records the milestone. At distance 5001, div becomes
		// 1, kmNumber becomes 10000 and "5 KM" shows for three seconds.
		if(defines.distanceTraveled > kmNumber)
			if( reach == true)
			{
        		timpAfisare = Time.time;
        		div = kmNumber / 5000;
	        	kmNumber += 5000;
				reach = false;
			}

		if(reach == false)
			if(Time.time - timpAfisare < 3)
		{
			GUI.Label(new Rect(Screen.width / 2 - 50, 50, 200, 175), div * 5 + " KM", fontKm);

		}
		
		// Re-arms milestone detection three seconds after the last one.
		if(Time.time - timpAfisare > 3)
			reach = true; 
		

        if (showPauseMenu)
        {
            windowRect = GUI.Window(0, windowRect, DoPauseWindow, string.Empty, windowPause);
        }
		
		// Crash fade: while crashed with defines.controllerScriptRef.timer_return_to_bike below
		// 4.7 and the blood screen on, boost is switched off once and alpha rises 0.05 per call.
		// Passing 2 takes about 41 calls, and then the end time is stored.
		if(defines.crashed == true && getTimeOnce == true)
			if(defines.controllerScriptRef.timer_return_to_bike < 4.7)
				if(defines.bloodScreen == true)
				{			
					if(stopBoost)
					{
						defines.isBoostActive = false;
						stopBoost = false;
					}
					if(bloodAlpha < 2)
						decreaseAlpha();
					if(bloodAlpha > 2)
					{
						bloodEndTime = Time.time;
						getTimeOnce = false;
						stopBoost = true;
					}
				}
		
		// During the second after the fade, the game-over window is hidden and the save-me state
		// is re-armed. Four distinct values in 1..14 are drawn once per crash under
		// defines.call_broken_first_time.
		if(getTimeOnce == false)
			if(bloodEndTime+1 > Time.time)
				if(defines.crashed == true)			
				{
					showGameOverWindow = false;
					defines.showGuis = true;
					firstSaveMe = true;
					if(defines.call_broken_first_time)
					{
						rand1 = Random.Range(1,15);
						rand2 = Random.Range(1,15);
						while(rand2 == rand1)
							rand2 = Random.Range(1,15);
					
						rand3 = Random.Range(1,15);
						while(rand3 == rand2 || rand3 == rand1)
							rand3 = Random.Range(1,15);
					
						rand4 = Random.Range(1,15);
						while(rand4 == rand1 || rand4 == rand2 || rand4 == rand3)
							rand4 = Random.Range(1,15);
						
						if(defines.call_broken_first_time == true)
						{
							defines.call_broken_first_time = false;
							if(PlayerPrefs.GetInt("coins") < 0)	
								PlayerPrefs.SetInt("coins",0);

						}
					}
				}
		
		
		// Re-arms that once-per-crash draw when the controller's return timer drops below 1.
		if(defines.controllerScriptRef.timer_return_to_bike < 1)
			defines.call_broken_first_time = true;
		
		// After that second, while neither the game-over window nor a save-me is active, the
		// save-me offer is drawn on every GUI event.
		if(getTimeOnce == false)
			if(bloodEndTime+1 < Time.time && defines.crashed == true)
				if(showGameOverWindow == false)
					if(defines.saveMe == false)
						DecreaseLife();
		
		if(notEnoughCoins)
			this.windowNotEnoughCoinsRect = GUI.Window(2, windowNotEnoughCoinsRect, DoNotEnoughCoins, string.Empty, this.windowNotEnoughCoins);

		if(showGameOverWindow)
			if(defines.showGuis)
            {
                // The rate window (id 1) is stacked on the game-over window only when the counter
                // is exactly 4 and the neverShow key is 0.
                if (numar == 4)
                    if (PlayerPrefs.GetInt("neverShow") == 0)
                        this.windowRateRect = GUI.Window(1, windowRateRect, DoRateNowWindow, string.Empty, this.rateNowWindow);
                this.windowRect = GUI.Window(0, windowRect, DoGameOverWindow, string.Empty, windowGameOver);
            }

		
		if(defines.loading_screen)
		{
			GUI.DrawTexture(new Rect(scWidth / 2 - 100 * sizeX, 200, 300 * sizeX, 150 * sizeX), loadingScreen);

		}
		

        //rotate the needler
		if(defines.speed * 180 < 359 )
		{
        	rotAngle = Mathf.Lerp(rotAngle, -220 + defines.speed * 180, 0.1f);
		}
		
        pivotPoint = new Vector2(scWidth / 2 - 5 * sizeX, Screen.height - 103 * sizeY);
        // RotateAroundPivot changes GUI.matrix for every later draw in this call, which is why the
        // needle is drawn last.
        GUIUtility.RotateAroundPivot(rotAngle, pivotPoint);

        if (!defines.crashed && !defines.busted && !moveCamera)
        {
            GUI.DrawTexture(new Rect(scWidth / 2 - 15 * sizeX, Screen.height - 170 * sizeY, 20 * sizeX, 70 * sizeY), indicator);
        }
    }
	
	/// <summary>
	/// Enables the splatter and sets its material alpha to 0, the starting point for the crash
	/// fade.
	/// </summary>
	void activateBloodSplatter()
	{		
		bloodSplatter.active = true;
		color = bloodSplatter.renderer.material.color;
		bloodSplatter.renderer.material.color = color;
		bloodAlpha = 0;
		color.a = bloodAlpha;
		bloodSplatter.renderer.material.color = color;

		
	}
	
	
	/// <summary>
	/// Draws the save-me offer by calling the window function directly, so its rectangles are
	/// screen coordinates and not window-relative.
	/// </summary>
	void DecreaseLife()
	{
		DoSaveMeWindow(0);

		
	}
	
	
	/// <summary>
	/// Raises bloodAlpha by 0.05 and caps only the applied color alpha at 1. bloodAlpha itself
	/// keeps rising, so OnGUI's "greater than 2" test can end the fade.
	/// </summary>
	void decreaseAlpha()
	{
		bloodAlpha += 0.05f;
		color.a = bloodAlpha;

		if (bloodAlpha >= 1)
		{
			color.a = 1;
		}

		bloodSplatter.renderer.material.color = color;

	}
	
	/// <summary>
	/// Writes HighScore when the stats score beats the stored HighScoreScore9 value, shows the
	/// loading screen and loads build index 0.
	/// </summary>
	void GameOver()
	{
		
		if(defines.statsScript.score > PlayerPrefs.GetInt("HighScoreScore9"))
			PlayerPrefs.SetInt("HighScore",(int)defines.statsScript.score);
		
		defines.isBoostActive = false;
		defines.loading_screen = true;
		Application.LoadLevel(0);
	}
	
	/// <summary>
	/// Submits the saved distance as an integer, and only while the player is signed in to the
	/// games service.
	/// </summary>
	void SendScore()
	{
        if (!PlayGameServices.isSignedIn())
        {
            return;
        }

		PlayGameServices.submitScore("YOUR_LEADERBOARD_ID", (int)PlayerPrefs.GetFloat("score",0));
		
	}

    /// <summary>
    /// Yes resets the race state and opens the Store scene. No falls through to the game-over
    /// window and shows an ad unless the rate counter is 4.
    /// </summary>
    void DoNotEnoughCoins(int windowID)
    {
        if (GUI.Button(new Rect(windowWidthRate - 550 * sizeX, 200 * sizeY, 190 * sizeX, 90 * sizeY), string.Empty, yesBtn))
        {
            loadAnotherScene = true;

            defines.playButtonTapSound = true;
            defines.selectedStore = "STORE";

            defines.loading_screen = true;
            defines.showGuis = false;
            notEnoughCoins = false;

            defines.pause = false;
		
			defines.nitroPitch = 1;
			Time.timeScale = 1;
            defines.speed = 0.45f;
            defines.initialSpeed = 0.45f;
			defines.busted = false;
			defines.policeCarOnScreen = 0;
			StatsScript.speedCounter = 0;
			resetDefines1();
            Application.LoadLevel("Store");
        }
        if (GUI.Button(new Rect(windowWidthRate - 250 * sizeX, 200 * sizeY, 190 * sizeX, 90 * sizeY), string.Empty, noBtn))
        {
            adChecker = true;
            if (numar != 4)
            { showAd(); }
            defines.playButtonTapSound = true;
            showGameOverWindow = true;
            notEnoughCoins = false;
        }
    }
	
	/// <summary>
	/// Clears defines.stopGame on every call while the window is open, which freezes Update. Resume
	/// starts countDownTimer, which sets it back after four seconds.
	/// </summary>
	void DoPauseWindow(int windowID)
	{
		defines.stopGame = false;
        if (GUI.Button(new Rect(windowWidth / 2 - 100 * sizeX, 100 * sizeY, 200 * sizeX, 80 * sizeX), string.Empty, resumeBtn))
        {
            defines.playButtonTapSound = true;
			defines.stopGame = false;
            showPauseMenu = false;
            inGame = true;
            StartCoroutine(countDownTimer());
			StatsScript.speedCounter = 0;
			
        }

        // Restart resets the race state and reloads defines.life from the life powerup before
        // returning to bike selection.
        if (GUI.Button(new Rect(windowWidth / 4 - 100 * sizeX, 200 * sizeY, 200 * sizeX, 90 * sizeY), string.Empty, restartBtn))
        {
			loadAnotherScene = true;
			
            defines.playButtonTapSound = true;
            defines.pause = false;
			
			defines.nitroPitch = 1;
			Time.timeScale = 1;
            defines.speed = 0.45f;
            defines.initialSpeed = 0.45f;
			defines.busted = false;
			defines.crashed = false;
			defines.policeCarOnScreen = 0;
			defines.life = PlayerPrefs.GetInt("powerup" + (int)PowerupTypes.TYPE_LIFE,1);
			
			ControllerScript.jump = false;
			
			defines.warning = 0;

			
			resetDefines();
			StatsScript.speedCounter = 0;
			defines.next_screen = false;
            showPauseMenu = false;
            defines.loading_screen = true;
            Application.LoadLevel("Select Bike");
        }

        // Opens bike selection with the last item shown, without resetting pause or speed state.
        if (GUI.Button(new Rect(windowWidth / 2 + 30 * sizeX, 200 * sizeY, 200 * sizeX, 90 * sizeY), string.Empty, getAllBikesBtn))
		{
            defines.playButtonTapSound = true;
            SelectBike.showLastItem = true;
			Application.LoadLevel("Select Bike");
			
		}

        // Main menu also submits the score before leaving.
        if (GUI.Button(new Rect(windowWidth / 2 - 100 * sizeX, 400 * sizeY, 200 * sizeX, 90 * sizeY), string.Empty, mainMenuBtn))
        {
			loadAnotherScene = true;
			
            defines.playButtonTapSound = true;
            defines.pause = false;
			
			defines.nitroPitch = 1;
			Time.timeScale = 1;
            defines.speed = 0.45f;
            defines.initialSpeed = 0.45f;
			defines.busted = false;
			defines.crashed = false;
			defines.policeCarOnScreen = 0;
			 
			StatsScript.speedCounter = 0;
			resetDefines();
            SendScore();
			Application.LoadLevel("Menu");
			
		}
	        // This button performs the same reset but then sets ControllerScript.jump to true
	        // before reloading the Game scene.
	        if (GUI.Button(new Rect(windowWidth / 2 - 100 * sizeX, 520 * sizeY, 200 * sizeX, 90 * sizeY), string.Empty, restartButton))
	        {
				loadAnotherScene = true;
				
	            defines.playButtonTapSound = true;
	            defines.pause = false;
				
				defines.nitroPitch = 1;
				Time.timeScale = 1;
                defines.speed = 0.45f;
                defines.initialSpeed = 0.45f;
				defines.busted = false;
				defines.crashed = false;
				defines.policeCarOnScreen = 0;
				defines.life = PlayerPrefs.GetInt("powerup" + (int)PowerupTypes.TYPE_LIFE,1);
				
				ControllerScript.jump = false;
				
				defines.warning = 0;
	
				
				resetDefines();
				StatsScript.speedCounter = 0;
	            SendScore();
				
				ControllerScript.jump = true;
	            Application.LoadLevel("Game");
	        }
	}
	
	/// <summary>
	/// Clears firstSaveMe immediately, so DoSaveMeWindow starts this coroutine once per crash.
	/// </summary>
	IEnumerator saveMeCountDown()
	{
		firstSaveMe = false;
        numarator = 3;
		yield return new WaitForSeconds(1.5f);
        numarator = 2;
		yield return new WaitForSeconds(1.5f);
        numarator = 1;
		yield return new WaitForSeconds(1.5f);
	}
	
	/// <summary>
	/// Both paid buttons cost (div + 1) * 10000 coins: 10000 before the first milestone and 20000
	/// after it. When the player can pay, every used car is moved below the road and returned to
	/// defines.unusedCars, the crash state is cleared and the cost is deducted. Otherwise the
	/// not-enough-coins window opens and the offer is hidden.
	/// </summary>
	void DoSaveMeWindow(int windowsID)
	{

        if (defines.showGuis && defines.showSaveMe)
        {


            if (firstSaveMe == true)
            {
                StartCoroutine(saveMeCountDown());
                barLength = 1;
            }
			
			if (GUI.Button(new Rect(Screen.width / 2 - sizeX * 150, 260 * sizeY, 350 * sizeX, 200 * sizeY), string.Empty, windowStyle))
	        {
	        	defines.playButtonTapSound = true;
		
				
	            int val;
				val  = (div + 1) * 10000;

				if(PlayerPrefs.GetInt("coins",0) >= val)
				{
					if(defines.usedCars.Count > 0)
					{
						int carCount = defines.usedCars.Count;
						// Always takes index 0, so after carCount passes the used list is empty
						// and each car has moved to the unused list once.
						for(int i = 0;i<carCount;i++)
						{
							if(defines.usedCars[0]!=null)
								defines.usedCars[0].transform.position = new Vector3(0,-20,-100);
							defines.unusedCars.Add(defines.usedCars[0]);
							defines.usedCars.Remove(defines.usedCars[0]);
						}
					}
	
					
					defines.carsMove = true;
					defines.saveMe = true;
					defines.showGuis = false;
					defines.crashed = false;

					getTimeOnce = true;
					defines.bloodScreen = true;
					defines.initialization = true;
					Time.timeScale = 1;
					
	                defines.speed = 0.45f;
	                defines.initialSpeed = 0.45f;
					defines.busted = false;
					defines.crashed = false;
					defines.policeCarOnScreen = 0;
					 
					StatsScript.speedCounter = 0;
					resetDefines();
					
					BoneHandler.soundControllerInteger = 0;
					
					 PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") - val);
				}

				else
				{
					notEnoughCoins = true;
					defines.showSaveMe = false;
				}
				
	        }
			
			if (GUI.Button(new Rect(Screen.width / 2 - sizeX * 130, 270 * sizeY, 300 * sizeX, 80 * sizeY), string.Empty, saveMe))
	        {
	        	defines.playButtonTapSound = true;
		
				
	            int val;
				val  = (div + 1) * 10000;
				
				
				if(PlayerPrefs.GetInt("coins",0) >= val)
				{
					if(defines.usedCars.Count > 0)
					{
						int carCount = defines.usedCars.Count;
						for(int i = 0;i<carCount;i++)
						{
							if(defines.usedCars[0]!=null)
								defines.usedCars[0].transform.position = new Vector3(0,-20, -100);
							defines.unusedCars.Add(defines.usedCars[0]);
							defines.usedCars.Remove(defines.usedCars[0]);
						}
					}
		
					defines.saveMe = true;
					defines.showGuis = false;
					defines.crashed = false;
					getTimeOnce = true;
					defines.bloodScreen = true;
					defines.initialization = true;
					Time.timeScale = 1;
					
	                defines.speed = 0.45f;
	                defines.initialSpeed = 0.45f;
					defines.busted = false;
					defines.crashed = false;
					defines.policeCarOnScreen = 0;
					StatsScript.speedCounter = 0;
					resetDefines();
					BoneHandler.soundControllerInteger = 0;
					
					 PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") - val);
				}
				else
				{
					notEnoughCoins = true;
					defines.showSaveMe = false;
				}
				
	        }
			
			
			// Skip goes straight to the game-over window and sets adChecker so the timeout below
			// does not show a second ad.
			if (GUI.Button(new Rect(Screen.width / 2 - sizeX * 80, 600 * sizeY, 180 * sizeX, 60 * sizeY), string.Empty, skipBtn))
	        {
	            adChecker = true;
	            if (numar != 4)
                { showAd(); }
                defines.playButtonTapSound = true;
	            showGameOverWindow = true;
	        }

            GUI.Label(new Rect(Screen.width / 2 - 70 * sizeX, 370 * sizeY, 500 * sizeX, 200 * sizeY), string.Format("{0:#,###0}", (div + 1) * 10000), coinTxt);
            GUI.Label(new Rect(Screen.width / 2 + 100 * sizeX, 375 * sizeY, 30 * sizeX, 35 * sizeY), string.Empty, coinFaraCadru);
            GUI.Label(new Rect(Screen.width / 2 - 125 * sizeX, 500 * sizeY, 300 * sizeX, 25 * sizeY), string.Empty, BackgroundBarTimer);
            GUI.Label(new Rect(Screen.width / 2 - 125 * sizeX, 500 * sizeY, barLength * sizeX, 25 * sizeY), string.Empty, BarTimer);
            // When the bar reaches 300 the offer times out into the game-over window. An ad
            // follows unless one was already shown, the rate counter is 4 or coins ran short.
            if (barLength < 300)
            {
                barLength++;
            }
            else
            {
                showGameOverWindow = true;
                if (!adChecker)
                { if (numar != 4) { if (!notEnoughCoins) { showAd(); } } }

            }
              
        }
	}
	
	/// <summary>
	/// Yes replays the Game scene and No returns to the Menu; both increment the rate counter and
	/// submit the score. Save-me here uses resetDefines1, so ControllerScript.jump is left
	/// unchanged, and a shortfall only opens the not-enough-coins window.
	/// </summary>
	void DoGameOverWindow(int WindowID)
	{
        if (defines.showGuis)
        {
			
			
		
            if (GUI.Button(new Rect(windowWidth - 500 * sizeX, 230 * sizeY, 200 * sizeX, 70 * sizeY), string.Empty, yesBtn))
            {
                loadAnotherScene = true;
                defines.playButtonTapSound = true;
                defines.bloodScreen = true;
                PlayerPrefs.SetInt("numberRate", ++numar);
                defines.pause = false;
                defines.showGuis = false;

                defines.nitroPitch = 1;
                Time.timeScale = 1;
                defines.speed = 0.45f;
                defines.initialSpeed = 0.45f;
                defines.policeCarOnScreen = 0;
                StatsScript.speedCounter = 0;
                SendScore();
                defines.loading_screen = true;
                Application.LoadLevel("Game");
            }
            if (GUI.Button(new Rect(windowWidth - 270 * sizeX, 230 * sizeY, 200 * sizeX, 70 * sizeY), string.Empty, noBtn))
            {
                loadAnotherScene = true;
                defines.playButtonTapSound = true;
                PlayerPrefs.SetInt("numberRate", ++numar);
                defines.showGuis = false;
                defines.pause = false;
                resetDefines1();
                SendScore();
                defines.loading_screen = true;
                Application.LoadLevel("Menu");
            }
		if (GUI.Button(new Rect(windowWidth/2 - 150 * sizeX, 350 * sizeY, 300*sizeX, 80*sizeY), string.Empty, saveMe))
	        {
	        	defines.playButtonTapSound = true;
		
				
	            int val;
				val  = (div + 1) * 10000;

				if(PlayerPrefs.GetInt("coins",0) >= val)
				{
					if(defines.usedCars.Count > 0)
					{
						int carCount = defines.usedCars.Count;
						for(int i=0;i<carCount;i++)
						{
							defines.usedCars[0].transform.position = new Vector3(0,-20, -100);
							defines.unusedCars.Add(defines.usedCars[0]);
							defines.usedCars.Remove(defines.usedCars[0]);
						}
					}

	
					defines.saveMe = true;
					defines.showGuis = false;
					defines.crashed = false;
					getTimeOnce = true;
					defines.bloodScreen = true;
					defines.initialization = true;
					Time.timeScale = 1;
					
					defines.speed = 0.45f;
	                defines.initialSpeed = 0.45f;
					defines.busted = false;defines.policeCarOnScreen = 0;
					StatsScript.speedCounter = 0;
					resetDefines1();
					
					BoneHandler.soundControllerInteger = 0;
					
					 PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") - val);
				}
				else
				{
					notEnoughCoins = true;
				}
				
	        }
			
			if (GUI.Button(new Rect(windowWidth / 2 - 150 * sizeX, 450 * sizeY, 300*sizeX, 80*sizeY), string.Empty, getBikesBlue))
			{
				defines.playButtonTapSound = true;
				SelectBike.showLastItem = true;
				Application.LoadLevel("Select Bike");
				
			}
			// Opens bike selection after resetting speed and pause state and submitting the score.
			if (GUI.Button(new Rect(windowWidth / 2 - 150 * sizeX, 550 * sizeY, 300*sizeX, 80*sizeY),string.Empty,betterBikeBlue))
            {
                loadAnotherScene = true;
                defines.playButtonTapSound = true;
                PlayerPrefs.SetInt("numberRate", ++numar);
                defines.showGuis = false;
                defines.pause = false;

                defines.nitroPitch = 1;
                Time.timeScale = 1;
                defines.speed = 0.45f;
                defines.initialSpeed = 0.45f;
                defines.policeCarOnScreen = 0;
                StatsScript.speedCounter = 0;
                SendScore();
                defines.loading_screen = true;
                Application.LoadLevel("Select Bike");
            }

        }
	}

    /// <summary>
    /// Rate now opens the store page and sets neverShow, so the window does not return. No thanks
    /// shows an ad and sets the counter to 1, three increments away from 4. Both record this
    /// window's id in closeWindow.
    /// </summary>
    void DoRateNowWindow(int WindowID)
    {
        if (GUI.Button(new Rect(windowWidthRate - 600 * sizeX, 220 * sizeY, 200 * sizeX, 60 * sizeY), string.Empty, rateNowBtn))
        {
            defines.playButtonTapSound = true;
            Application.OpenURL("market://details?id=com.example.bikegame");
            PlayerPrefs.SetInt("neverShow", 1);
            closeWindow = WindowID;
        }
        if (GUI.Button(new Rect(windowWidthRate - 230 * sizeX, 220 * sizeY, 200 * sizeX, 60 * sizeY), string.Empty, noThanksBtn))
        {
            showAd();
            defines.playButtonTapSound = true;
            numar = 1;
            PlayerPrefs.SetInt("numberRate", numar);
            closeWindow = WindowID;
        }
    }
}
