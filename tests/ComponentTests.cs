using System.Linq;
using UnityEngine;
using Xunit;

// The scripts that sit in no level, each run on its own object through the engine
public class ComponentTests
{
	static string Swipe(SwipeDetection swipe, float dx, float dy, int frames)
	{
		Player.Touch(500, 300);
		string began = swipe.CheckSwipe();
		Play.Frames(1);
		Assert.Equal("noSwipe", swipe.CheckSwipe());
		Play.Frames(frames);
		Player.Release(500 + dx, 300 + dy);
		string result = swipe.CheckSwipe();
		Play.Frames(1);
		return began == "noSwipe" ? result : "began: " + began;
	}

	[Fact]
	public void SwipeDetection_TellsLeftRightUp_OrNoSwipe()
	{
		Play.Fresh();
		SwipeDetection swipe = new GameObject("Swipe").AddComponent<SwipeDetection>();
		swipe.maxSwipeTime = 0.5f;
		Assert.Equal("noSwipe", swipe.CheckSwipe());
		Assert.Equal("swipeLeft", Swipe(swipe, -120, 0, 5));
		Assert.Equal("swipeRight", Swipe(swipe, 80, 70, 5));
		Assert.Equal("swipeUp", Swipe(swipe, 20, 90, 5));
		Assert.Equal("noSwipe", Swipe(swipe, 20, -90, 5));
		Assert.Equal("noSwipe", Swipe(swipe, 30, 30, 5));
		Assert.Equal("noSwipe", Swipe(swipe, -120, 0, 30));
	}

	static MeshFilter Part(GameObject parent, string name, Material material)
	{
		GameObject part = new GameObject(name);
		part.transform.parent = parent.transform;
		MeshFilter filter = part.AddComponent<MeshFilter>();
		filter.mesh.vertices = new[] { new Vector3(0, 0, 0), new Vector3(1, 0, 0), new Vector3(0, 1, 0) };
		filter.mesh.normals = new[] { Vector3.forward, Vector3.forward, Vector3.forward };
		filter.mesh.uv = new[] { new Vector2(0, 0), new Vector2(1, 0), new Vector2(0, 1) };
		filter.mesh.triangles = new[] { 0, 1, 2 };
		part.AddComponent<MeshRenderer>().material = material;
		return filter;
	}

	[Fact]
	public void MeshMerger_JoinsChildMeshesIntoOneSkinnedMesh_HidesTheParts()
	{
		Play.Fresh();
		GameObject body = new GameObject("Body");
		MeshFilter wheel = Part(body, "Wheel", new Material { name = "paint" });
		MeshFilter seat = Part(body, "Seat", new Material { name = "leather" });
		body.AddComponent<MeshMerger>();
		Play.Frames(1);
		SkinnedMeshRenderer skin = body.GetComponent<SkinnedMeshRenderer>();
		Assert.Equal(6, skin.sharedMesh.vertices.Length);
		Assert.Equal(6, skin.sharedMesh.uv.Length);
		Assert.Equal(new[] { 0, 1, 2, 3, 4, 5 }, skin.sharedMesh.triangles);
		Assert.Equal(new[] { 0, 0, 0, 1, 1, 1 }, skin.sharedMesh.boneWeights.Select(w => w.boneIndex0));
		Assert.Equal(new[] { wheel.transform, seat.transform }, skin.bones);
		Assert.Equal("paint", skin.material.name);
		Assert.False(wheel.renderer.enabled || seat.renderer.enabled);
		Play.NoErrors();
	}

	static WheelCollider Wheel(GameObject car, string name, float x, float y)
	{
		GameObject wheel = new GameObject(name);
		wheel.transform.parent = car.transform;
		wheel.transform.localPosition = new Vector3(x, y, 0);
		return wheel.AddComponent<WheelCollider>();
	}

	[Fact]
	public void CarScript_DrivesAndSteersFromAxes_AntiRollBar_PushesByTravelDifference()
	{
		Play.Fresh();
		GameObject car = new GameObject("PrototypeCar");
		Rigidbody body = car.AddComponent<Rigidbody>();
		body.isKinematic = true;
		CarScript script = car.AddComponent<CarScript>();
		script.LeftFrontTire = Wheel(car, "LF", -1, 0.5f);
		script.RightFrontTire = Wheel(car, "RF", 1, 0.5f);
		script.LeftBackTire = Wheel(car, "LB", -1, 0.5f);
		script.RightBackTire = Wheel(car, "RB", 1, 0.5f);
		script.handler = 100;
		Player.SetAxis("Vertical", 0.5f);
		Player.SetAxis("Horizontal", -1);
		Play.Frames(1);
		Assert.Equal(50, script.LeftBackTire.motorTorque);
		Assert.Equal(50, script.RightBackTire.motorTorque);
		Assert.Equal(-35, script.LeftFrontTire.steerAngle);
		body.velocity = new Vector3(0, 0, 30);
		Play.Frames(1);
		Assert.Equal(-17.5f, script.RightFrontTire.steerAngle, 3);

		// the left wheel on the ground, the right one in the air: the body is pushed up on the left
		GameObject rolling = new GameObject("Rolling");
		Rigidbody roll = rolling.AddComponent<Rigidbody>();
		roll.useGravity = false;
		AntiRollBar bar = rolling.AddComponent<AntiRollBar>();
		bar.WheelL = Wheel(rolling, "L", -1, 0.6f);
		bar.WheelR = Wheel(rolling, "R", 1, 2);
		Play.Frames(1);
		float travelL = (0.6f - 0.5f) / 0.3f;
		Assert.Equal((1 - travelL) * 5000 * 0.02f, roll.velocity.y, 1);
		Play.NoErrors();
	}

	[Fact]
	public void SmallComponents_RiderCollision_Nos_MeasureSpeed_Translate_Orientation_PowerUps_Intersection_Rotatable()
	{
		Play.Fresh();
		GameObject rider = new GameObject("Bip01");
		rider.AddComponent<BikerScript>();
		Collider box = rider.AddComponent<Collider>();
		rider.AddComponent<boxColliderHandler>();
		GameObject exhaust = new GameObject("Exhaust");
		ParticleSystem particles = exhaust.AddComponent<ParticleSystem>();
		exhaust.AddComponent<NosEmission>();
		MeasureSpeed measure = new GameObject("Measure").AddComponent<MeasureSpeed>();
		TranslateTest mover = new GameObject("Mover").AddComponent<TranslateTest>();
		mover.translate = 1;
		mover.angle = (float)System.Math.PI / 2;
		new GameObject("Orientation").AddComponent("ScreenCheck");
		new GameObject("Rotatable").AddComponent<RotatableGuiItem>();
		IntersectionTile crossing = new GameObject("Crossing").AddComponent<IntersectionTile>();
		crossing.rotationPoint = new GameObject("RotationPoint").transform;
		defines.speed = 10;
		defines.isBoostActive = true;
		Play.Frames(1);

		Assert.True(Physics.GetIgnoreLayerCollision(10, 11) && Physics.GetIgnoreLayerCollision(11, 12));
		Assert.False(box.enabled);
		Assert.True(particles.isPlaying);
		Assert.Equal(-10, crossing.rotationPoint.position.z, 3);
		Assert.Equal(1, mover.transform.position.z, 3);
		Assert.Equal(90, mover.transform.eulerAngles.y, 0);

		ControllerScript.jump = true;
		defines.isBoostActive = false;
		Play.Frames(1);
		Assert.True(box.enabled);
		Assert.False(particles.isPlaying);
		Assert.Equal(1, mover.transform.position.x, 2);
		Play.Frames(5);
		Assert.False(Physics.GetIgnoreLayerCollision(10, 11) || Physics.GetIgnoreLayerCollision(11, 12));

		Play.Click("land right");
		Assert.Equal(ScreenOrientation.LandscapeRight, Screen.orientation);
		Play.Click("portrait upside");
		Assert.Equal(ScreenOrientation.PortraitUpsideDown, Screen.orientation);
		Assert.Equal(4, Player.controls.Count);

		crossing.counter = 16;
		Play.Frames(1);
		Assert.Null(GameObject.Find("Crossing"));

		Play.Frames(39);
		Assert.False(Player.paused);
		Play.Frames(1);
		Assert.True(Player.paused);
		Assert.Equal(-500, measure.transform.position.z, 2);
		Assert.Equal(1, measure.counter, 4);
		Assert.Equal(1, Play.Logged("counter: " + measure.counter + "\nspeed: 10"));
		Play.NoErrors();
	}

	[Fact]
	public void PowerUps_DrawsBuyAndFourPowerUps_BuyShowsItsPicture()
	{
		Play.Fresh();
		PowerUps bar = new GameObject("PowerUps").AddComponent<PowerUps>();
		bar.img_vector_powerUps = Enumerable.Range(1, 4).Select(i => new GUIStyle { name = "powerUp" + i }).ToArray();
		bar.prim_plan_image_powerUps = new Texture2D { name = "powerUpsPicture" };
		Play.Frames(1);
		Assert.Equal(new[] { "buy_button", "powerUp1", "powerUp2", "powerUp3", "powerUp4" }, Player.controls.Select(c => c.label));
		Assert.Equal(new Rect(590, 768 - 300, 160, 160), Play.Drawn("buy_button").rect);
		Play.Click("buy_button");
		Assert.Equal(new Rect(0, 0, 1024, 768), Play.Drawn("powerUpsPicture").rect);
		Play.Frames(1);
		Assert.Null(Play.Drawn("powerUpsPicture"));
		Play.NoErrors();
	}
}
