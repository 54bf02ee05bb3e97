// Stand-in for Unity's runtime services: Time, Input, Screen, PlayerPrefs, Application, and the
// networking calls (Network, MasterServer), which record what they are asked and send nothing.
using System.Collections.Generic;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using StandIn;

namespace UnityEngine {
	public static class Time {
		/// <summary>
		/// Fixed at 0.02 seconds, unlike Unity, where it is the length of the last frame.
		/// </summary>
		public static float deltaTime { get { return 0.02f; } }
		public static float time { get { return (float)Host.now; } }
	}

	public static class Input {
		public static Vector3 mousePosition { get { return Host.mouse; } }

		public static bool GetKey (string name) {
			return Host.held.Contains(name);
		}

		public static bool GetButton (string name) {
			return Host.held.Contains(name);
		}

		public static float GetAxis (string name) {
			return Host.axes.TryGetValue(name, out float value) ? value : 0;
		}
	}

	public static class Screen {
		/// <summary>
		/// Fixed at 640 by 480, unlike Unity, which reports the window's size.
		/// </summary>
		public static int width { get { return 640; } }
		public static int height { get { return 480; } }
		public static bool showCursor = true, lockCursor;
	}

	public static class PlayerPrefs {
		/// <summary>
		/// Values live only in memory, unlike Unity, which saves them between runs.
		/// </summary>
		internal static readonly Dictionary<string, int> values = new Dictionary<string, int>();

		public static int GetInt (string key) {
			return values.TryGetValue(key, out int value) ? value : 0;
		}

		public static void SetInt (string key, int value) {
			values[key] = value;
		}

		public static bool HasKey (string key) {
			return values.ContainsKey(key);
		}
	}

	public static class Application {
		public static int loadedLevel { get; internal set; }

		public static void LoadLevel (int index) {
			Host.Load(index);
		}

		public static void LoadLevel (string name) {
			Host.Load(Host.build.FindIndex(scene => scene.name == name));
		}

		public static void Quit () {
			Host.Quit = true;
		}
	}

	public static class Network {
		public static bool useNat;
		public static int maxConnections, listenPort;

		// Public when an interface has an IPv4 address outside the loopback, private, link-local
		// and shared ranges.
		public static bool HavePublicAddress () {
			foreach (NetworkInterface card in NetworkInterface.GetAllNetworkInterfaces())
				foreach (UnicastIPAddressInformation info in card.GetIPProperties().UnicastAddresses) {
					byte[] b = info.Address.GetAddressBytes();
					if (info.Address.AddressFamily == AddressFamily.InterNetwork && !IPAddress.IsLoopback(info.Address)
						&& b[0] != 10 && !(b[0] == 172 && b[1] >= 16 && b[1] < 32) && !(b[0] == 192 && b[1] == 168)
						&& !(b[0] == 169 && b[1] == 254) && !(b[0] == 100 && b[1] >= 64 && b[1] < 128))
						return true;
				}
			return false;
		}

		public static void InitializeServer (int connections, int listenPort) {
			maxConnections = connections;
			Network.listenPort = listenPort;
		}
	}

	public static class MasterServer {
		public static string gameTypeName, gameName, comment;

		public static void RegisterHost (string gameTypeName, string gameName, string comment) {
			MasterServer.gameTypeName = gameTypeName;
			MasterServer.gameName = gameName;
			MasterServer.comment = comment;
		}
	}
}
