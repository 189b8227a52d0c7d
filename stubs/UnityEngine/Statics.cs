// Stands in for the Unity engine: time, input, the application, resources, logging and attributes.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine {

	public static class Time {
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float fixedDeltaTime { get { return 0.02f; } }
	}

	public static class Input {
		internal static HashSet<string> keys = new HashSet<string>();
		internal static bool mouseHeld;
		public static Vector3 mousePosition { get; internal set; }

		public static bool GetKeyDown(string name) { return keys.Contains(name); }
		/// <summary>
		/// Only button 0 can read as held here, unlike Unity, which also reports buttons 1 and 2.
		/// </summary>
		public static bool GetMouseButton(int button) { return button == 0 && mouseHeld; }
	}

	public static class Application {
		public static string dataPath { get { return AppContext.BaseDirectory.TrimEnd('/', '\\'); } }
		public static string streamingAssetsPath { get { return dataPath + "/StreamingAssets"; } }
		public static void LoadLevel(string name) { Host.Load(name); }
	}

	public static class Resources {
		static Dictionary<string, Object> loaded = new Dictionary<string, Object>();

		// Resources/<path>.* under the program's folder, one object for each path.
		public static Object Load(string path, Type systemTypeInstance) {
			if (!loaded.TryGetValue(path, out Object found)) {
				string file = Application.dataPath + "/Resources/" + path, folder = Path.GetDirectoryName(file);
				if (Directory.Exists(folder) && Directory.GetFiles(folder, Path.GetFileName(file) + ".*").Length > 0) {
					// An empty new instance named after the file, not the file's content that
					// Unity loads.
					found = (Object)Activator.CreateInstance(systemTypeInstance, true);
					found.name = Path.GetFileName(file);
				}
				loaded[path] = found;
			}
			return found;
		}
	}

	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class SerializeField : Attribute { }
	public sealed class ExecuteInEditMode : Attribute { }
}
