/*
 * Plays the menu music and button taps. The object survives scene loads until the scene named
 * "Game" is active, and then it destroys itself. Start reads the saved music and sound settings
 * into defines, with 1 as the default, and Update applies them every frame.
 */
using UnityEngine;
public class MenuMusicController : MonoBehaviour {

    public AudioSource backgroundSource;
    public AudioSource outherSource;

    public AudioClip buttonTapClip;

    public AudioClip menuThemeClip;


    void Start()
    {
        // Keeps the menu music playing across menu scene changes.
        DontDestroyOnLoad(transform.gameObject);

        menuThemeClip = (AudioClip)Resources.Load("Sounds/GameMusic/Menu Theme");
        buttonTapClip = (AudioClip)Resources.Load("Sounds/GameSoundsEffects/Button Tap");

        backgroundSource.loop = true;
        backgroundSource.volume = 0.6f;
        backgroundSource.clip = menuThemeClip;
        backgroundSource.Play();

        outherSource.loop = false;
        outherSource.volume = 1.0f;

        // PlayerPrefs returns 1 when no value is saved, so a first run starts with music and sound
        // on.
        defines.musicVolume = PlayerPrefs.GetInt("music",1);
        defines.soundsVolume = PlayerPrefs.GetInt("sound", 1);

    }

    void Update()
    {
        // Unity delays Destroy until the end of the frame, so the rest of this Update still runs
        // once.
        if (Application.loadedLevelName == "Game")
        {
            Destroy(this.gameObject);
        }

        if (defines.musicVolume == 0)
        {
            backgroundSource.volume = 0;
        }
        else
        {
            backgroundSource.volume = 0.6f;
        }


        if (defines.soundsVolume == 0)
        {
            outherSource.volume = 0;
        }
        else
        {
            outherSource.volume = 1.0f;
        }

        if (Application.loadedLevelName == "Game")
        {
            Destroy(this.gameObject);
        }

        // GameSoundController also reads and clears this flag, so a tap request is played by
        // whichever controller clears it first.
        if (defines.playButtonTapSound)
        {
            outherSource.clip = buttonTapClip;
            outherSource.Play();
            defines.playButtonTapSound = false;
        }
    }

}
