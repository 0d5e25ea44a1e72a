// Stand-in for the Unity player of the landlord app (100003300), a program of its own ("--app 100003300"): its scenes
// (the loader scene, "Hall", "Game") built as its scripts expect them, the start extras the phone hall hands it (the
// account and the app's servers on the loopback) and its bundles as installed on the device.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.StandIn;
using AppServers = Server.LandlordApp.AppServers;

namespace Player
{
	public static class LandlordApp
	{
		public const string Id = "100003300";

		internal static readonly KeyValuePair<string, Action>[] Scenes =
		{
			new KeyValuePair<string, Action>("Loader", Loader),
			new KeyValuePair<string, Action>("Hall", Hall),
			new KeyValuePair<string, Action>("Game", Game),
		};

		/// The first scene: the loading screen (LoaderScene_100003300 loads "Hall" on top of it and fades out) and the
		/// app's message layer (Loading_100003300, kept across scenes).
		static void Loader()
		{
			Extras();
			WebHosts();
			Install();
			GameObject root = Host.Placeholder("UI Root");
			root.layer = 5;
			GameObject camera = Host.Placeholder("Camera");
			camera.transform.parent = root.transform;
			camera.AddComponent<Camera>();
			camera.AddComponent<UICamera>();
			GameObject loader = Host.Placeholder("Loader");
			loader.transform.parent = camera.transform;
			// The fade waits, switched off, until the hall is loaded.
			loader.AddComponent<LoaderScene_100003300>().MyTweenAlpha.enabled = false;
			Host.Placeholder("Loading").AddComponent<Loading_100003300>();
		}

		/// "Hall": the app's hall manager, its Android bridge and the hall screen.
		static void Hall()
		{
			Host.Placeholder("HallManager").AddComponent<HallManager_100003300>();
			Host.Placeholder("JavaManager").AddComponent<JavaManager_100003300>();
			GameObject root = Host.Placeholder("Hall UI Root");
			root.layer = 5;
			GameObject camera = Host.Placeholder("Camera");
			camera.transform.parent = root.transform;
			camera.AddComponent<Camera>();
			camera.AddComponent<UICamera>();
			GameObject hall = Host.Placeholder("HallUI");
			hall.transform.parent = camera.transform;
			// The room item is a prefab the hall copies, not shown itself.
			hall.AddComponent<HallUIManager_100003300>().Pre_RoomItem.SetActive(false);
		}

		/// "Game": the landlord table, as the game's own start object carries it.
		static void Game()
		{
			GameObject game = Host.Placeholder("GameGroup");
			game.AddComponent<GameManager_100003300>();
			game.AddComponent<_10003300.GameUIManager>();
		}

		// The phone hall's start extras: no account (the app asks for a login), the room server, the room level, no
		// reconnect, the hall's package; and the centre server's address.
		static void Extras()
		{
			string ip = AppServers.Address(Application.dataPath).ToString();
			Host.IntentExtras[JavaManager_100003300.Key_PhoneHallExtras] = "&" + ip + "%" + AppServers.WPort + "&0&0&" + Host.BundleIdentifier;
			Host.IntentExtras[JavaManager_100003300.Key_BServerAddress] = ip + ":" + AppServers.BPort;
		}

		// The app's web site, a fixed host name in its ConfigInfo, is the server stand-in's web site on this machine.
		static void WebHosts()
		{
			WWW.Hosts[new Uri(Library_100003300.ConfigInfo.WEB_SERVER_URL).Host] = AppServers.Web(Application.dataPath);
		}

		// The app's bundles (Assets/Bundles/10003300) where CommonManager.UnPackFile reads them, laid out as the game's
		// download installs them: "P.txt" as "<id>/Common/P.u3d" and "<id>/Phone/P.u3d", a top file under "Prefab/Game".
		static void Install()
		{
			string from = Path.Combine(Application.dataPath, "Bundles", "10003300");
			string to = Path.Combine(Application.persistentDataPath, "Phone", "AssetBundle", ConfigInfo.Name_Platform, "10003300");
			foreach (string f in Directory.GetFiles(from, "*", SearchOption.AllDirectories))
			{
				string rel = Path.ChangeExtension(Path.GetRelativePath(from, f), ".u3d");
				if (Path.GetDirectoryName(rel).Length == 0) rel = Path.Combine("Prefab", "Game", rel);
				foreach (string set in new[] { "Common", "Phone" })
				{
					string dest = Path.Combine(to, set, rel);
					Directory.CreateDirectory(Path.GetDirectoryName(dest));
					File.Copy(f, dest, true);
				}
			}
		}
	}
}
