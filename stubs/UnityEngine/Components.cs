// Stand-in for Unity's built-in components and assets: camera, renderers, meshes, materials, animation,
// particles and audio. Plain state only: nothing is drawn, animated or heard.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public int cullingMask = -1;

		// the scene's first camera
		public static Camera mainCamera
		{
			get
			{
				// Takes the first active object holding a Camera, with no tag check, unlike Unity,
				// whose main camera is the one tagged MainCamera.
				foreach (GameObject go in Player.objects)
					if (go.active && go.GetComponent<Camera>())
						return go.GetComponent<Camera>();
				return null;
			}
		}
	}

	public class Material : Object
	{
		public Shader shader;
		public Color color = Color.white;
	}

	public class Shader : Object
	{
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		Material instance;

		public Material material
		{
			get { return instance ?? (instance = new Material { name = name }); }
			set { instance = value; }
		}

		// enabled, active and in front of the main camera
		public bool isVisible
		{
			get
			{
				Camera cam = Camera.mainCamera;
				// Only tests that the object's position lies in front of the main camera, unlike
				// Unity, which counts a renderer visible when its bounds are in view of any
				// camera.
				return enabled && gameObject.active && cam && Vector3.Dot(transform.position - cam.transform.position, cam.transform.forward) > 0;
			}
		}
	}

	public class MeshRenderer : Renderer { }

	public class SkinnedMeshRenderer : Renderer
	{
		public Mesh sharedMesh;
		public Transform[] bones;
	}

	public struct BoneWeight
	{
		public float weight0;
		public int boneIndex0;
	}

	public class Mesh : Object
	{
		public Vector3[] vertices = new Vector3[0];
		public Vector3[] normals = new Vector3[0];
		public Vector2[] uv = new Vector2[0];
		public int[] triangles = new int[0];
		public BoneWeight[] boneWeights = new BoneWeight[0];
		public Matrix4x4[] bindposes = new Matrix4x4[0];
	}

	public class MeshFilter : Component
	{
		Mesh instance;
		public Mesh mesh { get { return instance ?? (instance = new Mesh { name = name }); } set { instance = value; } }
	}

	public class AnimationState
	{
		public string name;
		public float speed = 1;
	}

	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		readonly List<string> queue = new List<string>();

		// the clip now playing, and those queued after it
		public string playing { get; private set; }
		public string queued { get { return string.Join(", ", queue); } }
		public bool isPlaying { get { return playing != null; } }

		public AnimationState this[string name]
		{
			get
			{
				AnimationState state;
				if (!states.TryGetValue(name, out state))
					states[name] = state = new AnimationState { name = name };
				return state;
			}
		}

		public void CrossFade(string name) { playing = name; queue.Clear(); }
		public void Blend(string name) { playing = name; }
		public void CrossFadeQueued(string name) { if (playing == null) playing = name; else queue.Add(name); }
		public void Stop() { playing = null; queue.Clear(); }
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float volume = 1, pitch = 1;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}
}
