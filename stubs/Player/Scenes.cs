// Stand-in for the Unity player's scenes: no scene file is written; each program's scenes are built here as the code expects them.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.StandIn;

namespace Player
{
	public static class Scenes
	{
		/// The scene table of each program: its scenes in build order, each with its builder.
		/// A second program (an app id) adds its own entry here.
		public static readonly Dictionary<string, KeyValuePair<string, Action>[]> Apps = new Dictionary<string, KeyValuePair<string, Action>[]>
		{
			{ "hall", new[] { new KeyValuePair<string, Action>("Main", Hall) } },
			{ LandlordApp.Id, LandlordApp.Scenes },
		};

		internal static void Add(string app)
		{
			KeyValuePair<string, Action>[] scenes;
			if (!Apps.TryGetValue(app, out scenes)) throw new ArgumentException("no program " + app + "; known: " + string.Join(", ", Apps.Keys));
			foreach (KeyValuePair<string, Action> s in scenes)
			{
				Host.Scenes[s.Key] = s.Value;
				Host.SceneOrder.Add(s.Key);
			}
		}

		/// The hall's first scene: the NGUI root the panels hang under (UIManager) and the object that carries
		/// the start's scripts (GameManager and those found with FindObjectOfType).
		static void Hall()
		{
			GameObject root = Host.Placeholder("UI Root");
			root.layer = 5;
			GameObject camera = Host.Placeholder("Camera");
			camera.transform.parent = root.transform;
			// Back from the UI's plane (z 0) by as much as the stand-in camera's 60° view needs to see 2 units of it top to
			// bottom, the 720 pixels of the screen at the scale the games' stand-in bundles give (as NGUI's UI Root does),
			// so that its rays meet the games' colliders where the screen shows them; the hall's panels stay on the plane.
			camera.transform.localPosition = new Vector3(0f, 0f, -Mathf.Sqrt(3f));
			camera.AddComponent<Camera>();
			camera.AddComponent<AudioListener>();
			camera.AddComponent<UICamera>();
			GameObject anchor = Host.Placeholder("UIAnchor");
			anchor.transform.parent = camera.transform;
			anchor.transform.localPosition = new Vector3(0f, 0f, Mathf.Sqrt(3f));

			GameObject main = Host.Placeholder("GameManager");
			// The scene leaves GameBaseManager empty: the hall sets it when it loads a game's bundle.
			main.AddComponent<GameManager>().GameBaseManager = null;
			GameObject.DestroyImmediate(main.transform.Find("GameBaseManager").gameObject);
			main.AddComponent<GetWebData>();
			main.AddComponent<DownLoad>();
			main.AddComponent<ThirdPartyLogin>();
			main.AddComponent<JavaManager>();
			main.AddComponent<IOSManager>();
			main.AddComponent<PoolObjectManager>();
		}
	}
}
