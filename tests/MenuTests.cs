/*
 * Drives the splash and main-menu scenes through the Play helpers. Each test starts with
 * Play.Fresh, loads a level, advances frames and clicks buttons drawn in the last frame. It then
 * checks log lines, PlayerPrefs and the game's static defines. Play.Logged counts log lines that
 * contain a substring, so "Level 'Select Bike'" also matches a failed-load line. Each test ends
 * with Play.NoErrors, which fails on any logged line containing "Exception".
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void Splash_SignsIn_RagdollFallsWithBothSounds_MenuAfterFourSeconds()
	{
		Play.Fresh();
		Play.Load("Splash");
		// Load already ran one frame, so this is the second one. The ragdoll's AudioSource now
		// holds the fall clip, matched by prefix.
		Play.Frames(1);
		AudioSource source = Play.Find<AudioSource>("Ragdoll");
		Assert.StartsWith("bodyFallClip", source.clip.name);
		Play.Frames(1);
		// One frame later the sign-in line has been logged exactly once.
		Assert.Equal(1, Play.Logged("Autentificat"));
		// The same source switches to the bone crack clip within 20 frames. By then Bip01 has
		// dropped below local y -2, so the ragdoll has fallen.
		Assert.True(Play.Until(() => source.clip.name.StartsWith("boneCrackedClip"), 20));
		Assert.True(GameObject.Find("Bip01").transform.localPosition.y < -2);
		// The splash is still shown after these 190 frames and switches to Menu within the next
		// 10.
		Play.Frames(190);
		Assert.Equal("Splash", Application.loadedLevelName);
		Play.Frames(10);
		Assert.Equal("Menu", Application.loadedLevelName);
		Play.NoErrors();
	}

	[Fact]
	public void MainMenu_LaysOutButtons_ShowsAd_AsksForMissingLevels_PlaysGame()
	{
		Play.Fresh();
		Play.Load("Menu");
		Play.Frames(2);
		MenuScript menu = Play.Find<MenuScript>("Menu");
		// Buttons are placed as fractions of the screen. On a 1024 by 768 screen the play button's
		// x is 1024 × 0.3375 = 345.6 and the high-score button's y is 768 × 0.4271 ≈ 328.01,
		// compared to three decimals.
		Assert.Equal(1024 * 0.3375f, menu.playButton.x, 3);
		Assert.Equal(768 * 0.4271f, menu.highScoreButton.y, 3);
		// InitialCheck is no longer on its object by the second frame.
		Assert.Null(GameObject.Find("InitialCheck").GetComponent<InitialCheck>());
		Assert.Equal(1, Play.Logged("Chartboost: show interstitial"));
		Assert.Equal(1, Play.Logged("Flurry: session started"));

		// Select Bike isn't loaded here and the failed load is logged, which shows which level the
		// button asked for.
		Play.Click("needTuningBtn");
		Assert.Equal(1, Play.Logged("Level 'Select Bike' couldn't be loaded"));
		Play.Frames(1);
		Play.Click("howToPlayBtn");
		Assert.Equal(1, Play.Logged("Level 'Store' couldn't be loaded"));
		// How to Play sets selectedStore before asking for the store level; that load fails too,
		// so Menu stays loaded.
		Assert.Equal("HOW_TO_PLAY", defines.selectedStore);
		Assert.Equal("Menu", Application.loadedLevelName);

		// the session starts once a run; no ad once No Ads is bought
		PlayerPrefs.SetInt("NoAds", 1);
		// Earlier lines stay in the log, so counts still at 1 after the reload mean no second
		// session start and no new ad.
		Play.Load("Menu");
		Play.Frames(2);
		Assert.Equal(1, Play.Logged("Flurry: session started"));
		Assert.Equal(1, Play.Logged("Chartboost: show interstitial"));

		// Play shows the loading screen and loads Game within the click's own frame.
		Play.Click("playBtn");
		Assert.NotNull(Play.Drawn("loadingScreen"));
		Assert.Equal("Game", Application.loadedLevelName);
		Play.NoErrors();
	}

	[Fact]
	public void Settings_TogglesMusicAndSound_Restores_AsksForBikes_NoAdsStaysUnpaid()
	{
		Play.Fresh();
		Play.Load("Menu");
		Play.Frames(2);
		Play.Click("settingsBtn");
		Play.Frames(1);
		// Each music button is named for the current state: musicOn turns music off, zeroes
		// musicVolume and saves 0 under music, and musicOff turns it back on at 0.6.
		Play.Click("musicOn");
		Assert.False(defines.musicOn);
		Assert.Equal(0, defines.musicVolume);
		Assert.Equal(0, PlayerPrefs.GetInt("music", 1));
		Play.Click("sound");
		Assert.False(defines.soundOn);
		Assert.Equal(0, PlayerPrefs.GetInt("sound", 1));
		Play.Click("musicOff");
		Assert.True(defines.musicOn);
		Assert.Equal(0.6f, defines.musicVolume);
		// restore turns sound back on at volume 1.
		Play.Click("restore");
		Assert.True(defines.soundOn);
		Assert.Equal(1, defines.soundsVolume);

		// A bike button marks the last item for SelectBike and asks for the Select Bike level.
		Play.Click("bikesBlue");
		Assert.True(SelectBike.showLastItem);
		Assert.Equal(1, Play.Logged("Level 'Select Bike'"));

		// signed out: it signs in first, then asks billing, which answers unpaid
		Play.Click("noAdsBtn");
		// Five frames cover sign-in plus the billing answer. The second click, already signed in,
		// needs only two.
		Play.Frames(5);
		Assert.True(PlayGameServices.isSignedIn());
		Assert.Equal(1, Play.Logged("FAILED TO PURCHASE : not paid"));
		Play.Click("noAdsBtn");
		Play.Frames(2);
		Assert.Equal(2, Play.Logged("FAILED TO PURCHASE : not paid"));
		// An unpaid answer leaves NoAds unsaved, which GetInt reads as 0.
		Assert.Equal(0, PlayerPrefs.GetInt("NoAds"));

		Play.Click("backBtn");
		Play.Frames(1);
		// Back closes the settings window, and the main buttons are drawn again.
		Assert.Null(Play.Drawn("windowStyle"));
		Assert.NotNull(Play.Drawn("playBtn"));
		Play.NoErrors();
	}

	[Fact]
	public void Scores_SignsInThenSubmitsAndShowsLeaderboard()
	{
		Play.Fresh();
		Play.Load("Menu");
		Play.Frames(2);
		Play.Click("scoresBtn");
		// Submission waits for sign-in: nothing happens in the click's frame, then within two
		// frames score 0 is submitted and the leaderboard is shown.
		Assert.Equal(0, Play.Logged("submitted"));
		Play.Frames(2);
		Assert.Equal(1, Play.Logged("score 0 submitted to YOUR_LEADERBOARD_ID"));
		Assert.Equal(1, Play.Logged("leaderboard YOUR_LEADERBOARD_ID"));
		// signed in: at once
		Play.Click("scoresBtn");
		// Already signed in, the second click submits within its own frame, so the substring count
		// reaches 2.
		Assert.Equal(2, Play.Logged("score 0 submitted"));
		Play.NoErrors();
	}

	[Fact]
	public void Purchases_CoinPacksNoAdsAllBikes_AndPaidInventoryOnSignIn()
	{
		Play.Fresh();
		Play.Load("Menu");
		Play.Frames(1);
		// newPurchase is read each frame. HighwayRider_55 adds 55000 coins, turning 100 into
		// 55100, and the key is cleared to an empty string.
		PlayerPrefs.SetInt("coins", 100);
		PlayerPrefs.SetString("newPurchase", "HighwayRider_55");
		Play.Frames(1);
		Assert.Equal(55100, PlayerPrefs.GetInt("coins"));
		Assert.Equal("", PlayerPrefs.GetString("newPurchase"));
		PlayerPrefs.SetString("newPurchase", "HighwayRider_GetAllBikes");
		Play.Frames(1);
		// The all-bikes purchase unlocks the first ten names in Scenes.Bikes and sets
		// GotAllOfThem.
		Assert.All(Scenes.Bikes.Take(10), bike => Assert.Equal(1, PlayerPrefs.GetInt(bike)));
		Assert.Equal(1, PlayerPrefs.GetInt("GotAllOfThem"));
		PlayerPrefs.SetString("newPurchase", "HighwayRider_DisableAds");
		Play.Frames(1);
		Assert.Equal(1, PlayerPrefs.GetInt("NoAds"));

		Play.Fresh();
		// A product marked paid before startup is restored from the inventory once the scores
		// button signs in. This sets NoAds without any newPurchase entry.
		GoogleIAB.MarkPaidForTest("highwayrider_disableads");
		Play.Load("Menu");
		Play.Frames(2);
		Play.Click("scoresBtn");
		Play.Frames(4);
		Assert.Equal(1, Play.Logged("Purchase: highwayrider_disableads"));
		Assert.Equal(1, PlayerPrefs.GetInt("NoAds"));
		Play.NoErrors();
	}

	[Fact]
	public void MenuMusic_LoopsTheme_TapsButtons_FollowsSettings_GoneInGame()
	{
		Play.Fresh();
		Play.Load("Menu");
		Play.Frames(2);
		// The music controller spawns as a clone and loops the menu theme at 0.6.
		MenuMusicController music = Play.Find<MenuMusicController>("MenuMusicController(Clone)");
		Assert.Equal("Menu Theme", music.backgroundSource.clip.name);
		Assert.True(music.backgroundSource.loop && music.backgroundSource.isPlaying);
		Assert.Equal(0.6f, music.backgroundSource.volume);

		Play.Click("settingsBtn");
		Play.Frames(1);
		// Opening settings plays the tap clip on the second source and clears playButtonTapSound.
		Assert.Equal("Button Tap", music.outherSource.clip.name);
		Assert.False(defines.playButtonTapSound);
		Play.Click("musicOn");
		Play.Click("soundOn");
		Play.Frames(1);
		// With music and sound off, both sources are at volume 0 by the next frame.
		Assert.Equal(0, music.backgroundSource.volume);
		Assert.Equal(0, music.outherSource.volume);

		Play.Load("Menu");
		Play.Frames(2);
		// Reloading the menu keeps a single controller, and loading Game removes it.
		Assert.Single(Player.sceneObjects, o => o.name == "MenuMusicController(Clone)");
		Play.Load("Game");
		Play.Frames(2);
		Assert.Null(GameObject.Find("MenuMusicController(Clone)"));
		Play.NoErrors();
	}
}
