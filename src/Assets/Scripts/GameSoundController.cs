/*
 * Plays the in-game audio. Start adds eight AudioSource components to this GameObject and loads
 * the clips from Resources. Update then polls static flags and values on defines every frame.
 * One-shot flags such as playCrash or playCarPass are set elsewhere and cleared here once their
 * clip has started, so each request plays once. Every 10 seconds the engine clip is picked from
 * defines.bikeToLoad, and sourcesSetup reapplies the volume settings and restarts the engine loop.
 * Pause, the police warning and the nitro pitch are checked each frame, and private latches make a
 * sound start or stop only when its state changes.
 */
using UnityEngine;
using System;

public class GameSoundController : MonoBehaviour {

    /// <summary>
    /// Start overwrites these fields with newly added components, so any source assigned in the
    /// Inspector is replaced.
    /// </summary>
    public AudioSource passBySource;     
    public AudioSource engineSource;     
    public AudioSource policeSirenSource; 
    public AudioSource ambianceSource;    
    public AudioSource eventsSource;    
    public AudioSource yamaha;
    public AudioSource characterSounds;
    public AudioSource afterCrash;

    /// <summary>
    /// Start fills these from Resources, except engineClip, which only Update assigns when it picks
    /// a clip for the current bike.
    /// </summary>
    public AudioClip passByPoliceClip;
    public AudioClip passByCarClip;
    public AudioClip passByTruckClip;
    public AudioClip engineClip;
    public AudioClip crashClip;
    public AudioClip getCoinClip;
    public AudioClip bustedClip;
    public AudioClip ambianceClip;
    public AudioClip ghostModeClip;
	public AudioClip policeSirenClip;
    public AudioClip buttonTapClip;
    public AudioClip inGameThemeClip;
    public AudioClip Yamahaclip;

    public AudioClip gameplayLaunch1;
    public AudioClip gameplayLaunch2;
    public AudioClip gameplayLaunch3;
    public AudioClip gameplayLaunch4;
    public AudioClip gameplayLaunch5;

    public AudioClip afterCrashClip1;
    public AudioClip afterCrashClip2;
    public AudioClip afterCrashClip3;
    public AudioClip afterCrashClip4; 

    /// <summary>
    /// Latch that is true while the siren has been started, so Play runs once per warning instead
    /// of every frame.
    /// </summary>
    private bool police=false;

    /// <summary>
    /// Set while the game is paused, so the engine loop is restarted only on the first unpaused
    /// frame.
    /// </summary>
    private bool resume_pause=false;

    //engine change between sounds 
    public string nume_motocicleta;
    /// <summary>
    /// Countdown in seconds to the next engine clip pick. Start sets it to -1, so the first Update
    /// already picks a clip and starts the sounds.
    /// </summary>
    public float time_change_sound_engine;
    /// <summary>
    /// Selects which of a bike's two engine clips comes next. It moves between 1 and 2 on each
    /// 10-second pick.
    /// </summary>
    public int engine_sound_index;

    public AudioClip test;
    

    void Start()
    {
        engine_sound_index = 1;
        time_change_sound_engine = -1;

        //dynamical creation of audio components
        passBySource = gameObject.AddComponent<AudioSource>();
        engineSource = gameObject.AddComponent<AudioSource>();
        policeSirenSource = gameObject.AddComponent<AudioSource>();
        ambianceSource = gameObject.AddComponent<AudioSource>();
        eventsSource = gameObject.AddComponent<AudioSource>();
        yamaha = gameObject.AddComponent<AudioSource>();
        characterSounds = gameObject.AddComponent<AudioSource>();
        afterCrash = gameObject.AddComponent<AudioSource>();

        // Resources.Load returns null for a path it cannot find, which leaves that clip field
        // null.
        passByPoliceClip = (AudioClip)Resources.Load("Sounds/GameSoundsEffects/PolicePass");
        passByCarClip = (AudioClip)Resources.Load("Sounds/GameSoundsEffects/PassCar");
        passByTruckClip = (AudioClip)Resources.Load("Sounds/GameSoundsEffects/PassTruck");
        crashClip = (AudioClip)Resources.Load("Sounds/GameSoundsEffects/Crash");
        getCoinClip = (AudioClip)Resources.Load("Sounds/GameSoundsEffects/Get Coin");
        bustedClip = (AudioClip)Resources.Load("Sounds/GameSoundsEffects/Busted");
        ghostModeClip = (AudioClip)Resources.Load("Sounds/GameSoundsEffects/Ghost Mode");
		policeSirenClip = (AudioClip)Resources.Load("Sounds/GameSoundsEffects/PoliceSiren");
        buttonTapClip = (AudioClip)Resources.Load("Sounds/GameSoundsEffects/Button Tap");
        inGameThemeClip= (AudioClip)Resources.Load("Sounds/GameMusic/In Game Theme");
        Yamahaclip = (AudioClip)Resources.Load("Sounds/GameSoundsEffects/Yamaha");

        gameplayLaunch1 = (AudioClip)Resources.Load("Sounds/CharacterSounds/dry_1-1");
        gameplayLaunch2 = (AudioClip)Resources.Load("Sounds/CharacterSounds/dry_1-2");
        gameplayLaunch3 = (AudioClip)Resources.Load("Sounds/CharacterSounds/dry_1-3");
        gameplayLaunch4 = (AudioClip)Resources.Load("Sounds/CharacterSounds/dry_1-4");
        gameplayLaunch5 = (AudioClip)Resources.Load("Sounds/CharacterSounds/dry_1-5");

        afterCrashClip1 = (AudioClip)Resources.Load("Sounds/CharacterSounds/dry_5-1");
        afterCrashClip2 = (AudioClip)Resources.Load("Sounds/CharacterSounds/dry_5-2");
        afterCrashClip3 = (AudioClip)Resources.Load("Sounds/CharacterSounds/dry_5-3");
        afterCrashClip4 = (AudioClip)Resources.Load("Sounds/CharacterSounds/dry_5-4");
        
    }

    /// <summary>
    /// Applies the music and sound settings. A setting of 0 mutes its sources, and any other value
    /// gives ambiance 0.3 and the effect sources 1.0. It also assigns the engine and siren clips.
    /// </summary>
    private void sourcesSetup()
    {
        if (defines.musicVolume == 0)
        {
            ambianceSource.volume = 0.0f;
        }
        else
        {
            ambianceSource.volume = 0.3f;
        }

        if (defines.soundsVolume == 0)
        {
            passBySource.volume = 0.0f;
            engineSource.volume = 0.0f;
            policeSirenSource.volume = 0.0f;
            eventsSource.volume = 0.0f;
        }
        else
        {
            passBySource.volume = 1.0f;
            engineSource.volume = 1.0f;
            policeSirenSource.volume = 1.0f;
            eventsSource.volume = 1.0f;
        }

        passBySource.loop = false;
        engineSource.loop = true;
        engineSource.clip = engineClip;
        // Update calls this every 10 seconds, and each call restarts the engine loop from the
        // beginning with the clip just picked.
        engineSource.Play();
        policeSirenSource.loop = false;
        policeSirenSource.clip = policeSirenClip;
        
        ambianceSource.loop = true;
        // The theme keeps playing across the 10-second calls and only starts when it is not
        // already playing.
        if (!ambianceSource.isPlaying)
        {
            ambianceSource.clip = inGameThemeClip;
            ambianceSource.Play();
        }

        eventsSource.loop = false;
    }
    
    /// <summary>
    /// All three pass-by sounds share one source. If several flags are set in the same frame, each
    /// Play cuts off the one before it, so the police pass is what is heard.
    /// </summary>
    private void passBy()
    {
        if (defines.playCarPass)
        {
            passBySource.clip = passByCarClip;
            passBySource.Play();
            defines.playCarPass = false;
        }

        if (defines.playTruckPass)
        {
            passBySource.clip = passByTruckClip;
            passBySource.Play();
            defines.playTruckPass = false;
        }

        if (defines.playPolicePass)
        {
            passBySource.clip = passByPoliceClip;
            passBySource.Play();
            defines.playPolicePass = false;
        }
    }

    private void gameplayLaunchSounds()
    {
        // The integer overload of Random.Range excludes its maximum, so this yields 1 to 5, one
        // value per launch clip.
        switch (UnityEngine.Random.Range(1, 6))
        {
            case 1:
                {
                    characterSounds.clip = gameplayLaunch1;
                    characterSounds.Play();
                    break;
                }
                  case 2:
                {
                    characterSounds.clip = gameplayLaunch2;
                    characterSounds.Play();
                    break;
                }
                  case 3:
                {
                    characterSounds.clip = gameplayLaunch3;
                    characterSounds.Play();
                    break;
                }
                  case 4:
                {
                    characterSounds.clip = gameplayLaunch4;
                    characterSounds.Play();
                    break;
                }
                  case 5:
                {
                    characterSounds.clip = gameplayLaunch5;
                    characterSounds.Play();
                    break;
                }
        }
        // The flag is cleared after one clip is chosen, so the launch line plays once per request.
        defines.gameplayLaunchPlaySound = false;
    }


    private void afterCrashSounds()
    {
        // Range(1, 5) yields 1 to 4, matching the four after-crash clips.
        switch (UnityEngine.Random.Range(1, 5))
        {
            case 1:
                {
                    afterCrash.clip = afterCrashClip1;
                    afterCrash.Play();
                    break;
                }
            case 2:
                {
                    afterCrash.clip = afterCrashClip2;
                    afterCrash.Play();
                    break;
                }
            case 3:
                {
                    afterCrash.clip = afterCrashClip3;
                    afterCrash.Play();
                    break;
                }
            case 4:
                {
                    afterCrash.clip = afterCrashClip4;
                    afterCrash.Play();
                    break;
                }
        }
        defines.afterCrashPlaySound = false;
    }

    /// <summary>
    /// Crash, busted, coin, button tap and ghost sounds share eventsSource. When several flags are
    /// set in one frame, the last one to call Play (ghost) is the one heard. Every flag that was
    /// set is still cleared.
    /// </summary>
    private void events()
    {
        if (defines.playCrash)
        {
            eventsSource.clip = crashClip;
            eventsSource.Play();            
            defines.playCrash = false;
        }

        if (defines.playBusted)
        {
            eventsSource.clip = bustedClip;
            eventsSource.Play();
            defines.playBusted = false;
        }

        if (defines.playGetCoin)
        {
            eventsSource.clip = getCoinClip;
            eventsSource.Play();
            defines.playGetCoin = false;
        }

        if (defines.playButtonTapSound)
        {
            eventsSource.clip = buttonTapClip;
            eventsSource.Play();
            defines.playButtonTapSound = false;
        }

        // The siren starts once, when warning reaches 1 or more. The police latch blocks a restart
        // until Update stops the siren after warning drops back to 0.
        if (defines.warning >= 1 && !police)
        {
            policeSirenSource.clip = policeSirenClip;
            policeSirenSource.Play();
            police = true;
        }

        if (defines.playGhost)
        {
            eventsSource.clip = ghostModeClip;
            eventsSource.Play();
            defines.playGhost = false;
        }
    }


    /// <summary>
    /// Copies defines.nitroPitch onto the engine, clamped to between 1 and 1.9. For example, a
    /// nitroPitch of 2.5 becomes 1.9 and 0.5 becomes 1. The outer check only lets this run while
    /// the pitch is already in [1, 2), and the clamp keeps it inside that range.
    /// </summary>
    private void changePitch()
    {
         if(engineSource.pitch >= 1 && engineSource.pitch <2)
         {
            engineSource.pitch = defines.nitroPitch;
            if (engineSource.pitch < 1)
            {
                engineSource.pitch = 1;
            }
            if (engineSource.pitch >=2)
            {
                engineSource.pitch = 1.9f;
            }

        }

    }

    void Update()
    {

        #region CHANGE_SOUND_ENGINE
        // Counts down by frame time. When it goes below 0, a new engine clip is picked and the
        // timer is reset to 10 seconds.
        time_change_sound_engine -= Time.deltaTime;
        if (time_change_sound_engine < 0)
        {
            // The bike name is lower-cased, so matching ignores case.
            switch (defines.bikeToLoad.ToLower())
            {
                case "bike_black_000":
                    // Index 1 loads the gear-change clip and moves to 2. Index 2 loads the second
                    // clip and goes back to 1, so the two clips alternate every 10 seconds.
                    switch (engine_sound_index)
                    {
                        case 1:
                            engineClip = (AudioClip)Resources.Load("Sounds/GameSoundsEffects/Yamaha_change_gears");
                            engine_sound_index++;
                            break;
                        case 2:
                            engineClip = (AudioClip)Resources.Load("Sounds/GameSoundsEffects/Yamaha_neturat");
                            engine_sound_index = 1;
                            break;
                    }
                    break;
                case "bike_black_02":
                    switch (engine_sound_index)
                    {
                        case 1:
                            engineClip = (AudioClip)Resources.Load("Sounds/GameSoundsEffects/Yamaha_change_gears");
                            engine_sound_index++;
                            break;
                        case 2:
                            engineClip = (AudioClip)Resources.Load("Sounds/GameSoundsEffects/Yamaha_neturat");
                            engine_sound_index = 1;
                            break;
                    }
                    break;
                case "bike_black_03":
                    switch (engine_sound_index)
                    {
                        case 1:
                            engineClip = (AudioClip)Resources.Load("Sounds/GameSoundsEffects/Yamaha_change_gears");
                            engine_sound_index++;
                            break;
                        case 2:
                            engineClip = (AudioClip)Resources.Load("Sounds/GameSoundsEffects/Yamaha_neturat");
                            engine_sound_index = 1;
                            break;
                    }
                    break;
                case "bike_black_01":
                    switch (engine_sound_index)
                    {
                        case 1:
                            engineClip = (AudioClip)Resources.Load("Sounds/GameSoundsEffects/Yamaha_change_gears");
                            engine_sound_index++;
                            break;
                        case 2:
                            engineClip = (AudioClip)Resources.Load("Sounds/GameSoundsEffects/Yamaha_neturat");
                            engine_sound_index = 1;
                            break;
                    }
                    break;
                case "bike_r1":
                    switch (engine_sound_index)
                    {
                        case 1:
                            engineClip = (AudioClip)Resources.Load("Sounds/GameSoundsEffects/Yamaha_change_gears");
                            engine_sound_index++;
                            break;
                        case 2:
                            engineClip = (AudioClip)Resources.Load("Sounds/GameSoundsEffects/Yamaha_neturat");
                            engine_sound_index = 1;
                            break;
                    }
                    break;
                case "bike_aprilia":
                    switch (engine_sound_index)
                    {
                        case 1:
                            engineClip = (AudioClip)Resources.Load("Sounds/GameSoundsEffects/Yamaha_change_gears");
                            engine_sound_index++;
                            break;
                        case 2:
                            engineClip = (AudioClip)Resources.Load("Sounds/GameSoundsEffects/Yamaha_3");
                            engine_sound_index = 1;
                            break;
                    }
                    break;
                // This bike only handles index 1. After its first pick the index is 2, no case
                // matches, and engineClip stays on Yamaha_3.
                case "bike_ktm":
                    switch (engine_sound_index)
                    {
                        case 1:
                            engineClip = (AudioClip)Resources.Load("Sounds/GameSoundsEffects/Yamaha_3");
                            engine_sound_index++;
                            break;
                    }
                    break;

                // Any bike name not listed gets the standard clip on every pick, and
                // engine_sound_index is not changed.
                default:
                    engineClip = (AudioClip)Resources.Load("Sounds/GameSoundsEffects/Yamaha_standard");
                    break;
            }
           

            
            // Called after the clip is picked, so the engine restarts with the new engineClip.
            sourcesSetup();
            time_change_sound_engine = 10.0f;

        }
        #endregion

        #region PAUSE_ENGINE_SOUND
            // Runs every frame after sourcesSetup, so this decides the engine's volume in the end.
            if (defines.controllerScriptRef.pause_engine_sound)
            {
                engineSource.volume = 0;

            }
            else
            {
                // Uses the sound setting's value as the volume, so a setting of 0 mutes the engine
                // and 1 plays it at full volume.
                engineSource.volume = defines.soundsVolume;
            }
        #endregion

            changePitch();

        passBy();
        events();

        // Stops the siren and clears the latch once the warning level is back at 0, so a later
        // warning can start it again.
        if (defines.warning == 0&&police)
        {
            policeSirenSource.Stop();
            police = false;
        }

        // The engine is stopped on every paused frame, and resume_pause is set so the loop can be
        // restarted.
        if (defines.pause == true)
        {
            engineSource.Stop();
            resume_pause = true;            
        }

        // Runs on the first frame after the pause ends. It restarts the engine loop with whatever
        // engineClip is current, and then clears the latch.
        if (defines.pause == false && resume_pause == true)
        {
            engineSource.clip = engineClip;
            engineSource.loop = true;
            engineSource.Play();
            resume_pause = false;           
        }

        // Each helper clears its own flag, so one request triggers one random character line.
        if (defines.gameplayLaunchPlaySound)
        {
            gameplayLaunchSounds();
        }
        if (defines.afterCrashPlaySound)
        {
            afterCrashSounds();
        }
	}
}
