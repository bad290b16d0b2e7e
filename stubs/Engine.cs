/*
 * The stand-in's own engine loop, doing Unity's part for the scripts: a registry of scenes by name,
 * Start for a scene's objects as it loads, frames of a fixed step (Start, Update, coroutines,
 * Rigidbody2D motion, trigger messages between overlapping Collider2D boxes, scene loads at the
 * frame's end), clicks and a key held for a frame.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>Each scene by name, as a function that makes its objects.</summary>
		public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
		public static readonly List<GameObject> Objects = new List<GameObject>();
		public static string Scene { get; private set; }
		public const float Step = 1f / 32;
		/// <summary>A key held through the next frame only.</summary>
		public static KeyCode? Held;

		static float time;
		static string nextScene;
		static readonly List<(IEnumerator steps, float at)> routines = new List<(IEnumerator, float)>();
		static readonly HashSet<(GameObject, GameObject)> touching = new HashSet<(GameObject, GameObject)>();

		/// <summary>Loads the scene at once: the old objects get OnDisable and their coroutines stop.</summary>
		public static void Open(string name)
		{
			foreach (var thing in Objects) thing.SendMessage("OnDisable");
			Objects.Clear();
			routines.Clear();
			touching.Clear();
			Scene = name;
			Console.WriteLine($"scene: {name} loaded");
			Scenes[name]();
			StartAll();
		}

		/// <summary>Start, once, for each part of an active object that has not had it.</summary>
		static void StartAll()
		{
			foreach (var part in Objects.Where(g => g.activeSelf).SelectMany(g => g.components).Where(c => !c.started).ToList())
			{
				part.started = true;
				part.Send("Start");
			}
		}

		internal static void LoadScene(string name)
		{
			if (Scenes.ContainsKey(name)) nextScene = name;
			else Console.WriteLine($"scene: there is no scene named {name}");
		}

		/// <summary>Runs to the first yield at once, then on in the frame whose time has come.</summary>
		internal static void StartCoroutine(IEnumerator steps)
		{
			if (steps.MoveNext()) routines.Add((steps, time + (steps.Current is WaitForSeconds wait ? wait.seconds : 0)));
		}

		public static void Frame()
		{
			time += Step;
			StartAll();
			var live = Objects.Where(g => g.activeSelf).ToList();
			foreach (var thing in live) thing.SendMessage("Update");

			foreach (var routine in routines.Where(r => r.at <= time).ToList())
			{
				routines.Remove(routine);
				StartCoroutine(routine.steps);
			}

			foreach (var thing in live)
			{
				var body = thing.GetComponent<Rigidbody2D>();
				var at = thing.transform.position;
				if (body != null) thing.transform.position = at with { x = at.x + body.velocity.x * Step, y = at.y + body.velocity.y * Step };
			}
			var solid = live.Where(g => !g.destroyed && g.GetComponent<Collider2D>() != null).ToList();
			for (int i = 0; i < solid.Count; i++)
				for (int j = i + 1; j < solid.Count; j++)
				{
					var pair = (solid[i], solid[j]);
					bool now = Overlap(solid[i].transform, solid[j].transform);
					if (now == touching.Contains(pair)) continue;
					if (now) touching.Add(pair);
					else touching.Remove(pair);
					string message = now ? "OnTriggerEnter2D" : "OnTriggerExit2D";
					solid[i].SendMessage(message, solid[j].GetComponent<Collider2D>());
					solid[j].SendMessage(message, solid[i].GetComponent<Collider2D>());
				}

			Objects.RemoveAll(g => g.destroyed);
			touching.RemoveWhere(p => p.Item1.destroyed || p.Item2.destroyed);
			Held = null;
			if (nextScene != null)
			{
				var name = nextScene;
				nextScene = null;
				Open(name);
			}
		}

		public static void Run(float seconds)
		{
			for (float spent = 0; spent < seconds; spent += Step) Frame();
		}

		/// <summary>A Button runs what it is wired to when interactable; an object of some size gets OnMouseDown.</summary>
		public static void Click(GameObject thing)
		{
			if (!thing.activeSelf) return;
			var button = thing.GetComponent<UI.Button>();
			if (button != null)
			{
				if (button.interactable) button.onClick?.Invoke();
			}
			else if (thing.transform.localScale != default) thing.SendMessage("OnMouseDown");
		}

		/// <summary>The boxes are position ± scale / 2.</summary>
		static bool Overlap(Transform a, Transform b) =>
			Math.Abs(a.position.x - b.position.x) * 2 < Math.Abs(a.localScale.x) + Math.Abs(b.localScale.x)
			&& Math.Abs(a.position.y - b.position.y) * 2 < Math.Abs(a.localScale.y) + Math.Abs(b.localScale.y);
	}
}
