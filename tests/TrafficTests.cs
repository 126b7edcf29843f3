/*
 * Checks traffic, pickups, near misses, crashes, game over and pause in the Game level. Cars move
 * between the static pools defines.unusedCars and defines.usedCars, and the tests follow them
 * there. Each car's z moves toward the bike's z of 4. Rides use the finished tutorial, so traffic
 * starts at once, and SteerToMiddle puts the bike between lanes so cars pass it. CrashIntoTraffic
 * instead leaves the bike at its start and waits for a crash.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class TrafficTests
{
	// one frame of tilt takes the bike from its start (x 1.42) to the middle of the road, between the lanes
	static void SteerToMiddle()
	{
		// The tilt is reset without running a frame, so the caller's next frame takes this steer
		// and the ones after it steer no further.
		Player.Tilt(-0.712093f);
		Play.Frames(1);
		Player.Tilt(0);
	}

	[Fact]
	public void Traffic_CarsTakenFromPoolIntoLanes_PassTheBikeWithSound_GoBackToPool()
	{
		Play.Fresh();
		Play.Ride();
		SteerToMiddle();
		// A car taken from unusedCars into usedCars is enabled and placed in a lane at x ±2.7 or
		// ±7.1, 90 to 100 ahead.
		Assert.True(Play.Until(() => defines.usedCars.Count > 0, 300));
		GameObject car = defines.usedCars[0];
		ObstacleScript obstacle = car.GetComponent<ObstacleScript>();
		Assert.True(obstacle.enabled);
		Assert.DoesNotContain(car, defines.unusedCars);
		Assert.Contains(car.transform.position.x, new[] { -7.1f, -2.7f, 2.7f, 7.1f });
		Assert.InRange(car.transform.position.z, 90, 100);

		GameSoundController sound = Play.Find<GameSoundController>("GameSoundController");
		// Once the car's z drops below 4, the bike's z, passBySource plays the truck clip for a
		// long car and the car clip otherwise.
		Assert.True(Play.Until(() => car.transform.position.z < 4, 400));
		Assert.Equal(obstacle.longCar ? "PassTruck" : "PassCar", sound.passBySource.clip.name);
		// When done, the car is disabled, parked at z -100 and held exactly once in unusedCars.
		Assert.True(Play.Until(() => !obstacle.enabled, 400));
		Assert.Equal(-100, car.transform.position.z, 3);
		Assert.Single(defines.unusedCars, car);
		Assert.DoesNotContain(car, defines.usedCars);
		Assert.False(defines.crashed);
		Play.NoErrors();
	}

	[Fact]
	public void Traffic_DueNosComesWithTheNextCar_AndFillsTheTank()
	{
		Play.Fresh();
		ControllerScript bike = Play.Ride();
		SteerToMiddle();
		// A due pickup waits for the next car. It appears at that car's x, 15 to 15.5 further
		// ahead, clears shouldSpawnNos and moves with the road through MoveCoins.
		Assert.True(Play.Until(() => defines.shouldSpawnNos, 300));
		int cars = defines.usedCars.Count;
		Assert.True(Play.Until(() => GameObject.Find("NoSBoost(Clone)") != null, 400));
		GameObject nos = GameObject.Find("NoSBoost(Clone)");
		Assert.False(defines.shouldSpawnNos);
		Assert.NotNull(nos.GetComponent<MoveCoins>());
		GameObject car = defines.usedCars.Last();
		Assert.Equal(car.transform.position.x, nos.transform.position.x);
		Assert.InRange(nos.transform.position.z - car.transform.position.z, 15, 15.5f);

		// the pickup rides on to the bike
		float fill = bike.nitroRef.nitroFill;
		// Placed 3 ahead of the bike, the pickup is destroyed within 20 frames, which Unity's
		// object test reads as false. Nitro fill rises by about 10.
		nos.transform.position = bike.transform.position + new Vector3(0, 0, 3);
		Assert.True(Play.Until(() => !nos, 20));
		Assert.InRange(bike.nitroRef.nitroFill - fill, 9.5f, 10.5f);
		Play.NoErrors();
	}

	[Fact]
	public void Coins_PatternEvery150OfDistance_PickupAddsCoinsScoreSoundAndText()
	{
		Play.Fresh();
		ControllerScript bike = Play.Ride();
		// Distance 160 is past 150, so one pattern of 5 or 9 coins spawns under a MoveCoins holder
		// that moves by speed each frame. 300 is short of 160 + 150 = 310, so no new pattern
		// spawns.
		defines.distanceTraveled = 160;
		Play.Frames(1);
		GameObject[] coins = Player.sceneObjects.Where(o => o.name.StartsWith("coinPrefab")).ToArray();
		Assert.Contains(coins.Length, new[] { 5, 9 });
		MoveCoins holder = coins[0].transform.parent.GetComponent<MoveCoins>();
		float z = holder.transform.position.z;
		Play.Frames(1);
		Assert.Equal(z - defines.speed, holder.transform.position.z, 3);
		// not again until 150 more
		defines.distanceTraveled = 300;
		Play.Frames(1);
		Assert.Equal(coins.Length, Player.sceneObjects.Count(o => o.name.StartsWith("coinPrefab")));

		uint score = defines.statsScript.score;
		// A coin spawned on the bike is collected within two frames, giving 100 saved coins, 100
		// score, the coin sound and a floating +100 that is gone within 60 frames.
		Object.Instantiate(Resources.Load("Prefabs/Bonuses/coinPrefab2"), bike.transform.position, Quaternion.identity);
		Play.Frames(2);
		Assert.Equal(100, PlayerPrefs.GetInt("coins"));
		Assert.Equal(score + 100, defines.statsScript.score);
		Assert.Equal("Get Coin", Play.Find<GameSoundController>("GameSoundController").eventsSource.clip.name);
		Assert.NotNull(Play.Drawn("+100"));
		Play.Frames(60);
		Assert.Null(GameObject.Find("FloatingTexture(Clone)"));
		Play.NoErrors();
	}

	[Fact]
	public void NearMiss_LeavingTheMissZoneUnhurt_Adds200_Or250OnNitro()
	{
		Play.Fresh();
		Play.Ride();
		SteerToMiddle();
		// The first near miss pays 200 to both score and saved coins, and its floating text is
		// drawn a frame later.
		Assert.True(Play.Until(() => defines.statsScript.score > 0, 1500));
		Assert.Equal(200u, defines.statsScript.score);
		Assert.Equal(200, PlayerPrefs.GetInt("coins"));
		Play.Frames(1);
		Assert.NotNull(Play.Drawn("+200"));

		// While boosting, the next near miss pays 250, so score and coins both reach 450.
		Player.Touch(512, 300);
		Play.Frames(1);
		Assert.True(defines.isBoostActive);
		Assert.True(Play.Until(() => defines.statsScript.score > 200, 1500));
		Assert.Equal(450u, defines.statsScript.score);
		Assert.Equal(450, PlayerPrefs.GetInt("coins"));
		Assert.False(defines.crashed);
		Play.NoErrors();
	}

	/// <summary>
	/// Waits for the menu's traffic, so Game starts with cars already out. The unsteered bike must
	/// crash within 3000 frames, and the camera is returned.
	/// </summary>
	static CameraHandler CrashIntoTraffic(int coins)
	{
		Play.Fresh();
		PlayerPrefs.SetInt("coins", coins);
		// from the menu, whose cars were on the road too
		Play.Load("Menu");
		Assert.True(Play.Until(() => defines.usedCars.Count > 0, 300));
		Play.Ride();
		// the bike starts in the reach of the second lane's cars
		Assert.True(Play.Until(() => defines.crashed, 3000));
		return Play.Find<CameraHandler>("Main Camera");
	}

	[Fact]
	public void Crash_ThrowsTheRider_KeepsHighScore_BloodThenSaveMe_RidesOnInPose()
	{
		CameraHandler camera = CrashIntoTraffic(50000);
		ControllerScript bike = defines.controllerScriptRef;
		Vector3 seat = bike.rigidbodies[0].transform.localPosition;
		// The crash sets jump, drops speed to 0 and puts the first rigidbody under physics.
		Assert.True(ControllerScript.jump);
		Assert.Equal(0, defines.speed);
		Assert.False(bike.rigidbodies[0].isKinematic);
		Play.Frames(1);
		Assert.Equal("Crash", Play.Find<GameSoundController>("GameSoundController").eventsSource.clip.name);
		// The next frame plays the crash sound and saves the score as the high score.
		Assert.True(PlayerPrefs.GetFloat("HighScore") > 0);
		Assert.Equal(PlayerPrefs.GetFloat("score"), PlayerPrefs.GetFloat("HighScore"));
		Play.Frames(20);
		// After 20 frames the camera is 6 units from the rider's bip, to two decimals.
		Assert.Equal(6, (camera.transform.position - ControllerScript.bip.position).magnitude, 2);
		Assert.NotEqual(seat, bike.rigidbodies[0].transform.localPosition);

		Assert.True(Play.Until(() => Play.Drawn("saveMe") != null, 600));
		Assert.Equal(1, camera.bloodSplatter.renderer.material.color.a);
		Assert.Equal("10,000", Play.Drawn("coinTxtNormal").text);
		// Save Me costs 10,000, taking 50000 down to 40000. The next frame reseats the rider with
		// every rigidbody kinematic, returns the bike to z 4, keeps every pooled car and restarts
		// the distance count.
		Play.Click("saveMe");
		Assert.Equal(40000, PlayerPrefs.GetInt("coins"));
		Play.Frames(1);
		Assert.False(ControllerScript.jump);
		Assert.False(defines.crashed);
		Assert.Equal(seat, bike.rigidbodies[0].transform.localPosition);
		Assert.True(bike.rigidbodies.All(r => r.isKinematic));
		Assert.Equal(4, bike.transform.position.z, 3);
		Assert.All(defines.unusedCars, car => Assert.True(car));
		float distance = defines.distanceTraveled;
		Play.Frames(10);
		Assert.True(defines.distanceTraveled > distance);
		Play.NoErrors();
	}

	[Fact]
	public void Crash_TooFewCoins_OffersStoreOrGameOver()
	{
		// With 5000, short of 10,000, Save Me leaves the coins alone and asks first; no leads to
		// game over.
		CrashIntoTraffic(5000);
		Assert.True(Play.Until(() => Play.Drawn("saveMe") != null, 600));
		Play.Click("saveMe");
		Assert.Equal(5000, PlayerPrefs.GetInt("coins"));
		Play.Frames(1);
		Assert.NotNull(Play.Drawn("windowNotEnoughCoins"));
		Play.Click("noBtn");
		Play.Frames(1);
		Assert.Null(Play.Drawn("windowNotEnoughCoins"));
		Assert.NotNull(Play.Drawn("windowGameOver"));

		// With 0 coins, yes sets selectedStore to STORE and asks for the Store level.
		CrashIntoTraffic(0);
		Assert.True(Play.Until(() => Play.Drawn("saveMe") != null, 600));
		Play.Click("saveMe");
		Play.Frames(1);
		Play.Click("yesBtn");
		Assert.Equal("STORE", defines.selectedStore);
		Assert.Equal(1, Play.Logged("Level 'Store' couldn't be loaded"));
		Play.NoErrors();
	}

	[Fact]
	public void GameOver_RetryAndMenuSubmitScore_RateNowWindowOnFourthGame()
	{
		CrashIntoTraffic(0);
		// Signing in first makes score submissions appear in the log.
		PlayGameServices.authenticate();
		Assert.True(Play.Until(() => Play.Drawn("skipBtn") != null, 600));
		// With numberRate not at 4, skip shows game over without the rate window. Yes there
		// retries, submitting the score and reloading Game.
		Play.Click("skipBtn");
		Play.Frames(1);
		Assert.Null(Play.Drawn("rateNowWindow"));
		Play.Click("yesBtn");
		Assert.Equal(1, Play.Logged("submitted to YOUR_LEADERBOARD_ID"));
		Assert.Equal(0f, Time.timeSinceLevelLoad);

		// the fourth game: no thanks counts again, rate opens the store and never shows again
		foreach (string answer in new[] { "noThanksBtn", "rateNowBtn" })
		{
			Play.Load("Game");
			// numberRate 4 shows the rate window. No thanks resets the count to 1, while rate now
			// leaves 4, opens the store page once and sets neverShow.
			PlayerPrefs.SetInt("numberRate", 4);
			Assert.True(Play.Until(() => defines.crashed, 3000));
			Assert.True(Play.Until(() => Play.Drawn("skipBtn") != null, 600));
			Play.Click("skipBtn");
			Play.Frames(1);
			Assert.NotNull(Play.Drawn("rateNowWindow"));
			Play.Click(answer);
			Assert.Equal(answer == "noThanksBtn" ? 1 : 4, PlayerPrefs.GetInt("numberRate"));
			Play.Frames(1);
			Assert.Null(Play.Drawn("rateNowWindow"));
		}
		Assert.Equal(1, Play.Logged("OpenURL: market://details?id=com.example.bikegame"));
		Assert.Equal(1, PlayerPrefs.GetInt("neverShow"));
		// No on game over returns to the menu and submits the score again.
		Play.Click("noBtn");
		Assert.Equal(2, Play.Logged("submitted to YOUR_LEADERBOARD_ID"));
		Assert.Equal("Menu", Application.loadedLevelName);
		Play.NoErrors();
	}

	[Fact]
	public void Pause_StopsTheGame_ResumesAfterCountdown_RestartAndMainMenu()
	{
		Play.Fresh();
		Play.Ride();
		// Pause takes effect in the click's frame, and the window shows a frame later.
		// distanceTraveled stays fixed while paused.
		Play.Click("pauseBtn");
		Assert.True(defines.pause);
		Play.Frames(1);
		Assert.NotNull(Play.Drawn("windowPause"));
		Assert.False(defines.stopGame);
		float distance = defines.distanceTraveled;
		Play.Frames(10);
		Assert.Equal(distance, defines.distanceTraveled);

		// Resume counts down: three, two 50 frames later, then go 100 frames after that. Pause
		// stays on until 50 frames after go, when the game runs again.
		Play.Click("resumeBtn");
		Play.Frames(1);
		Assert.NotNull(Play.Drawn("three"));
		Play.Frames(50);
		Assert.NotNull(Play.Drawn("two"));
		Play.Frames(100);
		Assert.NotNull(Play.Drawn("go"));
		Assert.True(defines.pause);
		Play.Frames(50);
		Assert.False(defines.pause);
		Assert.True(defines.stopGame);
		Play.Frames(2);
		Assert.True(defines.distanceTraveled > distance);

		Play.Click("pauseBtn");
		Play.Frames(1);
		// restartBtn asks for Select Bike, and restartButton reloads Game with the level time at
		// 0.
		Play.Click("restartBtn");
		Assert.Equal(1, Play.Logged("Level 'Select Bike'"));
		Play.Frames(1);
		Play.Click("pauseBtn");
		Play.Frames(1);
		Play.Click("restartButton");
		Assert.Equal("Game", Application.loadedLevelName);
		Assert.Equal(0f, Time.timeSinceLevelLoad);

		// Signed in, so leaving through the main-menu button logs its submission.
		PlayGameServices.authenticate();
		Play.Ride();
		Play.Click("pauseBtn");
		Play.Frames(1);
		Play.Click("mainMenuBtn");
		Assert.Equal(1, Play.Logged("submitted to YOUR_LEADERBOARD_ID"));
		Assert.Equal("Menu", Application.loadedLevelName);
		Play.NoErrors();
	}
}
