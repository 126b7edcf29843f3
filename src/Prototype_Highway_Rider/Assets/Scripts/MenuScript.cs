/*
 * Runs the main menu scene: Awake and Start reset static gameplay state in defines, set up ads,
 * analytics, Google Play sign-in and in-app billing, and derive a scale from the screen against a
 * 1024x768 layout. OnGUI draws either the main buttons or the settings window each frame, and
 * those buttons load other scenes or start sign-in and purchases. Unlocks and coins are kept in
 * PlayerPrefs: Update credits any product name left under the newPurchase key, while the billing
 * callbacks set NoAds and bike unlocks. The purchaseid field carries a pending no-ads purchase
 * across sign-in and the inventory query that follows it.
 */
using UnityEngine;

public class MenuScript : MonoBehaviour
{
	/// <summary>
	/// Current menu screen; SubmitHighScore sets it to HighScore or MainMenu.
	/// </summary>
	private MenuState state;
	public Rect playButton = new Rect(0, 0, 0, 0);
	public Rect highScoreButton;
	public Rect creditsButton;
	public Rect backButton;
	public GUIStyle play;
	public GUIStyle highScore;
	public GUIStyle credits;
	public GUIStyle blue;
	/// <summary>
	/// Name typed in IntroduceHighScore, capped at 12 characters by the text field; reset to a
	/// single space after a submit.
	/// </summary>
	private string playerName = string.Empty;
	public string[] bikeList;
	/// <summary>
	/// Set when the scores button has to start sign-in, so authenticationSucceeded submits the
	/// score and opens leaderboards afterwards; authenticationFailed clears it instead.
	/// </summary>
	private bool mustShowLeaderboards;
	private string leaderboardID;
	public string[] productIdentifiers;
	public string[] BikeName;
	public Texture2D backgroundFrame;
	public Texture2D character;
	public Texture2D gameTitle;
	public Texture2D loadingScreen;
	public GUIStyle playBtn;
	public GUIStyle needTuningBtn;
	public GUIStyle howToPlayBtn;
	public GUIStyle settingsBtn;
	public GUIStyle scoresBtn;
	public GUIStyle labelStyle; 

	/// <summary>
	/// Screen size in pixels, taken in Start.
	/// </summary>
	float scWidth, scHeight;
	/// <summary>
	/// sizeX and sizeY are the screen's ratios to the 1024x768 layout all GUI rects are written in,
	/// e.g. 2 and 2 on a 2048x1536 screen; btnHeight is in layout units and scaled by sizeY when
	/// drawn.
	/// </summary>
	float sizeX, sizeY, btnHeight;
	bool showPurchase;

	/// <summary>
	/// Working value for Update's coin grants; the stored total lives in PlayerPrefs under coins.
	/// </summary>
	int coins;

	

	public GameObject menuMusicController;
	
	
	/// <summary>
	/// Clears static run state left by a previous game before Start and OnGUI read it; resetDefines
	/// repeats most of these and also sets Time.timeScale back to 1.
	/// </summary>
	void Awake ()
	{
		ControllerScript.jump = false;
		defines.nitroPitch = 1;
		defines.speed = 0.45f;
		defines.initialSpeed = 0.45f;
		defines.busted = false;
		defines.crashed = false;
		defines.policeCarOnScreen = 0;
		StatsScript.speedCounter = 0;
		resetDefines();
		purchaseid = 0;
	}

	void Start()
	{
		// Every handler added here is removed again in removeEvents, so the two lists must stay in
		// step; on a purchase success two handlers run, PurchaseSucced to grant and
		// purchaseSuccededMain to log.
		GoogleIABManager.billingSupportedEvent += billingSupportedEvent;
		GoogleIABManager.purchaseSucceededEvent += PurchaseSucced;
		GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailed;
		GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;		

		GoogleIABManager.purchaseSucceededEvent += purchaseSuccededMain;
		GoogleIABManager.purchaseFailedEvent += purchaseFailedMain;


		mustShowLeaderboards = false;
		ControllerScript.jump = false;
		ChartboostAndroid.init ("YOUR_CHARTBOOST_APP_ID", "YOUR_CHARTBOOST_APP_SIGNATURE", true);
	    	
		scWidth = Screen.width;
		scHeight = Screen.height;

		// Ratios to the 1024x768 layout; e.g. at 1280x720, sizeX = 1.25 and sizeY = 0.9375.
		sizeX = scWidth / 1024f;
		sizeY = scHeight / 768f;

		// The settings window leaves 230 layout units on each side and 80 above; at 1024x768 it is
		// 564 wide and 678 tall, placed at (230, 80).
		windowWidth = scWidth - 460 * sizeX;
		windowHeight = scHeight - 90 * sizeY;
		
		windowRect = new Rect(230 * sizeX, 80 * sizeY, windowWidth, windowHeight);

		defines.loading_screen = false;
		defines.stopGame = true;
		CameraHandler.inGame = false;
				
		// The same product names appear as cases in Update; indices 0 to 4 are the coin packs.
		productIdentifiers = new string[8];
		productIdentifiers[0] = "HighwayRider_30";
		productIdentifiers[1] = "HighwayRider_55";
		productIdentifiers[2] = "HighwayRider_115";
		productIdentifiers[3] = "HighwayRider_240";
		productIdentifiers[4] = "HighwayRider_500";
		productIdentifiers[5] = "HighwayRider_CheckPoint";
		productIdentifiers[6] = "HighwayRider_GetAllBikes";
		productIdentifiers[7] = "HighwayRider_DisableAds";
		leaderboardID = "Bike_Race_Free_Leaderboard";
		// Instantiate names its copy with a (Clone) suffix, so this lookup finds a controller made
		// earlier and a new one is created only when none is found.
		GameObject m = GameObject.Find("MenuMusicController(Clone)");
		if (!m) { 
			Instantiate(menuMusicController);
		}

		scWidth = Screen.width;
		scHeight = Screen.height;
		sizeX = scWidth / 1024f;
		sizeY = scHeight / 768f;

		btnHeight = 80;
		showPurchase = false;
		// This local is separate from the coins field; the check writes an explicit 0 only when
		// the stored value is 0 or absent.
		int coins = PlayerPrefs.GetInt("coins", 0);
		if (coins == 0) {
			PlayerPrefs.SetInt("coins", 0);
		}

		// Resets the saved run score to 0 on every menu start.
		PlayerPrefs.SetFloat("score", 0);
		// Runs after Awake, so this value replaces the one resetDefines read from the life key;
		// the default is 1.
		defines.life = PlayerPrefs.GetInt("powerup" + (int)PowerupTypes.TYPE_LIFE, 1);

		// initFlurry is static, so the analytics session starts only on the first menu visit while
		// the app runs.
		if (defines.initFlurry == true)
		{
			FlurryAndroid.onStartSession ("YOUR_FLURRY_API_KEY", false, false);
			defines.initFlurry = false;
		}
		// Screens wider than 1100 pixels get the retina font style.
		if(scWidth > 1100)
			wordsFont = wordsFontRetina;
		else wordsFont = wordsFontNormal;
		
		// Runs after inGame was set false above, so here the ad check depends only on the NoAds
		// flag.
		showAd();
		
		
		PlayGameServices.enableDebugLog(true);
		
		// The following events are optional
		GPGManager.authenticationSucceededEvent += authenticationSucceeded;
		GPGManager.authenticationFailedEvent += authenticationFailed;
		
		// Already signed in: start billing now; otherwise authenticationSucceeded does it after
		// sign-in.
		if(PlayGameServices.isSignedIn())
		{
			GoogleIAB.init("YOUR_GOOGLE_PLAY_PUBLIC_KEY");
		}
	}


	/// <summary>
	/// Unsubscribes every handler Start subscribes, so no plugin event calls back into this object
	/// once it has run.
	/// </summary>
	void removeEvents()
	{
		GPGManager.authenticationSucceededEvent -= authenticationSucceeded;
		GPGManager.authenticationFailedEvent -= authenticationFailed;
		
		GoogleIABManager.billingSupportedEvent -= billingSupportedEvent;
		GoogleIABManager.purchaseSucceededEvent -= PurchaseSucced;
		GoogleIABManager.queryInventoryFailedEvent -= queryInventoryFailed;
		GoogleIABManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;		
		
		GoogleIABManager.purchaseSucceededEvent -= purchaseSuccededMain;
		GoogleIABManager.purchaseFailedEvent -= purchaseFailedMain;
	}
	

	/// <summary>
	/// Runs on sign-in; it also finishes the leaderboard request left pending by the scores button.
	/// </summary>
	void authenticationSucceeded( string result )
	{
		Debug.Log( "Authentication succeded with result:" + result );
		
		// We are authenticated and we can use all the functionality from now on!
		
		// Public key - used to mitigate man-in-the-middle attacks
		GoogleIAB.init("YOUR_GOOGLE_PLAY_PUBLIC_KEY");
		
		// Check if we must show leaderboards
		if( mustShowLeaderboards ){
			// Cleared first so a later sign-in event does not open leaderboards a second time.
			mustShowLeaderboards = false;
			PlayGameServices.submitScore("YOUR_LEADERBOARD_ID", (int)PlayerPrefs.GetFloat("score", 0) );
			PlayGameServices.showLeaderboards();
		}
	}
	
	void authenticationFailed( string result )
	{
		Debug.Log( "Authentication failed with result:" + result );
		
		// As authentication failed we cannot display leaderboards
		mustShowLeaderboards = false;
		// Drops a pending no-ads purchase, since it can't go ahead without sign-in.
		purchaseid = 0;
	}
	
	
	void billingSupportedEvent()
	{
		string[] products = new string[]{"highwayrider_115","highwayrider_240","highwayrider_32","highwayrider_500","highwayrider_55", "highwayrider_getallbikes", "highwayrider_disableads"};
		// Once billing reports support, asks for ownership of these SKUs; the answer arrives in
		// queryInventorySucceededEvent or queryInventoryFailed.
		GoogleIAB.queryInventory(products);
		Debug.Log("Query inventory success");
	}
	private void queryInventorySucceededEvent(System.Collections.Generic.List<GooglePurchase> purchases, System.Collections.Generic.List<GoogleSkuInfo> skus)
	{
		Debug.Log("queryInventorySucceededEvent");

		// A purchaseid of 10000 means the no-ads button was tapped before sign-in; the purchase
		// starts here, and any nonzero value is cleared so it starts only once.
		if(purchaseid!=0)
		{
			if(purchaseid==10000)
			GoogleIAB.purchaseProduct("highwayrider_disableads");
			purchaseid = 0;
		}
		// Re-applies owned products from the store's records: no-ads sets NoAds, the bike bundle
		// unlocks BikeName[0..9], so BikeName needs at least 10 entries.
		foreach (GooglePurchase purchase in purchases)
		{
			Debug.Log("Purchase: " + purchase.productId);		
			switch(purchase.productId)
			{
			case "highwayrider_disableads":
				PlayerPrefs.SetInt("NoAds",1);
				break;
				
			case "highwayrider_getallbikes":
				for (int j = 0; j < 10; j++)
					PlayerPrefs.SetInt(BikeName[j],1);
				PlayerPrefs.SetInt("GotAllOfThem",1);
				break;
				
			}	
		}
		
	}
	private void queryInventoryFailed(string error)
	{
		Debug.Log ("Query inventory failed reason: " + error);
	}
	
	
	private void purchaseFailedMain(string error){
		Debug.Log("FAILED TO PURCHASE : "+error);
	}
	private void purchasewaitingMain(string str1, string str2){
		Debug.Log("waiting: "+str1+" ; "+str2);
	}
	private void purchaseSuccededMain(GooglePurchase purchase){
		Debug.Log("We bought "+purchase.packageName+" with id "+purchase.productId);
	} 
	
	/// <summary>
	/// Grants the no-ads unlock as soon as its purchase succeeds; any other product matches no case
	/// here.
	/// </summary>
	private void PurchaseSucced (GooglePurchase pTemp)
	{
		switch(pTemp.productId)
		{
		case "highwayrider_disableads":
			PlayerPrefs.SetInt("NoAds",1);
			break;
			
		}
	}
	void showAd()
	{
		// GetInt returns 0 when NoAds was never written, so ads show until a no-ads purchase
		// stores 1.
		int noAds = PlayerPrefs.GetInt("NoAds");
		if (noAds == 0 && CameraHandler.inGame == false)
		{
			ChartboostAndroid.cacheInterstitial(null);
			ChartboostAndroid.showInterstitial(null);
		}
	}
	void ProcessAuthentification(bool success)
	{
		if (success)
		{
			
			Debug.Log ("Autentificat");
		}
		else
		{
			
			Debug.Log ("Nu s-a logat");
			
		}
	}
	/// <summary>
	/// Polls PlayerPrefs each frame for a product name under newPurchase. Each matched case clears
	/// the key after granting, so a grant happens once; e.g. HighwayRider_240 adds 240000 to the
	/// stored coins. A name that matches no case stays in place.
	/// </summary>
	void Update()
	{
		string str = PlayerPrefs.GetString("newPurchase", string.Empty);
		if (str != string.Empty)
		{
			switch(str)
			{
			case "HighwayRider_30":
				coins = PlayerPrefs.GetInt("coins" , 0);
				coins+=30000;
				PlayerPrefs.SetInt("coins", coins);
				PlayerPrefs.SetString("newPurchase", string.Empty);
				break;
			case "HighwayRider_55":
				coins = PlayerPrefs.GetInt("coins" , 0);
				coins+=55000;
				PlayerPrefs.SetInt("coins", coins);
				PlayerPrefs.SetString("newPurchase", string.Empty);
				break;
			case "HighwayRider_115":
				coins = PlayerPrefs.GetInt("coins" , 0);
				coins+=115000;
				PlayerPrefs.SetInt("coins", coins);
				PlayerPrefs.SetString("newPurchase", string.Empty);
				break;
			case "HighwayRider_240":
				coins = PlayerPrefs.GetInt("coins" , 0);
				coins+=240000;
				PlayerPrefs.SetInt("coins", coins);
				PlayerPrefs.SetString("newPurchase", string.Empty);
				break;
			case "HighwayRider_500":
				coins = PlayerPrefs.GetInt("coins" , 0);
				coins+=500000;
				PlayerPrefs.SetInt("coins", coins);
				PlayerPrefs.SetString("newPurchase", string.Empty);
				break;
			case "HighwayRider_DisableAds":
				PlayerPrefs.SetInt("NoAds", 1);
				PlayerPrefs.SetString("newPurchase", string.Empty);
				break;
			case "HighwayRider_GetAllBikes":
				// Unlocks the first 10 bike names; BikeName must hold at least that many.
				for (int j = 0; j < 10; j++)
					PlayerPrefs.SetInt(BikeName[j],1);
				PlayerPrefs.SetString("newPurchase", string.Empty);
				PlayerPrefs.SetInt("GotAllOfThem",1);
				break;
			}
		
		}
	}
	
	
	/// <summary>
	/// Called by IMGUI, possibly several times a frame. Background and title are drawn first so
	/// later controls sit on top; showSettings switches between the window and the main buttons,
	/// and the loading texture comes last over everything.
	/// </summary>
	void OnGUI()
	{
		
		GUI.DrawTexture(new Rect(0, 0, scWidth, scHeight), backgroundFrame);
		GUI.DrawTexture(new Rect(scWidth/2 - 200*sizeX, 50, 400*sizeX, 150 * sizeY), gameTitle);
		
		if(showSettings){
			// GUI.Window runs DoSettingsWindow with coordinates relative to windowRect; the rect
			// it returns is stored back.
			windowRect = GUI.Window(0, windowRect, DoSettingsWindow, string.Empty, windowStyle);
		}
		
		if (!showSettings){
			// Buttons are right-anchored at x = scWidth - 370*sizeX with rows at 200 to 600 layout
			// units; at 1024x768 the play button spans x 654 to 1004 and y 200 to 280.
			if (GUI.Button (new Rect(scWidth - 370*sizeX, 200 * sizeY, 350 * sizeX, btnHeight * sizeY), string.Empty, playBtn))
			{
				defines.playButtonTapSound = true;
				defines.next_screen = false;
				defines.loading_screen = true;
				// loading_screen is set before the async load, so the overlay below draws while
				// the scene loads.
				Application.LoadLevelAsync("Game");
			}
			
			if (GUI.Button (new Rect(scWidth - 370*sizeX, 300 * sizeY, 350 * sizeX, btnHeight * sizeY), string.Empty, needTuningBtn))
			{
				defines.playButtonTapSound = true;
				defines.loading_screen = true;
				Application.LoadLevel("Select Bike");
			}
			
			if (GUI.Button (new Rect(scWidth - 370*sizeX, 400 * sizeY, 350 * sizeX, btnHeight * sizeY), string.Empty, settingsBtn))
			{
				defines.playButtonTapSound = true;
				showSettings = true;
			}
			
			if (GUI.Button (new Rect(scWidth - 370*sizeX, 500 * sizeY, 350 * sizeX, btnHeight * sizeY), string.Empty, howToPlayBtn))
			{
				defines.playButtonTapSound = true;
				defines.selectedStore = "HOW_TO_PLAY";
				defines.loading_screen = true;
				Application.LoadLevel("Store");
			}
			
			if (GUI.Button (new Rect(scWidth - 370*sizeX, 600 * sizeY, 350 * sizeX, btnHeight * sizeY), string.Empty, scoresBtn))
			{
				defines.playButtonTapSound = true;
				// Signed in: submit and show at once; otherwise sign in and leave both to
				// authenticationSucceeded.
				if(PlayGameServices.isSignedIn()){
					PlayGameServices.submitScore("YOUR_LEADERBOARD_ID", (int)PlayerPrefs.GetFloat("score", 0) );
					PlayGameServices.showLeaderboards();
				}
				else
				{
					PlayGameServices.authenticate();
					mustShowLeaderboards = true;
				}
			}
		}
		if( defines.loading_screen == true ) {
			GUI.DrawTexture(new Rect(scWidth/2 - 100 * sizeX, 200, 300 * sizeX, 150 * sizeX), loadingScreen);
		}
	}
	/// <summary>
	/// Lists 10 saved entries, name on the left and score on the right, one row per screen.y/14; at
	/// screen.y 768 rows are about 55 pixels apart. Missing keys show an empty name and 0.
	/// </summary>
	void DisplayHighScore()
	{
		for (int i = 0; i < 10; i++)
		{
			GUI.Label(new Rect(defines.screen.x*0.24375f, defines.screen.y*0.0979f + i*defines.screen.y/14, 100, 100), PlayerPrefs.GetString("HighScoreName"+i));
			GUI.Label(new Rect(defines.screen.x*0.74375f, defines.screen.y*0.0979f + i*defines.screen.y/14, 100, 100), string.Empty + PlayerPrefs.GetInt("HighScoreScore"+i));

		}
	}
	/// <summary>
	/// Draws a fixed credits label near the upper left of defines.screen.
	/// </summary>
	void DisplayCredits()
	{
		GUI.Label(new Rect(defines.screen.x*0.243f, defines.screen.y*0.0979f, 1000,1000), "Lead Project Manager:\nJordan Vale\n\nLead Programmer: \nSam Oakes\n\n Lead Artist:\nRiley Fenn");
	}
	/// <summary>
	/// Prompts for a name and, on Submit, inserts the saved HighScore, truncated to int, into the
	/// table through SubmitHighScore.
	/// </summary>
	void IntroduceHighScore()
	{
	
		GUI.Label(new Rect(defines.screen.x/3, defines.screen.y/10, 1000, 100), "High Score Achieved!");
		GUI.Label(new Rect(defines.screen.x/3, defines.screen.y/8, 1000, 100), "Please introduce your name:");
		playerName = GUI.TextField(new Rect(defines.screen.x / 3, defines.screen.y / 6, 100, 50), playerName, 12);
		if (GUI.Button(new Rect(defines.screen.x / 3, defines.screen.y / 4, 100, 50), "Submit"))
		{
			if (playerName != null)
			{
				int  score = (int)PlayerPrefs.GetFloat("HighScore");
				SubmitHighScore(playerName, score);


			}
		}
	}
	/// <summary>
	/// Inserts score into the 10-slot table kept highest first. Walking up from slot 8, each beaten
	/// entry moves down one slot, and the new entry lands just below the first one not beaten; slot
	/// 9's old entry is overwritten. E.g. with 100, 80, 60, ... a score of 70 shifts 60 and below
	/// down and takes slot 2. A tie goes below the existing entry. Either way the HighScore key is
	/// deleted.
	/// </summary>
	void SubmitHighScore(string name, int score)
	{
		for (int i = 8; i > -1; i --)
		{
			if (score > PlayerPrefs.GetInt("HighScoreScore"+i))
			{
				PlayerPrefs.SetInt("HighScoreScore"+(i+1), PlayerPrefs.GetInt("HighScoreScore"+i));
				PlayerPrefs.SetString("HighScoreName"+(i+1), PlayerPrefs.GetString("HighScoreName"+i));
				// Slot 0 was beaten too, so the new entry becomes the top score.
				if (i == 0)
				{
					PlayerPrefs.SetInt("HighScoreScore"+i, score);
					PlayerPrefs.SetString("HighScoreName"+i, name);
					playerName = " ";
					PlayerPrefs.DeleteKey("HighScore");
					state = MenuScript.MenuState.HighScore;
					break;
				}
			}
			else
			{
				PlayerPrefs.SetInt("HighScoreScore"+(i+1), score);
				PlayerPrefs.SetString("HighScoreName"+(i+1), name);
				playerName = " ";
				PlayerPrefs.DeleteKey("HighScore");
				state = MenuScript.MenuState.MainMenu;
				break;
			}
		}
	}
	/// <summary>
	/// One button per bikeList entry, each 10% of screen height tall and stacked down the left; a
	/// press stores the name in defines.bikeToLoad and loads build index 2.
	/// </summary>
	void DisplayBikeSelection()
	{
		for (int i = 0; i < bikeList.Length; i++)
		{
			if (GUI.Button(new Rect(10, defines.screen.y*0.1f*i + 10,defines.screen.x*0.4f, defines.screen.y*0.1f), bikeList[i], blue))
			{
			
				defines.bikeToLoad = bikeList[i];
				defines.loading_screen = true;
				Application.LoadLevel(2);
			}
		}
	}
	/// <summary>
	/// Restores per-run statics to their starting values and Time.timeScale to 1 so the next scene
	/// runs at normal speed; also called from the settings window before going to bike selection.
	/// </summary>
	void resetDefines()
	{
		ControllerScript.jump = false;
		defines.speed = 0.45f;
		defines.initialSpeed = 0.45f;
		defines.busted = false;
		defines.crashed = false;
		defines.policeCarOnScreen = 0;
		defines.life = PlayerPrefs.GetInt("life", 1);
		defines.warning = 0;
		defines.coins = 0;
		Time.timeScale = 1;
		
	}
	//new gui
	
	public GUIStyle musicOn;
	public GUIStyle musicOff;
	public GUIStyle soundOn;
	public GUIStyle soundOff;
	public GUIStyle sound;
	public GUIStyle music;
	public GUIStyle betterBikeBlue;
	public GUIStyle bikesBlue;
	public GUIStyle restore;
	public GUIStyle backBtn;
	public GUIStyle noAdsBtn;
	
	/// <summary>
	/// Set in Start to the retina or normal style according to the screen width.
	/// </summary>
	public GUIStyle wordsFont;
	public GUIStyle wordsFontRetina;
	public GUIStyle wordsFontNormal;
	public GUIStyle title;
	
	
	public GUIStyle windowStyle;
	
	/// <summary>
	/// Settings window position and size, computed in Start and reassigned by GUI.Window on each
	/// OnGUI.
	/// </summary>
	Rect windowRect;
	
	float windowWidth;
	float windowHeight;
	
	/// <summary>
	/// True while the settings window replaces the main buttons; set by the settings button and
	/// cleared by the window's back button.
	/// </summary>
	bool showSettings;
	
	/// <summary>
	/// Draws the settings window's contents. Music and sound each have an icon button, whose style
	/// shows the current state, and a label button; both toggle the same flag, volume and
	/// PlayerPrefs key (1 on, 0 off). Music plays at 0.6 when on, sounds at 1.
	/// </summary>
	void DoSettingsWindow(int windowID)
	{
		if (defines.musicOn)
		{
			if (GUI.Button (new Rect(windowWidth - 350*sizeX, 100 * sizeY, 60 * sizeX, 60 * sizeY), string.Empty, musicOn))
			{
				defines.playButtonTapSound = true;
				//mute music
				defines.musicVolume = 0;
				PlayerPrefs.SetInt("music", 0);
				defines.musicOn = false;
			}
		}
		if (!defines.musicOn)
		{
			if (GUI.Button (new Rect(windowWidth - 350*sizeX, 100 * sizeY, 60 * sizeX, 60 * sizeY), string.Empty, musicOff))
			{
				defines.playButtonTapSound = true;
				//unmute music
                defines.musicVolume = 0.6f;
				PlayerPrefs.SetInt("music", 1);
				defines.musicOn = true;
			}
		}
		
		if (defines.soundOn)
		{
			if (GUI.Button (new Rect(windowWidth - 120*sizeX, 100 * sizeY, 60 * sizeX, 60 * sizeY), string.Empty, soundOn))
			{
				defines.playButtonTapSound = true;
				//mute sound
				defines.soundsVolume = 0;
				PlayerPrefs.SetInt("sound", 0);
				defines.soundOn = false;
			}
		}
		if (!defines.soundOn)
		{
			if (GUI.Button (new Rect(windowWidth - 120*sizeX, 100 * sizeY, 60 * sizeX, 60 * sizeY), string.Empty, soundOff))
			{
				defines.playButtonTapSound = true;
				//unmute sound
				defines.soundsVolume = 1;
				PlayerPrefs.SetInt("sound", 1);
				defines.soundOn = true;
			}
		}
		
		if (GUI.Button (new Rect(windowWidth - 500*sizeX, 90 * sizeY, 130 * sizeX, 70 * sizeY), string.Empty, music))
		{
			if (defines.musicOn)
			{
				defines.playButtonTapSound = true;
				//mute music
				defines.musicVolume = 0;
				PlayerPrefs.SetInt("music", 0);
				defines.musicOn = false;
			}
			else
			{
				defines.playButtonTapSound = true;
				//unmute music
                defines.musicVolume = 0.6f;
				PlayerPrefs.SetInt("music", 1);
				defines.musicOn = true;
			}
		}
		if (GUI.Button (new Rect(windowWidth - 270*sizeX, 90 * sizeY, 130 * sizeX, 70 * sizeY), string.Empty, sound))
		{
			if (defines.soundOn)
			{
				defines.playButtonTapSound = true;
				//mute sound
				defines.soundsVolume = 0;
				PlayerPrefs.SetInt("sound", 0);
				defines.soundOn = false;
			}
			else
			{
				defines.playButtonTapSound = true;
				//unmute sound
				defines.soundsVolume = 1;
				PlayerPrefs.SetInt("sound", 1);
				defines.soundOn = true;
			}
		}
		
		if (GUI.Button (new Rect(windowWidth/2 - 180*sizeX, 180 * sizeY, 350 * sizeX, 80 * sizeY), string.Empty, betterBikeBlue))
		{
			defines.playButtonTapSound = true;
			// Resets run statics before leaving, as the menu's Awake does.
			resetDefines();
			Application.LoadLevel("Select Bike");
		}
		
		if (GUI.Button (new Rect(windowWidth/2 - 180*sizeX, 280 * sizeY, 350 * sizeX, 80 * sizeY), string.Empty, bikesBlue))
		{
			defines.playButtonTapSound = true;
			// Set before the scene load so the flag is already in place when Select Bike starts.
			SelectBike.showLastItem = true;
			Application.LoadLevel("Select Bike");
		}
		
		
		// Turns music and sound back on at their default volumes in defines.
		if (GUI.Button (new Rect(windowWidth/2 - 180*sizeX, 380 * sizeY, 350 * sizeX, 80 * sizeY), string.Empty, restore))
		{
			defines.playButtonTapSound = true;
			defines.musicOn = true;
			defines.soundOn = true;
            defines.musicVolume = 0.6f;
			defines.soundsVolume = 1;
		}
		
		if (GUI.Button (new Rect(windowWidth/2 - 250*sizeX, 480 * sizeY, 200 * sizeX, 80 * sizeY), string.Empty, backBtn))
		{
			defines.playButtonTapSound = true;
			showSettings = false;
		}
		
		if (GUI.Button (new Rect(windowWidth/2 + 30*sizeX, 480 * sizeY, 210 * sizeX, 80 * sizeY), string.Empty, noAdsBtn))
		{
			defines.playButtonTapSound = true;

			// Signed in: buy at once unless a purchase is pending. Otherwise mark 10000 as pending
			// and sign in; the purchase resumes in queryInventorySucceededEvent once billing
			// starts.
			if(PlayGameServices.isSignedIn())
			{
				if(purchaseid==0)
				{
					GoogleIAB.purchaseProduct("highwayrider_disableads");
				}
			}
			else
			{
				if(purchaseid==0)
				{
					purchaseid = 10000;
				}
				PlayGameServices.authenticate();
			}
		}
	}
	/// <summary>
	/// 0 when no purchase waits; 10000 marks a no-ads purchase waiting on sign-in and the inventory
	/// query. Cleared by queryInventorySucceededEvent and authenticationFailed.
	/// </summary>
	private int purchaseid;

	private enum MenuState
	{
		MainMenu,
		HighScore,
		Credits,
		IntroduceHighScore,
		ChoseBike
	}
}
