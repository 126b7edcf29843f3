using UnityEngine;
using System.Collections.Generic;


//! This file defines most of the global variables and objects used in other scripts
/*! This file defines all the variables and objects that are general for the application, this allows it on every other script to
be cleaner and to avoid global script scope variables*/
public class defines {
	
	
	/// <summary>
	/// All fields are static. They keep their values across scene loads until code resets them.
	/// </summary>
	public static int policeCarOnScreen = 0;//!< this int contains how much police cars AI are on screen
	public static int life = 1;							//!< this int contains the life of the player, at the moment only 1 life
	public static int warning = 0;						//!< this int is used to manage the warning of the police during the game
	public static int coins = 0;								//!< this int is used to save and store the in-game coins of the current game
	
	
	
	public static bool busted = false;		//!< this is a boolean that is set to true when during the game the player is busted by the police
	public static bool crashed = false;		//!< this is a boolean that is set to true when during the game the player is crashed by an vehicle
	
	/// <summary>
	/// While set, StatsScript.BasicScore gives no points.
	/// </summary>
	public static bool pause = false;		//!< this is a boolean that is set to true when during the game the player pauses
	public static bool gameOver = false;	//!< this is a boolean that is set to true when during the game the player is crashed or busted
	
	public static bool policeWarning = false;		//!< this is a boolean that is set to true when during the game the player has crashed more than 2 times
	public static bool stability = false;//!< this is a boolean that is set to true when police are around the player
	public static bool soundOn = true;	//!< this is a boolean that is set to true when the sounds are on
	public static bool musicOn = true;		//!< this is a boolean that is set to true when the music is on
	public static bool initFlurry = true;//!< this is a boolean that is set to true when in the start of the game to initialize flurry analytics
	public static bool playButtonTapSound = false;//!< the button tap sound
	public static bool playCarPass = false;//!< the play car pass sound
	public static bool playTruckPass = false;//!< the play truck pass sounds
	public static bool playPolicePass = false;//!< the play police pass sound
	public static bool playCrash = false;//!< the play crash sound
	public static bool playGhost = false;//!< the play ghost sound
	public static bool playGetCoin = false;//!< the play get coin sound
	public static bool playBusted = false;//!< the play busted sound
	public static bool playSiren = false;//!< the play siren sound
	
	public static bool return_to_select = false;//!< the result retun_to_select saved
	public static bool next_screen = false;//!< the result next_screen saved
	public static bool loading_screen = false;//!< the result loading_screen saved
	public static bool bloodScreen = true;	//!< the result bloodScreen saved
	public static bool forceAdd = false;	//!< the result forceAdd saved
	/// <summary>
	/// StatsScript ramps the speed on a timer only while this is true.
	/// </summary>
	public static bool stopGame = true;	//!< the result stopGame saved
	/// <summary>
	/// The tutorial clears this while it is showing and sets it again when it ends.
	/// </summary>
	public static bool noCars = true; //!< the result noCars saved	
	public static bool saveMe = false;	//!< the result saveMe saved
	public static bool showGuis = true;	//!< the result showGuis saved
	public static bool showSaveMe = true;	//!< the result showSaveMe saved
	public static bool initialization = true;//!< the result init saved
	public static bool gameplayLaunchPlaySound = false;
	public static bool afterCrashPlaySound = false;
	public static bool carsMove = false;
	
	public static bool call_broken_first_time = false;
	/// <summary>
	/// Set in StatsScript.Awake, so it refers to the instance that woke up most recently.
	/// </summary>
	public static StatsScript statsScript;	//!<the statsScript object saved
	/// <summary>
	/// Null until a bike is chosen; LevelLoader then falls back to a default prefab name.
	/// </summary>
	public static string bikeToLoad;		//!<the bikeToLoad object saved
	public static string selectedStore;		//!<the storeSelected object saved
	public static ControllerScript controllerScriptRef;
	
	/// <summary>
	/// Makes StatsScript.BasicScore award 2 points per call instead of 1.
	/// </summary>
	public static bool isBoostActive = false;//!< this is a boolean that is set to true when during the game nitro fuel is active
	public static bool isInCorner = false;//!< this is a boolean that is set to true when during the game the player is and corners
	
	public static bool isGhostModeActive = false;//!< this is a boolean that is set to true when during the game ghost mode is on
	public static float timeToStayGhost;//!< a float used to know for how long stay in ghost mode
	public static float timeGhostBegin;//!< a float used to save the time when ghost mode started
	
	public static bool isPolicePassActive = false;//!< this is a boolean that is set to true when during the game the player has the police pass
	public static float timeToStayInPolicePass;//!< a float used to know for how long stay in police pass mode
	public static float timePolicePassBegin;//!< a float used to save the time when police pass  started
	
	
	
	/// <summary>
	/// Speeds are distances per physics step. StatsScript raises them, and a speed of exactly 0
	/// stops that ramp.
	/// </summary>
	public static float initialSpeed = 0.6f;//!<this var is used to control the game initial speed
	public static float speed = 0.6f;//!<this var is used to control the game speed
	public static float initialSpeedBackup = 0;//!<this var is used to save the initial speed
	public static float speedBackup = 0;//!<this var is used to save the speed
	public static float distanceTraveled = 0.0F;//!<this var is used to save the distance traveled during the current game

	
	public static float musicVolume = 1.0F;//!<this var is used to control the music volume
	public static float soundsVolume = 1.0F;//!<this var is used to control the sound volume
	public static float nitroPitch = 0.0F;//!<this var is used to control the nos pitch
	
	
	public static float lastCoinsGen = 0.0F;//!<this var is used to save when the last coins has been generated
	public static float sizeX;//!<this var is used to save the actual resolution on the x axis
	public static float sizeY;//!<this var is used to save the actual resolution on the y axis
	
	/// <summary>
	/// Written by InitialCheck only once the screen is landscape; zero before that.
	/// </summary>
	public static Vector2 screen;//!<this var is used to control the objet elements and gui text position
	
	
	public static bool shouldSpawnObstacle = false;//!<this boolean is used to tell if an obstacle, either coins or nos, should be generated or not
	public static bool shouldSpawnNos = false;//!<this boolean is used to tell if an obstacle should spawn nos ctually
	
	/// <summary>
	/// Static lists outlive scenes. Entries from an unloaded scene stay as destroyed objects unless
	/// removed.
	/// </summary>
	public static List<GameObject> unusedCars = new List<GameObject>();
	public static List<GameObject> usedCars = new List<GameObject>();
}
