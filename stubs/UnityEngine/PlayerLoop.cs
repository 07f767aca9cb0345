// A plain stand-in for the Unity engine: the player loop, run by the host one frame at a time.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class PlayerLoop
	{
		/// <summary>The loaded scene's objects.</summary>
		public static List<GameObject> objects = new List<GameObject>();
		internal static List<(MonoBehaviour behaviour, string method, float time)> invokes = new List<(MonoBehaviour, string, float)>();
		internal static int nextScene = -1;
		public static bool quit;

		/// <summary>Replaces the objects with those the scene's builder makes; static fields keep their values.</summary>
		public static void Load(int scene)
		{
			objects = new List<GameObject>();
			invokes.Clear();
			GUI.drawn.Clear();
			nextScene = -1;
			Application.loadedLevel = scene;
			Debug.Log("Scene " + scene + " loaded");
			SceneManager.scenes[scene]();
			Wake();
		}

		/// <summary>One frame: Awake and Start where due, Invokes that are due, Update, agents move, LateUpdate, OnGUI.</summary>
		public static void Step()
		{
			Wake();
			foreach (var b in Behaviours().Where(b => b.awoken && !b.started && b.isActiveAndEnabled))
			{
				b.started = true;
				Call(b, "Start");
			}
			Time.time += Time.deltaTime;
			foreach (var i in invokes.Where(i => i.time <= Time.time).ToList())
			{
				invokes.Remove(i);
				if (i.behaviour.isActiveAndEnabled) Call(i.behaviour, i.method);
			}
			Each("Update");
			foreach (var agent in Active().OfType<NavMeshAgent>().Where(a => a.enabled).ToList()) agent.Move();
			Each("LateUpdate");
			GUI.drawn.Clear();
			GUI.clickUsed = false;
			Each("OnGUI");
			Input.keysDown.Clear();
			Input.mouseDown = Input.mouseHeld = false;
			Input.touches = new Touch[0];
			if (nextScene >= 0) Load(nextScene);
		}

		static List<Component> Active() => objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).ToList();
		static List<MonoBehaviour> Behaviours() => Active().OfType<MonoBehaviour>().ToList();

		static void Wake()
		{
			foreach (var b in Behaviours().Where(b => !b.awoken))
			{
				if (!b.gameObject.activeInHierarchy) continue;
				b.awoken = true;
				Call(b, "Awake");
			}
		}

		static void Each(string message)
		{
			foreach (var b in Behaviours())
				if (b.started && b.isActiveAndEnabled) Call(b, message);
		}

		/// <summary>Calls a message, private or public; one that throws is logged and the frame goes on.</summary>
		internal static void Call(MonoBehaviour b, string name, object value = null)
		{
			var method = b.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try
			{
				method?.Invoke(b, method.GetParameters().Length == 0 ? null : new[] { value });
			}
			catch (TargetInvocationException e)
			{
				Debug.Log(e.InnerException.GetType().Name + ": " + e.InnerException.Message);
			}
		}
	}
}
