// Stand-in for the Unity host's own loop, no Unity API: the scenes the start registers, frames of
// 1/60 s with the scripts' lifecycle, Invoke on scaled game time, bodies moved by their velocity,
// 2D trigger contacts, and the saved preferences file. Called by the start and the tests.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace UnityStandIn
{
	public static class Engine
	{
		public const float Frame = 1f / 60f;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static int pendingLevel = -1;
		static readonly List<Component> components = new List<Component>();
		static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
		static readonly List<(MonoBehaviour target, string method, double at)> invokes = new List<(MonoBehaviour, string, double)>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static List<Component> loading;
		static double gameTime;
		static string prefsFile;

		/// <summary>Adds a scene, built in code, to the build order.</summary>
		public static void Register(string name, Action build)
		{
			scenes.RemoveAll(s => s.name == name);
			scenes.Add((name, build));
		}

		/// <summary>Keeps PlayerPrefs in a plain text file, one "key value" a line.</summary>
		public static void UsePrefsFile(string path)
		{
			prefsFile = path;
			if(File.Exists(path))
			{
				foreach(string[] pair in File.ReadAllLines(path).Select(l => l.Split(' ')).Where(p => p.Length == 2))
				{
					PlayerPrefs.values[pair[0]] = int.Parse(pair[1]);
				}
			}
		}

		/// <summary>Loads any level asked for, then runs the world for the given seconds of frames.</summary>
		public static void Run(float seconds)
		{
			Flush();
			for(int i = (int)Math.Round(seconds / Frame); i > 0; i--)
			{
				Step();
			}
			Flush();
		}

		/// <summary>A 2D trigger contact: b's collider reaches a's scripts, while b is active and its collider enabled.</summary>
		public static bool Touch(GameObject a, GameObject b)
		{
			Collider2D collider = b.GetComponent<Collider2D>();
			if(!b.activeInHierarchy || collider == null || !collider.enabled)
			{
				return false;
			}
			foreach(MonoBehaviour script in a.GetComponents<MonoBehaviour>())
			{
				script.Call("OnTriggerEnter2D", collider);
			}
			return true;
		}

		/// <summary>Any living object of that name, active or not.</summary>
		public static GameObject Named(string name) => objects.FirstOrDefault(o => o.name == name && !o.destroyed);

		/// <summary>Empties the world, the saved values and the stand-ins' records, for a fresh install.</summary>
		public static void Reset()
		{
			foreach(GameObject o in objects.ToArray())
			{
				Destroy(o);
			}
			Prune();
			pendingLevel = -1;
			gameTime = 0;
			prefsFile = null;
			PlayerPrefs.values.Clear();
			Time.timeScale = 1f;
			Input.acceleration = new Vector3();
			Application.loadedLevel = -1;
			Reign.MarketingManager.openedURL = null;
			UnityEngine.Cloud.Analytics.UnityAnalytics.projectId = null;
			UnityEngine.Cloud.Analytics.UnityAnalytics.events.Clear();
		}

		/// <summary>Loads the level asked for by Application.LoadLevel, as at the end of a frame.</summary>
		public static void Flush()
		{
			if(pendingLevel < 0)
			{
				return;
			}
			int index = pendingLevel;
			pendingLevel = -1;
			foreach(GameObject o in objects.Where(o => !o.kept && o.transform.parent == null).ToArray())
			{
				Destroy(o);
			}
			Prune();
			Application.loadedLevel = index;
			Application.loadedLevelName = scenes[index].name;
			Debug.Log("Loaded level " + scenes[index].name);
			loading = new List<Component>();
			scenes[index].build();
			List<Component> built = loading;
			loading = null;
			foreach(MonoBehaviour script in built.OfType<MonoBehaviour>())
			{
				if(script.gameObject.activeInHierarchy)
				{
					Wake(script);
				}
			}
		}

		internal static int SceneIndex(string name) => scenes.FindIndex(s => s.name == name);

		internal static void SavePrefs()
		{
			if(prefsFile != null)
			{
				File.WriteAllLines(prefsFile, PlayerPrefs.values.Select(p => p.Key + " " + p.Value));
			}
		}

		static void Step()
		{
			Time.deltaTime = Frame * Time.timeScale;
			Time.unscaledDeltaTime = Frame;
			Prune();
			MonoBehaviour[] scripts = components.OfType<MonoBehaviour>().ToArray();
			foreach(MonoBehaviour script in scripts.Where(s => !s.started && Live(s)))
			{
				script.started = true;
				script.Call("Start");
			}
			foreach(MonoBehaviour script in scripts.Where(s => s.started && Live(s)))
			{
				script.Call("Update");
			}
			foreach(Component body in components.Where(c => !c.destroyed && c.gameObject.activeInHierarchy))
			{
				if(body is Rigidbody body3D)
				{
					body.transform.position += body3D.velocity * Time.deltaTime;
				}
				else if(body is Rigidbody2D body2D && !body2D.isKinematic)
				{
					body.transform.position += new Vector3(body2D.velocity.x, body2D.velocity.y, 0f) * Time.deltaTime;
				}
			}
			gameTime += Time.deltaTime;
			while(true)
			{
				int next = -1;
				for(int i = 0; i < invokes.Count; i++)
				{
					if(invokes[i].at <= gameTime + 1e-6 && (next < 0 || invokes[i].at < invokes[next].at))
					{
						next = i;
					}
				}
				if(next < 0)
				{
					break;
				}
				(MonoBehaviour target, string method, double _) = invokes[next];
				invokes.RemoveAt(next);
				if(!target.destroyed && !target.Call(method))
				{
					Debug.LogError("Trying to Invoke method: " + target.GetType().Name + "." + method + " couldn't be called.");
				}
			}
			Flush();
		}

		static bool Live(MonoBehaviour script) => !script.destroyed && script.enabled && script.gameObject.activeInHierarchy;

		static void Wake(MonoBehaviour script)
		{
			script.awoken = true;
			script.Call("Awake");
			if(script.enabled && !script.destroyed && script.gameObject.activeInHierarchy)
			{
				script.Call("OnEnable");
			}
		}

		internal static void Added(Component component)
		{
			components.Add(component);
			if(loading != null)
			{
				loading.Add(component);
			}
			else if(component is MonoBehaviour script && component.gameObject.activeInHierarchy)
			{
				Wake(script);
			}
		}

		/// <summary>Awake and OnEnable, or OnDisable, for the scripts of an object and its children.</summary>
		internal static void Activated(GameObject o, bool active)
		{
			if(loading != null)
			{
				return;
			}
			foreach(MonoBehaviour script in o.GetComponents<MonoBehaviour>())
			{
				if(active && !script.awoken)
				{
					Wake(script);
				}
				else if(script.awoken && script.enabled)
				{
					script.Call(active ? "OnEnable" : "OnDisable");
				}
			}
			foreach(Transform child in o.transform.children.ToArray())
			{
				if(child.gameObject.activeSelf)
				{
					Activated(child.gameObject, active);
				}
			}
		}

		internal static void Destroy(UnityEngine.Object target)
		{
			if(target is GameObject o)
			{
				o.destroyed = true;
				o.transform.parent = null;
				foreach(Transform child in o.transform.children.ToArray())
				{
					Destroy(child.gameObject);
				}
				foreach(Component component in o.components.ToArray())
				{
					Destroy(component);
				}
			}
			else if(target is Component component)
			{
				component.destroyed = true;
				if(!component.gameObject.destroyed)
				{
					component.gameObject.components.Remove(component);
				}
			}
		}

		internal static void Keep(UnityEngine.Object target)
		{
			Transform root = ((target as Component)?.gameObject ?? (GameObject)target).transform;
			while(root.parent != null)
			{
				root = root.parent;
			}
			root.gameObject.kept = true;
		}

		internal static void Invoke(MonoBehaviour target, string method, float time) => invokes.Add((target, method, gameTime + time));

		internal static void CancelInvoke(MonoBehaviour target) => invokes.RemoveAll(i => i.target == target);

		/// <summary>The instance method of that name with at most one parameter, public or private, from the script's class up.</summary>
		internal static MethodInfo Method(Type type, string name)
		{
			if(!methods.TryGetValue((type, name), out MethodInfo method))
			{
				for(Type t = type; method == null && t != typeof(MonoBehaviour); t = t.BaseType)
				{
					method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
				}
				methods[(type, name)] = method;
			}
			return method;
		}

		static void Prune()
		{
			objects.RemoveAll(o => o.destroyed);
			components.RemoveAll(c => c.destroyed);
			invokes.RemoveAll(i => i.target.destroyed);
		}
	}
}
