// Plain stand-in for the Unity engine, written for this project: objects, components and the scene
// hierarchy, with only the members that the game's scripts and the example call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {

		string objectName;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		/// <summary>
		/// False for null and for a destroyed object, so scripts can test a reference with if.
		/// </summary>
		public static implicit operator bool (Object obj) {
			return (object)obj != null && !obj.destroyed;
		}

		/// <summary>
		/// Clones the whole GameObject that holds original, children included, into the scene and
		/// returns the clone's counterpart of original.
		/// </summary>
		public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation) where T : Object {
			if (!original) {
				throw new ArgumentException ("The Object you want to instantiate is null.");
			}
			GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
			var map = new Dictionary<Object, Object> ();
			GameObject clone = CloneTree (source, map);
			clone.name = source.name + "(Clone)";
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			foreach (KeyValuePair<Object, Object> pair in map) {
				if (pair.Key is Component) {
					CopyFields (pair.Key, pair.Value, map);
				}
			}
			clone.Wake ();
			return (T)map[original];
		}

		static GameObject CloneTree (GameObject source, Dictionary<Object, Object> map) {
			var clone = new GameObject (source.name);
			clone.tag = source.tag;
			clone.SetActiveOnly (source.activeSelf);
			clone.transform.localPosition = source.transform.localPosition;
			clone.transform.localRotation = source.transform.localRotation;
			map[source] = clone;
			map[source.transform] = clone.transform;
			foreach (Component component in source.components.Skip (1)) {
				map[component] = clone.Attach (component.GetType ());
			}
			foreach (Transform child in source.transform.children) {
				CloneTree (child.gameObject, map).transform.SetParentLocal (clone.transform);
			}
			return clone;
		}

		/// <summary>
		/// Copies what Unity serializes (public and [SerializeField] fields); references into the
		/// cloned tree point at the clone's own objects.
		/// </summary>
		static void CopyFields (Object source, Object target, Dictionary<Object, Object> map) {
			for (Type type = source.GetType (); type != typeof(Object); type = type.BaseType) {
				foreach (FieldInfo field in type.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (field.IsPublic || field.IsDefined (typeof(SerializeField), false)) {
						object value = field.GetValue (source);
						Object reference = value as Object;
						if (reference != null && map.ContainsKey (reference)) {
							value = map[reference];
						}
						field.SetValue (target, value);
					}
				}
			}
		}

		public static void Destroy (Object obj) {
			Destroy (obj, 0f);
		}

		/// <summary>
		/// Removes obj at the end of the frame in which t seconds of game time have passed.
		/// </summary>
		public static void Destroy (Object obj, float t) {
			Engine.ScheduleDestroy (obj, t);
		}

		internal virtual void Kill () {
			destroyed = true;
		}
	}

	public sealed class GameObject : Object {

		internal readonly List<Component> components = new List<Component> ();
		internal bool isAsset;
		bool active = true;

		public string tag = "Untagged";

		public GameObject (string name) {
			this.name = name;
			transform = (Transform)Attach (typeof(Transform));
			Engine.objects.Add (this);
		}

		public Transform transform { get; private set; }

		public GameObject gameObject { get { return this; } }

		public bool activeSelf { get { return active; } }

		/// <summary>
		/// Active itself and under active parents; a prefab asset never is.
		/// </summary>
		internal bool activeInHierarchy {
			get {
				Transform parent = transform.parent;
				return active && !destroyed && (parent ? parent.gameObject.activeInHierarchy : !isAsset);
			}
		}

		internal bool IsAsset {
			get { return transform.parent ? transform.parent.gameObject.IsAsset : isAsset; }
		}

		public void SetActive (bool value) {
			active = value;
			Wake ();
		}

		internal void SetActiveOnly (bool value) {
			active = value;
		}

		/// <summary>
		/// The types named by T's RequireComponent come first; Awake runs at once on an active object.
		/// </summary>
		public T AddComponent<T> () where T : Component {
			return (T)AddComponent (typeof(T));
		}

		Component AddComponent (Type type) {
			foreach (RequireComponent require in type.GetCustomAttributes (typeof(RequireComponent), true)) {
				foreach (Type required in require.types) {
					if (GetComponent (required) == null) {
						AddComponent (required);
					}
				}
			}
			Component component = Attach (type);
			Wake ();
			return component;
		}

		internal Component Attach (Type type) {
			var component = (Component)Activator.CreateInstance (type, true);
			component.owner = this;
			components.Add (component);
			return component;
		}

		/// <summary>
		/// Calls Awake, once, on every script of this object and its children that is now active,
		/// and queues its Start.
		/// </summary>
		internal void Wake () {
			if (!activeInHierarchy) {
				return;
			}
			foreach (Component component in components.ToArray ()) {
				var script = component as MonoBehaviour;
				if (script != null && !script.awoken) {
					script.awoken = true;
					Engine.pending.Add (script);
					Engine.Call (script, "Awake");
				}
			}
			foreach (Transform child in transform.children.ToArray ()) {
				child.gameObject.Wake ();
			}
		}

		Component GetComponent (Type type) {
			return components.FirstOrDefault (component => type.IsInstanceOfType (component) && !component.destroyed);
		}

		public T GetComponent<T> () where T : Component {
			return (T)GetComponent (typeof(T));
		}

		public T GetComponentInParent<T> () where T : Component {
			T found = GetComponent<T> ();
			Transform parent = transform.parent;
			return found || !parent ? found : parent.gameObject.GetComponentInParent<T> ();
		}

		public void SendMessage (string methodName) {
			SendMessage (methodName, SendMessageOptions.RequireReceiver);
		}

		/// <summary>
		/// Calls the parameterless method of that name, whatever its access, on every script here.
		/// </summary>
		public void SendMessage (string methodName, SendMessageOptions options) {
			bool received = false;
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour> ().ToArray ()) {
				received |= Engine.Invoke (script, methodName);
			}
			if (!received && options == SendMessageOptions.RequireReceiver) {
				Engine.Write ("error: SendMessage " + methodName + " has no receiver! (" + name + ")");
			}
		}

		public static GameObject Find (string name) {
			return Engine.Live ().FirstOrDefault (obj => obj.name == name);
		}

		public static GameObject FindGameObjectWithTag (string tag) {
			return Engine.Live ().FirstOrDefault (obj => obj.tag == tag);
		}

		public static GameObject[] FindGameObjectsWithTag (string tag) {
			return Engine.Live ().Where (obj => obj.tag == tag).ToArray ();
		}

		internal override void Kill () {
			base.Kill ();
			foreach (Component component in components) {
				component.destroyed = true;
			}
			foreach (Transform child in transform.children.ToArray ()) {
				child.gameObject.Kill ();
			}
			if (transform.parent) {
				transform.parent.children.Remove (transform);
			}
			Engine.objects.Remove (this);
		}
	}

	public class Component : Object {

		internal GameObject owner;

		public GameObject gameObject { get { return owner; } }

		public Transform transform { get { return owner.transform; } }

		public string tag { get { return owner.tag; } set { owner.tag = value; } }

		public override string name { get { return owner.name; } set { owner.name = value; } }

		public T GetComponent<T> () where T : Component {
			return owner.GetComponent<T> ();
		}

		public T GetComponentInParent<T> () where T : Component {
			return owner.GetComponentInParent<T> ();
		}

		internal override void Kill () {
			base.Kill ();
			owner.components.Remove (this);
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {

		internal bool awoken;
		internal bool started;

		public Coroutine StartCoroutine (IEnumerator routine) {
			return Engine.StartCoroutine (this, routine);
		}
	}

	/// <summary>
	/// Position and rotation are kept relative to the parent, as in Unity.
	/// </summary>
	public class Transform : Component {

		internal Vector3 localPosition;
		internal Quaternion localRotation = Quaternion.identity;
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform> ();

		public Vector3 position {
			get { return parentTransform ? parentTransform.position + parentTransform.rotation * localPosition : localPosition; }
			set { localPosition = parentTransform ? Quaternion.Inverse (parentTransform.rotation) * (value - parentTransform.position) : value; }
		}

		public Quaternion rotation {
			get { return parentTransform ? parentTransform.rotation * localRotation : localRotation; }
			set { localRotation = parentTransform ? Quaternion.Inverse (parentTransform.rotation) * value : value; }
		}

		/// <summary>
		/// Setting the parent keeps the world position and rotation.
		/// </summary>
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 worldPosition = position;
				Quaternion worldRotation = rotation;
				SetParentLocal (value);
				position = worldPosition;
				rotation = worldRotation;
			}
		}

		internal void SetParentLocal (Transform value) {
			if (parentTransform) {
				parentTransform.children.Remove (this);
			}
			parentTransform = value;
			if (value) {
				value.children.Add (this);
			}
		}

		public Vector3 right { get { return rotation * Vector3.right; } }

		public Vector3 TransformDirection (Vector3 direction) {
			return rotation * direction;
		}
	}
}
