// The host's part of the engine: the levels and prefabs that the Unity editor held, built from code.
// Blank placeholders stand for the art: every Texture, AudioClip and Material field left null gets one
// named after its field.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// All twelve are registered as prefabs under Prefabs/Motorcicles/, while Menu and Game hand
	/// out only the first ten.
	/// </summary>
	public static readonly string[] Bikes = { "Bike_black_000", "Bike_black_01", "Bike_black_02", "Bike_black_03", "Bike_r1", "Bike_aprilia", "Bike_ktm", "Bike_honda", "Bike_lods_00", "Bike_lods_01", "Bike_lods_02", "Bike_lods_03" };

	// ControllerScript's animationsName, by the index it plays them at
	static readonly string[] animations = { "ride", "idle", "lean_left", "lean_left_hold", "lean_left_back", "lean_right", "lean_right_hold", "lean_right_back",
		"launch_1", "launch_2", "launch_wheelie", "ride_2", "wheelie_up", "wheelie_hold", "wheelie_down" };

	/// <summary>
	/// Each name becomes a rigidbody child of the rider in Bike, named "Bip01 " followed by the
	/// bone.
	/// </summary>
	static readonly string[] bones = { "Pelvis", "Spine", "Head", "L Thigh", "R Thigh", "L Calf", "R Calf", "L UpperArm", "R UpperArm", "L Forearm" };

	public static void Register()
	{
		// Splash is added first and is level 0, the one Program loads. Every prefab is also added
		// here, before Program loads any level.
		Player.AddLevel("Splash", Level(Splash));
		Player.AddLevel("Menu", Level(Menu));
		Player.AddLevel("Game", Level(Game));
		foreach (string bike in Bikes)
			Player.AddPrefab("Prefabs/Motorcicles/" + bike, Prefab(() => Bike(bike)));
		for (int n = 1; n <= 3; n++)
		{
			// A copy is needed because the for variable is shared by all passes. Without it, every
			// coin prefab would read n after the loop ends, 4, and be worth 200 points instead of
			// 50, 100 or 150.
			int value = n;
			Player.AddPrefab("Prefabs/Bonuses/coinPrefab" + n, Prefab(() => Coin(value)));
		}
		Player.AddPrefab("Prefabs/Bonuses/FloatingTexture", Prefab(() => new GameObject("FloatingTexture").AddComponent<FloatingTextScript>().gameObject));
		Player.AddPrefab("Prefabs/Bonuses/NoSBoost", Prefab(() => Pickup("NoSBoost").AddComponent<NoSBoostScript>().gameObject));
		Player.AddPrefab("MenuMusicController", Prefab(MusicController));
	}

	/// <summary>
	/// Runs the level's builder, then fills blank art on each root object; Art reaches the children
	/// itself.
	/// </summary>
	static Action Level(Action build)
	{
		return () =>
		{
			build();
			foreach (GameObject go in Player.sceneObjects.Where(o => o.transform.parent == null))
				Art(go);
		};
	}

	/// <summary>
	/// Each load builds a fresh object and fills its art.
	/// </summary>
	static Func<GameObject> Prefab(Func<GameObject> build)
	{
		return () => Art(build());
	}

	/// <summary>
	/// Looks at the public instance fields of each MonoBehaviour in the tree whose type, or element
	/// type, is exactly Texture, Texture2D, AudioClip or Material. A null field gets a blank named
	/// after the field, and a null array slot gets one named with its index, so Splash's two-slot
	/// bodyFallClip gets "bodyFallClip[0]" and "bodyFallClip[1]". Values already set are kept.
	/// </summary>
	static GameObject Art(GameObject root)
	{
		foreach (Component c in root.GetComponentsInChildren(typeof(MonoBehaviour)))
			foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
			{
				Type art = f.FieldType.IsArray ? f.FieldType.GetElementType() : f.FieldType;
				if (art != typeof(Texture) && art != typeof(Texture2D) && art != typeof(AudioClip) && art != typeof(Material))
					continue;
				if (!f.FieldType.IsArray)
				{
					if (f.GetValue(c) == null)
						f.SetValue(c, Blank(art, f.Name));
					continue;
				}
				Array items = (Array)f.GetValue(c);
				for (int i = 0; i < items.Length; i++)
					if (items.GetValue(i) == null)
						items.SetValue(Blank(art, f.Name + "[" + i + "]"), i);
			}
		return root;
	}

	static UnityEngine.Object Blank(Type art, string name)
	{
		// Built through the type's parameterless constructor.
		UnityEngine.Object blank = (UnityEngine.Object)Activator.CreateInstance(art);
		blank.name = name;
		return blank;
	}

	static GameObject Child(GameObject parent, string name, Vector3 localPosition)
	{
		GameObject child = new GameObject(name);
		// The parent is set before the local position, so the position is taken relative to the
		// parent.
		child.transform.parent = parent.transform;
		child.transform.localPosition = localPosition;
		return child;
	}

	static GameObject Camera(Vector3 position)
	{
		GameObject cam = new GameObject("Main Camera");
		cam.AddComponent<Camera>();
		cam.transform.position = position;
		return cam;
	}

	// level 0: the ragdoll falls, then Menu
	static void Splash()
	{
		Camera(new Vector3(0, 2, -10));
		GameObject ragdoll = new GameObject("Ragdoll");
		RandomPosition fall = ragdoll.AddComponent<RandomPosition>();
		fall.ragdollSource = ragdoll.AddComponent<AudioSource>();
		fall.bodyFallClip = new AudioClip[2];
		fall.boneCrackedClip = new AudioClip[2];
		// The ragdoll has one rigidbody, on a child named Bip01; the clip arrays are left empty
		// for Art to fill.
		fall.rigidbodies = new[] { Child(ragdoll, "Bip01", Vector3.zero).AddComponent<Rigidbody>() };
	}

	static void Menu()
	{
		Camera(new Vector3(0, 3, -5));
		MenuScript menu = new GameObject("Menu").AddComponent<MenuScript>();
		menu.menuMusicController = Resources.Load("MenuMusicController") as GameObject;
		menu.BikeName = Bikes.Take(10).ToArray();
		menu.bikeList = Bikes.Take(10).ToArray();
		new GameObject("InitialCheck").AddComponent<InitialCheck>().menuReff = menu;
		Road();
		new GameObject("StatsScript").AddComponent<StatsScript>();
	}

	static void Game()
	{
		GameObject cam = Camera(new Vector3(1.6f, 6, -6));
		CameraHandler handler = cam.AddComponent<CameraHandler>();
		handler.countdownSource = cam.AddComponent<AudioSource>();
		// The splatter sits one unit in front of the camera and starts inactive.
		handler.bloodSplatter = Child(cam, "bloodSplatter", new Vector3(0, 0, 1));
		handler.bloodSplatter.AddComponent<MeshRenderer>();
		handler.bloodSplatter.active = false;
		handler.BikeName = Bikes.Take(10).ToArray();
		handler.rotationSpeed = 100;
		ScreenOverlay overlay = cam.AddComponent<ScreenOverlay>();
		new GameObject("cameraLookAt").transform.position = new Vector3(0, 0, 30);
		// The loader is wired to the CameraHandler and ScreenOverlay on the camera built above.
		LevelLoader loader = new GameObject("LevelLoader").AddComponent<LevelLoader>();
		loader.cameraRef = handler;
		loader.screenRef = overlay;
		Road();
		new GameObject("StatsScript").AddComponent<StatsScript>();
		new GameObject("GameSoundController").AddComponent<GameSoundController>();
		new GameObject("Tutorial").AddComponent<tutorialScript>().rotationSpeed = 60;
	}

	// the generator with its tiles (60 long) and its pool of cars
	static void Road()
	{
		RoadGenerator road = new GameObject("RoadGenerator").AddComponent<RoadGenerator>();
		road.swipeRef = road.gameObject.AddComponent<SwipeDetection>();
		// i / 3 picks the scenery and i % 3 + 1 its number, so i = 4 gives "Lake 2".
		road.begginingTiles = Tiles(road, 9, RoadTile.RoadType.Beggining, i => new[] { "Fields", "Lake", "Mountain" }[i / 3] + " " + (i % 3 + 1));
		road.standardTiles = Tiles(road, 6, RoadTile.RoadType.Standard, i => "Standard " + (i + 1));
		road.specialTiles = Tiles(road, 2, RoadTile.RoadType.Special, i => "Special " + (i + 1));
		road.transitionsTiles = Tiles(road, 3, RoadTile.RoadType.Transition, i => "Transition " + (i + 1));
		// Eight cars are built, and indices 6 and 7 are the trucks "Truck 7" and "Truck 8".
		road.listOfCars = Enumerable.Range(0, 8).Select(i => Car(i, i >= 6)).ToArray();
	}

	static GameObject[] Tiles(RoadGenerator road, int count, RoadTile.RoadType type, Func<int, string> name)
	{
		GameObject[] tiles = new GameObject[count];
		for (int i = 0; i < count; i++)
		{
			// Each tile waits under the generator at y -1000 with its RoadTile disabled. Its
			// actualRoad sits at its middle, z 30, and its endPoint at its far end, z 60.
			tiles[i] = Child(road.gameObject, name(i), new Vector3(0, -1000, 0));
			RoadTile tile = tiles[i].AddComponent<RoadTile>();
			tile.enabled = false;
			tile.roadType = type;
			tile.myParent = road;
			tile.pivotPoint = tiles[i].transform;
			tile.actualRoad = Child(tiles[i], "actualRoad", new Vector3(0, 0, 30)).transform;
			tile.actualRoad.gameObject.AddComponent<MeshRenderer>();
			tile.endPoint = Child(tiles[i], "endPoint", new Vector3(0, 0, 60)).transform;
		}
		return tiles;
	}

	// parked off the road; its body crashes the bike, the wider box on a child counts the near miss
	static GameObject Car(int i, bool longCar)
	{
		GameObject car = new GameObject((longCar ? "Truck " : "Car ") + (i + 1));
		// Cars are parked 10 apart along x from 40, so car 0 is at 40 and car 7 at 110, below and
		// behind the road; each starts disabled.
		car.transform.position = new Vector3(40 + 10 * i, -20, -200);
		ObstacleScript obstacle = car.AddComponent<ObstacleScript>();
		obstacle.enabled = false;
		obstacle.longCar = longCar;
		obstacle.hit = car.AddComponent<Collider>();
		obstacle.hit.isTrigger = true;
		// The body box is 2 wide and 4 long, or 8 for a truck. The near-miss box on the child is
		// 5.4 wide and one unit longer, 5 or 9.
		obstacle.hit.size = new Vector3(2, 1.5f, longCar ? 8 : 4);
		obstacle.miss = Child(car, "miss", Vector3.zero).AddComponent<Collider>();
		obstacle.miss.isTrigger = true;
		obstacle.miss.size = new Vector3(5.4f, 1.5f, longCar ? 9 : 5);
		return car;
	}

	static GameObject Bike(string name)
	{
		GameObject bike = new GameObject(name);
		Rigidbody body = bike.AddComponent<Rigidbody>();
		body.isKinematic = true;
		body.useGravity = false;
		Collider box = bike.AddComponent<Collider>();
		box.isTrigger = true;
		box.size = new Vector3(1, 1, 2);
		bike.AddComponent<Animation>();
		ControllerScript controller = bike.AddComponent<ControllerScript>();
		NitroScript nitro = bike.AddComponent<NitroScript>();

		GameObject rider = Child(bike, "Bip01", new Vector3(0, 0.9f, -0.2f));
		rider.AddComponent<BikerScript>();
		// The rider's rigidbody comes first, then one per bone, eleven in all; the rider's own
		// collider starts disabled.
		List<Rigidbody> bodies = new List<Rigidbody> { rider.AddComponent<Rigidbody>() };
		rider.AddComponent<Collider>().enabled = false;
		rider.AddComponent<boxColliderHandler>();
		for (int i = 0; i < bones.Length; i++)
			bodies.Add(Child(rider, "Bip01 " + bones[i], new Vector3(i % 2 == 0 ? -0.1f : 0.1f, 0.1f * (i + 1), 0.05f * i)).AddComponent<Rigidbody>());

		controller.rigidbodies = bodies.ToArray();
		// Front wheel first, then back, each 0.7 from the middle.
		controller.wheelsRef = new[] { Child(bike, "Front Wheel", new Vector3(0, 0.35f, 0.7f)).transform, Child(bike, "Back Wheel", new Vector3(0, 0.35f, -0.7f)).transform };
		controller.nitroRef = nitro;
		controller.animationsName = animations;
		controller.maxAngle = 30;
		nitro.nosEmissions = new[] { Exhaust(bike, "Exhaust L", -0.2f), Exhaust(bike, "Exhaust R", 0.2f) };
		return bike;
	}

	static ParticleSystem Exhaust(GameObject bike, string name, float x)
	{
		GameObject exhaust = Child(bike, name, new Vector3(x, 0.4f, -0.9f));
		exhaust.AddComponent<NosEmission>();
		// The ParticleSystem is returned for NitroScript's nosEmissions; the NosEmission script
		// sits on the same child.
		return exhaust.AddComponent<ParticleSystem>();
	}

	static GameObject Pickup(string name)
	{
		GameObject pickup = new GameObject(name);
		pickup.AddComponent<Collider>().isTrigger = true;
		return pickup;
	}

	static GameObject Coin(int value)
	{
		GameObject coin = Pickup("coinPrefab" + value);
		coin.AddComponent<CoinScript>().pointValue = 50 * value;
		coin.AddComponent<CoinCollision>();
		return coin;
	}

	static GameObject MusicController()
	{
		GameObject music = new GameObject("MenuMusicController");
		MenuMusicController controller = music.AddComponent<MenuMusicController>();
		controller.backgroundSource = music.AddComponent<AudioSource>();
		// Two AudioSources sit on the one object, one for each field.
		controller.outherSource = music.AddComponent<AudioSource>();
		return music;
	}
}
