/*
 * Rides the Game level and checks the road, steering, nitro, HUD, camera, speed, sound and
 * tutorial against the static defines the game scripts share. Play.Ride stores the tutorial pref,
 * loads Game and runs frames until CameraHandler.moveCamera clears, so each ride check starts on a
 * moving bike. Ride(false) stores showTutorial 0, the first-game case whose tutorial keeps traffic
 * off the road. Waits go through Play.Until with a frame cap, so a missing behaviour returns false
 * instead of looping forever. Positions and speeds are compared to a few decimals.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class RideTests
{
	/// <summary>
	/// Follows nextRoad from firstRoad until it reaches lastRoad. Index 0 is the rearmost tile, the
	/// one recycled once it is behind the camera, and the last entry is the newest tile.
	/// </summary>
	static List<RoadTile> Chain(RoadGenerator road)
	{
		List<RoadTile> chain = new List<RoadTile> { road.firstRoad.GetComponent<RoadTile>() };
		while (chain.Last().gameObject != road.lastRoad)
			chain.Add(chain.Last().nextRoad.GetComponent<RoadTile>());
		return chain;
	}

	[Fact]
	public void Road_ChainsTiles_ScrollsThem_RecyclesBehindCamera_ChangesScenery_NosDue()
	{
		Play.Fresh();
		Play.Ride(false);
		RoadGenerator road = Play.Find<RoadGenerator>("RoadGenerator");
		List<RoadTile> chain = Chain(road);
		// The road starts with six tiles, and each endPoint lies within 0.05 of the next tile's
		// pivotPoint.
		Assert.Equal(6, chain.Count);
		for (int i = 1; i < chain.Count; i++)
			Assert.True((chain[i - 1].endPoint.position - chain[i].pivotPoint.position).magnitude < 0.05f);
		float z = road.firstRoad.transform.position.z;
		Play.Frames(1);
		// Tiles move toward the camera: each frame their z drops by defines.speed.
		Assert.Equal(z - defines.speed, road.firstRoad.transform.position.z, 3);

		GameObject first = road.firstRoad;
		// Waits up to 400 frames for the rear tile to be recycled.
		Assert.True(Play.Until(() => road.firstRoad != first, 400));
		// gone behind the camera, it comes back at the end with a new package
		chain = Chain(road);
		// After recycling there are seven tiles. The old rear tile is second from the end,
		// enabled, in use and of type Beggining, with one more tile joined after it, and a nitro
		// pickup is now due.
		Assert.Equal(7, chain.Count);
		Assert.Same(first, chain[5].gameObject);
		Assert.True(first.GetComponent<RoadTile>().enabled && first.GetComponent<RoadTile>().isInUse);
		Assert.Equal(RoadTile.RoadType.Beggining, chain[chain.Count - 2].roadType);
		Assert.True((chain[chain.Count - 2].endPoint.position - chain.Last().pivotPoint.position).magnitude < 0.05f);
		Assert.True(defines.shouldSpawnNos);

		// Within 2000 frames a Special or Transition tile appears in the chain.
		Assert.True(Play.Until(() => Chain(road).Any(t => t.roadType == RoadTile.RoadType.Special || t.roadType == RoadTile.RoadType.Transition), 2000));
		Play.NoErrors();

		// in the menu: no coins and no speed-up
		Play.Load("Menu");
		// The menu ignores distance: at 1000 no coin pattern spawns and speed stays at 0.45.
		defines.distanceTraveled = 1000;
		Play.Frames(200);
		Assert.DoesNotContain(Player.sceneObjects, o => o.name.StartsWith("coinPrefab"));
		Assert.Equal(0.45f, defines.speed);
		Play.NoErrors();
	}

	[Fact]
	public void Riding_SelectedBike_TiltSteersWithinTheRoad_LeansAndAnimates()
	{
		Play.Fresh();
		ControllerScript bike = Play.Ride(false);
		Assert.Equal("Bike_black_000(Clone)", bike.name);
		// The camera follows the bike's transform, the nitro's screenRef is the camera's overlay,
		// and the bike opens with one of three launch animations.
		Assert.Equal(bike.transform, Play.Find<CameraHandler>("Main Camera").carRef);
		Assert.Equal(Play.Find<ScreenOverlay>("Main Camera"), bike.nitroRef.screenRef);
		Assert.Contains(bike.animation.playing, new[] { "launch_1", "launch_2", "launch_wheelie" });

		// A 0.5 tilt moves x to 2.424 in one frame and to 8.424 after 20 more. The bike stays at z
		// 4, rolls 15 degrees and faces y 180.
		Player.Tilt(0.5f);
		Play.Frames(1);
		Assert.Equal(2.424f, bike.transform.position.x, 3);
		Play.Frames(20);
		Assert.Equal(8.424f, bike.transform.position.x, 3);
		Assert.Equal(4, bike.transform.position.z, 3);
		Assert.Equal(15, bike.transform.eulerAngles.z, 1);
		Assert.Equal(180, bike.transform.eulerAngles.y, 1);
		// While the tilt is held, lean_right plays with lean_right_hold queued after 150 frames.
		// Reversing the tilt starts lean_right_back at once.
		Play.Frames(150);
		Assert.Equal("lean_right", bike.animation.playing);
		Assert.Equal("lean_right_hold", bike.animation.queued);
		Player.Tilt(-0.5f);
		Play.Frames(1);
		Assert.Equal("lean_right_back", bike.animation.playing);
		Play.Frames(40);
		// Forty frames at -0.5 carry the bike from 8.424 to -7.576, 16 units left. Letting go then
		// plays lean_left_back.
		Assert.Equal(-7.576f, bike.transform.position.x, 3);
		Player.Tilt(0);
		Play.Frames(1);
		Assert.Equal("lean_left_back", bike.animation.playing);

		// bikeToLoad picks the prefab: reloading Game spawns Bike_ktm instead of the default bike.
		defines.bikeToLoad = "Bike_ktm";
		Play.Load("Game");
		Assert.NotNull(GameObject.Find("Bike_ktm(Clone)"));
		Assert.Null(GameObject.Find("Bike_black_000(Clone)"));
		Play.NoErrors();
	}

	[Fact]
	public void Nitro_TouchBoostsSpeedPitchAndExhausts_TanksFillAndEmpty_ShownOnHud()
	{
		Play.Fresh();
		ControllerScript bike = Play.Ride(false);
		NitroScript nitro = bike.nitroRef;
		GameSoundController sound = Play.Find<GameSoundController>("GameSoundController");
		float initial = defines.initialSpeed;
		int tanks = nitro.nitroTanks;
		// A touch starts the boost, and all nosEmissions are playing by the next frame.
		Player.Touch(512, 300);
		Play.Frames(1);
		Assert.True(defines.isBoostActive);
		Assert.All(nitro.nosEmissions, ps => Assert.True(ps.isPlaying));
		Play.Frames(20);
		// After 20 boosted frames, speed is 0.35 to 0.46 above initialSpeed, engine pitch is above
		// 1.5 and the wheelie animation runs.
		Assert.InRange(defines.speed, initial + 0.35f, initial + 0.46f);
		Assert.True(sound.engineSource.pitch > 1.5f);
		Assert.Equal("wheelie_up", bike.animation.playing);
		Assert.Equal(tanks.ToString(), Play.Drawn("nitroStyle").text);
		// The bar's height is -150 × nitroFill / 30, so a fill of 15 gives -75.
		Assert.Equal(-150 * nitro.nitroFill / 30, Play.Drawn("tankFill").rect.height, 1);

		// Release stops the boost and emitters in one frame, and wheelie_down follows a frame
		// later. Within 40 frames speed is back to no more than 0.03 below initialSpeed.
		Player.Release(512, 300);
		Play.Frames(1);
		Assert.False(defines.isBoostActive);
		Assert.All(nitro.nosEmissions, ps => Assert.False(ps.isPlaying));
		Play.Frames(1);
		Assert.Equal("wheelie_down", bike.animation.playing);
		Play.Frames(40);
		Assert.InRange(defines.speed, defines.initialSpeed - 0.03f, defines.initialSpeed);

		// a full tank adds one; boosting empties them all, then the boost ends
		nitro.nitroFill = 29.99f;
		// A fill of 29.99 crosses 30 in one frame: the tank count rises by one and the fill
		// restarts within 0.1 of 0.
		Play.Frames(1);
		Assert.Equal(tanks + 1, nitro.nitroTanks);
		Assert.InRange(nitro.nitroFill, 0, 0.1f);
		Player.Touch(512, 300);
		// Holding the boost drains the tanks to 0, and the boost then ends without a release.
		Assert.True(Play.Until(() => nitro.nitroTanks == 0 && !defines.isBoostActive, 4000));
		Play.Frames(40);
		Assert.InRange(defines.speed, defines.initialSpeed - 0.03f, defines.initialSpeed);
		Play.NoErrors();
	}

	[Fact]
	public void HudAndCamera_OpeningMove_FollowsBike_Labels_Km_Needle_PoliceLights()
	{
		Play.Fresh();
		// HighScore 1 makes this ride a new high score, and 1234 coins are drawn as 1,234.
		// showTutorial 1 skips the tutorial, and the saved police power-up count stays as saved.
		PlayerPrefs.SetFloat("HighScore", 1);
		PlayerPrefs.SetInt("coins", 1234);
		PlayerPrefs.SetInt("showTutorial", 1);
		PlayerPrefs.SetInt("powerup" + (int)PowerupTypes.TYPE_POLICE, 2);
		Play.Load("Game");
		Play.Frames(1);
		// the saved power-ups stay as they are
		Assert.Equal(2, PlayerPrefs.GetInt("powerup" + (int)PowerupTypes.TYPE_POLICE));
		Transform camera = Camera.mainCamera.transform;
		// The opening camera move hides the speedometer. Within 200 frames the move ends with the
		// camera at y 3 and z 1.5.
		Assert.True(CameraHandler.moveCamera);
		Assert.Null(Play.Drawn("speedometer"));
		Assert.True(Play.Until(() => !CameraHandler.moveCamera, 200));
		Assert.Equal(3, camera.position.y, 3);
		Assert.Equal(1.5f, camera.position.z, 3);

		Player.Tilt(-0.3f);
		Play.Frames(3);
		Player.Tilt(0);
		Play.Frames(1);
		// After a short tilt, the camera's x matches the bike and the camera faces cameraLookAt,
		// compared as unit vectors within 0.001.
		Assert.Equal(defines.controllerScriptRef.transform.position.x, camera.position.x, 3);
		Vector3 look = (GameObject.Find("cameraLookAt").transform.position - camera.position).normalized;
		Assert.True((camera.forward - look).magnitude < 0.001f);

		// The fontNormal labels are, in drawing order, the whole distance and the coin total.
		Assert.Equal(((int)defines.distanceTraveled).ToString(), Player.controls.Where(c => c.label == "fontNormal").ElementAt(0).text);
		Assert.Equal("1,234", Player.controls.Where(c => c.label == "fontNormal").ElementAt(1).text);
		Assert.NotNull(Play.Drawn("newHighScore"));
		Assert.NotNull(Play.Drawn("speedometer"));
		float needle = Play.Drawn("indicator").angle;
		// At speed 1.5 the speedometer needle's angle rises by more than 100 within 30 frames.
		defines.initialSpeed = defines.speed = 1.5f;
		Play.Frames(30);
		Assert.True(Play.Drawn("indicator").angle > needle + 100);

		// A distance of 5001 is drawn as 5 KM.
		defines.distanceTraveled = 5001;
		Play.Frames(1);
		Assert.Equal("5 KM", Play.Drawn("fontKmNormal").text);

		// During a warning the police lights swap every three frames: red on with blue off, then
		// red off with blue on.
		defines.warning = 1;
		Play.Frames(3);
		Assert.NotNull(Play.Drawn("redOn"));
		Assert.NotNull(Play.Drawn("blueOff"));
		Play.Frames(3);
		Assert.NotNull(Play.Drawn("redOff"));
		Assert.NotNull(Play.Drawn("blueOn"));
		Play.NoErrors();
	}

	[Fact]
	public void SpeedAndScore_StepsEvery1Point5Seconds_UpToTheCap_NoneInMenu()
	{
		Play.Fresh();
		Play.Ride(false);
		Play.Frames(2);
		float speed = defines.speed, initial = defines.initialSpeed;
		// Speed and initialSpeed step up together by 0.02. The next step comes after more than 70
		// frames and within 80.
		Assert.True(Play.Until(() => defines.speed > speed, 80));
		Assert.Equal(speed + 0.02f, defines.speed, 4);
		Assert.Equal(initial + 0.02f, defines.initialSpeed, 4);
		Play.Frames(70);
		Assert.Equal(speed + 0.02f, defines.speed, 4);
		Play.Frames(10);
		Assert.Equal(speed + 0.04f, defines.speed, 4);

		// At 3.01, 200 frames bring no further step.
		defines.initialSpeed = defines.speed = 3.01f;
		Play.Frames(200);
		Assert.Equal(3.01f, defines.speed);

		// Score is unsigned: adding 300 and taking away 100 leaves 200u.
		defines.statsScript.PlusScore(300);
		defines.statsScript.MinusScore(100);
		Assert.Equal(200u, defines.statsScript.score);
		Play.NoErrors();
	}

	[Fact]
	public void GameSound_EngineClipPerBike_Pitch_Flags_Voices_Volumes_SilentOnPause()
	{
		Play.Fresh();
		Play.Ride(false);
		GameSoundController sound = Play.Find<GameSoundController>("GameSoundController");
		// The controller holds eight AudioSources. The default bike's engine loop starts on the
		// gear-change clip and moves to another clip within 510 frames, over the in-game theme at
		// 0.3.
		Assert.Equal(8, sound.GetComponentsInChildren(typeof(AudioSource)).Length);
		Assert.Equal("Yamaha_change_gears", sound.engineSource.clip.name);
		Assert.True(sound.engineSource.loop && sound.engineSource.isPlaying);
		Assert.Equal("In Game Theme", sound.ambianceSource.clip.name);
		Assert.Equal(0.3f, sound.ambianceSource.volume);
		Assert.StartsWith("dry_1-", sound.characterSounds.clip.name);
		Assert.True(Play.Until(() => sound.engineSource.clip.name == "Yamaha_neturat", 510));

		// Engine pitch follows nitroPitch up to a ceiling: 1.5 passes through unchanged, while 3
		// is held to 1.9.
		defines.nitroPitch = 1.5f;
		Play.Frames(1);
		Assert.Equal(1.5f, sound.engineSource.pitch);
		defines.nitroPitch = 3;
		Play.Frames(1);
		Assert.Equal(1.9f, sound.engineSource.pitch);

		// playTruckPass and afterCrashPlaySound are cleared once their clips are set. The Busted
		// and Ghost flags both play on eventsSource.
		defines.playTruckPass = true;
		Play.Frames(1);
		Assert.Equal("PassTruck", sound.passBySource.clip.name);
		Assert.False(defines.playTruckPass);
		defines.playBusted = true;
		Play.Frames(1);
		Assert.Equal("Busted", sound.eventsSource.clip.name);
		defines.playGhost = true;
		Play.Frames(1);
		Assert.Equal("Ghost Mode", sound.eventsSource.clip.name);
		// A police warning sets the siren clip and starts it.
		defines.warning = 1;
		Play.Frames(1);
		Assert.Equal("PoliceSiren", sound.policeSirenSource.clip.name);
		Assert.True(sound.policeSirenSource.isPlaying);
		defines.afterCrashPlaySound = true;
		Play.Frames(1);
		Assert.StartsWith("dry_5-", sound.afterCrash.clip.name);
		Assert.False(defines.afterCrashPlaySound);

		// Pausing stops the engine within one frame, and unpausing restarts it.
		defines.pause = true;
		Play.Frames(1);
		Assert.False(sound.engineSource.isPlaying);
		defines.pause = false;
		Play.Frames(1);
		Assert.True(sound.engineSource.isPlaying);

		defines.soundsVolume = 0;
		defines.musicVolume = 0;
		// Zeroed volumes reach the sources within 510 frames.
		Assert.True(Play.Until(() => sound.eventsSource.volume == 0, 510));
		Assert.Equal(0, sound.ambianceSource.volume);
		Assert.Equal(0, sound.engineSource.volume);
		Play.NoErrors();

		// Bike_honda gets its own engine clip.
		defines.bikeToLoad = "Bike_honda";
		Play.Load("Game");
		Play.Frames(2);
		Assert.Equal("Yamaha_standard", Play.Find<GameSoundController>("GameSoundController").engineSource.clip.name);
	}

	[Fact]
	public void Tutorial_ThreeTiltsThenTouch_TrafficAfter_Remembered_OrBackToMenu()
	{
		Play.Fresh();
		// With no showTutorial saved, the tutorial runs: the steering hint, a rotated phone image,
		// and noCars false.
		Play.Load("Game");
		Play.Frames(1);
		Assert.NotNull(Play.Drawn("stearLeftRight"));
		Assert.NotEqual(0, Play.Drawn("iphoneTex").angle);
		Assert.False(defines.noCars);
		// Three tilts, each followed by a frame at zero, advance to the touch step, and no car has
		// been used yet.
		foreach (float x in new[] { -0.3f, 0.3f, -0.3f })
		{
			Player.Tilt(x);
			Play.Frames(1);
			Player.Tilt(0);
			Play.Frames(1);
		}
		Assert.NotNull(Play.Drawn("touchScreen"));
		Assert.Empty(defines.usedCars);
		// A touch and release show greatJob, and letRace follows after 80 frames. After 80 more,
		// noCars is set, the tutorial is saved as done and cars appear within 300 frames.
		Player.Touch(512, 300);
		Play.Frames(1);
		Player.Release(512, 300);
		Play.Frames(1);
		Assert.NotNull(Play.Drawn("greatJob"));
		Play.Frames(80);
		Assert.NotNull(Play.Drawn("letRace"));
		Play.Frames(80);
		Assert.True(defines.noCars);
		Assert.Equal(1, PlayerPrefs.GetInt("showTutorial"));
		Assert.True(Play.Until(() => defines.usedCars.Count > 0, 300));

		// a later game has none
		Play.Load("Game");
		Play.Frames(2);
		Assert.Null(Play.Drawn("stearLeftRight"));
		Assert.True(defines.noCars);

		// no touch within 12 s: back to the menu
		PlayerPrefs.SetInt("showTutorial", 0);
		// Three tilts to one side also reach the touch step. With no touch, the level is still
		// Game 598 frames after the load and Menu 20 frames later.
		Play.Load("Game");
		Play.Frames(1);
		foreach (float x in new[] { 0.3f, 0.3f, 0.3f })
		{
			Player.Tilt(x);
			Play.Frames(1);
			Player.Tilt(0);
			Play.Frames(1);
		}
		Play.Frames(590);
		Assert.Equal("Game", Application.loadedLevelName);
		Play.Frames(20);
		Assert.Equal("Menu", Application.loadedLevelName);
		Play.NoErrors();
	}
}
