// Stand-in for Unity's object model: Object, GameObject, Component, Behaviour, MonoBehaviour, Transform.
// A destroyed object tests false and == null, as in Unity.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		string objectName = string.Empty;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static Object Instantiate(Object original) { return Player.Instantiate(original, null); }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Player.Instantiate(original, t => { t.position = position; t.rotation = rotation; });
		}

		public static void Destroy(Object obj) { Player.Destroy(obj); }

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component).gameObject;
			go.keep = true;
		}

		static bool Dead(Object o) { return (object)o == null || o.destroyed; }

		public static implicit operator bool(Object o) { return !Dead(o); }
		public static bool operator ==(Object a, Object b) { return Dead(a) || Dead(b) ? Dead(a) && Dead(b) : ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return o is Object && this == (Object)o; }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name; }
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelf = true, keep;
		internal readonly bool prefab;
		internal Func<GameObject> builder;
		readonly Transform myTransform;

		public GameObject() : this("New Game Object") { }

		public GameObject(string name)
		{
			this.name = name;
			prefab = Player.buildingPrefab;
			myTransform = new Transform();
			myTransform.owner = this;
			components.Add(myTransform);
			if (!prefab)
				Player.objects.Add(this);
		}

		public Transform transform { get { return myTransform; } }

		// an object is also inactive when a parent is
		public bool active
		{
			get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.active); }
			set { activeSelf = value; }
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (!c.destroyed && type.IsInstanceOfType(c))
					return c;
			return null;
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type) { return Player.AddComponent(this, type); }

		// the game's class of that name
		public Component AddComponent(string className) { return AddComponent(Player.ScriptType(className)); }

		// the object itself first, then its active children
		public Component[] GetComponentsInChildren(Type type)
		{
			List<Component> found = new List<Component>();
			Collect(this, type, found);
			return found.ToArray();
		}

		static void Collect(GameObject go, Type type, List<Component> found)
		{
			foreach (Component c in go.components)
				if (!c.destroyed && type.IsInstanceOfType(c))
					found.Add(c);
			foreach (Transform child in go.transform.children)
				if (child.gameObject.activeSelf)
					Collect(child.gameObject, type, found);
		}

		// active scene objects only
		public static GameObject Find(string name)
		{
			// A name is matched whole here, so a name holding '/' is compared as it stands,
			// whereas Unity's GameObject.Find reads '/' as a path through the hierarchy.
			foreach (GameObject go in Player.objects)
				if (go.name == name && go.active)
					return go;
			return null;
		}
	}

	public class Component : Object
	{
		internal GameObject owner;

		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }

		public T GetComponent<T>() where T : Component { return owner.GetComponent<T>(); }
		public Component GetComponent(Type type) { return owner.GetComponent(type); }
		public Component[] GetComponentsInChildren(Type type) { return owner.GetComponentsInChildren(type); }

		public Rigidbody rigidbody { get { return owner.GetComponent<Rigidbody>(); } }
		public Collider collider { get { return owner.GetComponent<Collider>(); } }
		public Animation animation { get { return owner.GetComponent<Animation>(); } }
		public Renderer renderer { get { return owner.GetComponent<Renderer>(); } }
		public ParticleSystem particleSystem { get { return owner.GetComponent<ParticleSystem>(); } }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void Invoke(string methodName, float time) { Player.invokes.Add(new Player.Pending(this, methodName, Time.time + time - 0.0001f)); }

		public void CancelInvoke(string methodName) { Player.invokes.RemoveAll(p => p.owner == this && p.method == methodName); }

		/// <summary>
		/// Returns nothing here, while Unity's StartCoroutine returns a Coroutine.
		/// </summary>
		public void StartCoroutine(IEnumerator routine) { Player.Step(new Player.Routine(this, routine)); }
	}

	public class Transform : Component
	{
		Vector3 localPos;
		Quaternion localRot = Quaternion.identity;
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get { return localPos; } set { localPos = value; } }
		public Quaternion localRotation { get { return localRot; } set { localRot = value; } }
		public Vector3 localEulerAngles { get { return localRot.eulerAngles; } set { localRot = Quaternion.Euler(value); } }

		public Vector3 position
		{
			// This Transform has no scale, so a parent's scale plays no part in world position or
			// rotation, unlike Unity, where a parent's scale also scales a child's local offset.
			get { return parentTransform == null ? localPos : parentTransform.position + parentTransform.rotation * localPos; }
			set { localPos = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position); }
		}

		public Quaternion rotation
		{
			get { return parentTransform == null ? localRot : parentTransform.rotation * localRot; }
			set { localRot = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }

		// setting it keeps the world pose
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				if (parentTransform != null)
					parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null)
					value.children.Add(this);
				position = p;
				rotation = r;
			}
		}

		public Vector3 up { get { return rotation * Vector3.up; } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }

		// along its own axes
		public void Translate(float x, float y, float z) { position = position + rotation * new Vector3(x, y, z); }

		public void Rotate(float xAngle, float yAngle, float zAngle) { localRot = localRot * Quaternion.Euler(xAngle, yAngle, zAngle); }

		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			Quaternion q = Quaternion.AngleAxis(angle, axis);
			position = point + q * (position - point);
			rotation = q * rotation;
		}

		// Unity 4's deprecated form: the angle in radians, the axis in local space
		public void RotateAroundLocal(Vector3 axis, float angle) { localRot = localRot * Quaternion.AngleAxis(angle * 180f / (float)Math.PI, axis); }

		public void LookAt(Vector3 worldPosition) { rotation = Quaternion.LookRotation(worldPosition - position, Vector3.up); }

		public Vector3 InverseTransformPoint(Vector3 p) { return Quaternion.Inverse(rotation) * (p - position); }

		public Vector3 TransformDirection(Vector3 d) { return rotation * d; }
	}
}
