/*
 * Stand-in for the Unity engine's types (UnityEngine, UnityEngine.SceneManagement, UnityEngine.UI)
 * and for the Android phone that SocialPlug talks to. Not Unity: plain classes with only the members
 * that the scripts and the start use, run by Engine (Engine.cs). What a player would see or hear is
 * printed, a line each.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static void Destroy(Object thing) => ((GameObject)thing).destroyed = true;
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform = new Transform();
		public bool activeSelf { get; private set; } = true;
		internal bool destroyed;
		internal readonly List<Component> components = new List<Component>();

		/// <summary>Made in the active scene, as in Unity.</summary>
		public GameObject(string name)
		{
			this.name = name;
			Engine.Objects.Add(this);
		}

		public static GameObject Find(string name) => Engine.Objects.Find(g => g.name == name);

		public void SetActive(bool value) => activeSelf = value;

		public T AddComponent<T>() where T : Component, new()
		{
			var part = new T { gameObject = this };
			components.Add(part);
			if (activeSelf) part.Send("OnEnable");
			return part;
		}

		public T GetComponent<T>() where T : Component => (T)components.Find(c => c is T);

		public void SendMessage(string message, object value = null)
		{
			foreach (var part in components.ToArray()) part.Send(message, value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		internal bool started;

		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

		/// <summary>Calls the method of that name, private ones too, as Unity's messages do.</summary>
		internal void Send(string message, object value = null) =>
			GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				?.Invoke(this, value == null ? null : new[] { value });
	}

	public class MonoBehaviour : Component
	{
		public void StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(routine);
	}

	public class Transform
	{
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Vector3 position;
	}

	public class SpriteRenderer : Component
	{
		public Color color = Color.white;
	}

	public class AudioClip : Object { }

	public class AudioSource : Component
	{
		public AudioClip clip;

		public void Play() => Console.WriteLine($"sound: {gameObject.name} plays {clip?.name ?? "its sound"}");
	}

	public class Collider2D : Component { }

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
	}

	public record struct Vector2(float x, float y);

	public record struct Vector3(float x, float y, float z)
	{
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
		{
			t = Math.Clamp(t, 0, 1);
			return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
		}

		public override string ToString() => $"({x:0.##}, {y:0.##})";
	}

	public record struct Color(float r, float g, float b, float a)
	{
		public static readonly Color green = new Color(0, 1, 0, 1), red = new Color(1, 0, 0, 1), white = new Color(1, 1, 1, 1);

		public override string ToString() => this == green ? "green" : this == red ? "red" : this == white ? "white" : $"rgba({r}, {g}, {b}, {a})";
	}

	public static class Mathf
	{
		public static float Abs(float value) => Math.Abs(value);
	}

	public static class Time
	{
		public static float deltaTime => Engine.Step;
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		public static bool GetKey(KeyCode key) => Engine.Held == key;
	}

	/// <summary>Kept in memory for the run; 0 for a key never set.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> saved = new Dictionary<string, int>();

		public static int GetInt(string key) => saved.TryGetValue(key, out var value) ? value : 0;

		public static void SetInt(string key, int value) => saved[key] = value;
	}

	public class WaitForSeconds
	{
		public readonly float seconds;

		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	public class WaitForEndOfFrame { }

	/// <summary>As on a phone: not the editor, and a URL opened is printed.</summary>
	public static class Application
	{
		public static bool isEditor => false;

		public static void OpenURL(string url) => Console.WriteLine($"open URL: {url}");
	}

	public static class WWW
	{
		public static string EscapeURL(string text) => WebUtility.UrlEncode(text);
	}

	/// <summary>A Java object on the phone: each call is printed with its arguments.</summary>
	public class AndroidJavaObject
	{
		readonly string className;

		public AndroidJavaObject(string className) => this.className = className;

		public T Call<T>(string method, params object[] args)
		{
			Call(method, args);
			return default;
		}

		public void Call(string method, params object[] args) =>
			Console.WriteLine($"android: {className}.{method}({string.Join(", ", args)})");

		public T GetStatic<T>(string field) =>
			(T)(typeof(T) == typeof(string) ? className + "." + field : (object)new AndroidJavaObject(className + "." + field));

		public override string ToString() => className;
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}

namespace UnityEngine.SceneManagement
{
	public record struct Scene(string name);

	public static class SceneManager
	{
		public static void LoadScene(string name) => Engine.LoadScene(name);

		public static Scene GetActiveScene() => new Scene(Engine.Scene);
	}
}

namespace UnityEngine.UI
{
	public class Button : Component
	{
		public bool interactable = true;
		/// <summary>What the button is wired to.</summary>
		public Action onClick;
	}
}
