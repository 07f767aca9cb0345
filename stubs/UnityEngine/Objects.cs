// A plain stand-in for the Unity engine: game objects, their components and the assets they hold.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		/// <summary>
		/// Only null counts as false here, while Unity's conversion is also false for a destroyed
		/// object.
		/// </summary>
		public static implicit operator bool(Object o) => !(o is null);
	}

	public class GameObject : Object
	{
		/// <summary>
		/// Any string may be set as the tag here, while Unity throws when the tag is not defined in
		/// the project.
		/// </summary>
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component>();
		bool active = true;

		public GameObject(string name = "New Game Object")
		{
			this.name = name;
			transform = AddComponent<Transform>();
			PlayerLoop.objects.Add(this);
		}

		public GameObject gameObject => this;
		public Animation animation => GetComponent<Animation>();
		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public void SetActive(bool value) => active = value;
		string path => transform.parent == null ? name : transform.parent.gameObject.path + "/" + name;

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public Component GetComponent(Type type) => components.Find(type.IsInstanceOfType);
		public Component GetComponent(string type) => components.Find(c => c.GetType().Name == type);
		public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));

		/// <summary>Calls the method on each script of this object, as Unity's SendMessage does.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			// A message that no script handles does nothing here, while Unity's SendMessage by
			// default logs an error saying it has no receiver.
			foreach (var b in components.OfType<MonoBehaviour>().ToList()) PlayerLoop.Call(b, methodName, value);
		}

		/// <summary>The first active object whose hierarchy path ends with the given "parent/child" path.</summary>
		public static GameObject Find(string name) =>
			PlayerLoop.objects.Find(g => g.activeInHierarchy && (g.path == name || g.path.EndsWith("/" + name)));
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public Animation animation => gameObject.animation;
		public AudioSource audio => GetComponent<AudioSource>();
		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public Component GetComponent(Type type) => gameObject.GetComponent(type);
		public Component GetComponent(string type) => gameObject.GetComponent(type);
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
		public bool isActiveAndEnabled => enabled && gameObject.activeInHierarchy;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		public static void print(object message) => Debug.Log(message);
		public void Invoke(string methodName, float time) => PlayerLoop.invokes.Add((this, methodName, Time.time + time));
		public bool IsInvoking(string methodName) => PlayerLoop.invokes.Exists(i => i.behaviour == this && i.method == methodName);
	}

	public class Transform : Component
	{
		Transform parentTransform;
		readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;

		public Vector3 position
		{
			get => parent == null ? localPosition : parent.rotation * localPosition + parent.position;
			set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
		}

		public Quaternion rotation
		{
			get => parent == null ? localRotation : parent.rotation * localRotation;
			set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
		}

		/// <summary>Setting the parent keeps the world position and rotation.</summary>
		public Transform parent
		{
			get => parentTransform;
			set
			{
				var (p, r) = (position, rotation);
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				(position, rotation) = (p, r);
			}
		}

		public Vector3 eulerAngles => rotation.eulerAngles;
		public Vector3 forward { get => rotation * Vector3.forward; set => rotation = Quaternion.LookRotation(value); }
		public void Translate(Vector3 translation) => position += rotation * translation;
		public void Rotate(float x, float y, float z) => localRotation *= Quaternion.Euler(x, y, z);

		public Transform Find(string path)
		{
			var t = this;
			foreach (var n in path.Split('/')) t = t?.children.Find(c => c.gameObject.name == n);
			return t;
		}
	}

	public enum PlayMode { StopAll }
	public enum WrapMode { Default, Once }

	public class AnimationState { public int layer; public float speed = 1; public WrapMode wrapMode; }

	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		/// <summary>The clip last played or faded to.</summary>
		public string playing;
		public AnimationState this[string name] => states.TryGetValue(name, out var s) ? s : states[name] = new AnimationState();
		public void Play(string animation, PlayMode mode) => playing = animation;
		/// <summary>
		/// The clip switches at once here, while Unity blends into it over fadeLength seconds.
		/// </summary>
		public void CrossFade(string animation, float fadeLength, PlayMode mode) => playing = animation;
	}

	public class AnimationClip : Object { }
	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public bool loop;
		/// <summary>The clip last played, and how many clips were played.</summary>
		public AudioClip played;
		public int plays;
		/// <summary>
		/// Does nothing here, while Unity's Stop halts the source's playback.
		/// </summary>
		public void Stop() { }
		public void PlayOneShot(AudioClip clip, float volumeScale) => (played, plays) = (clip, plays + 1);
	}

	public static class AudioListener { public static float volume = 1; }

	public class Rigidbody : Component { public bool freezeRotation; }

	public class Collision { public GameObject gameObject; }

	/// <summary>Moves its object straight at the destination, 3.5 units a second, until Stop.</summary>
	public class NavMeshAgent : Behaviour
	{
		Vector3? destination;
		bool stopped;

		public void SetDestination(Vector3 target) { destination = target; stopped = false; }
		public void Stop() => stopped = true;

		internal void Move()
		{
			if (stopped || destination == null) return;
			var way = destination.Value - transform.position;
			float step = 3.5f * Time.deltaTime;
			transform.position += way.magnitude <= step ? way : way * (step / way.magnitude);
		}
	}

	public class Texture : Object { public int width; }
	public class GUIStyle { public string name; }
	public class GUISkin : Object { public GUIStyle[] customStyles; }
}
