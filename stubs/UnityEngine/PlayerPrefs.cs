// Stand-in for the Unity engine's PlayerPrefs: kept in a file in a folder that the host sets, so
// that a save outlives the process.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		private static string folder;
		private static Dictionary<string, string> values;

		// Host-side: the folder of the prefs file; setting it reads that file.
		public static string Folder
		{
			get { return folder; }
			set
			{
				folder = value;
				string file = Path.Combine(value, "PlayerPrefs.json");
				values = File.Exists(file) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(file)) : new Dictionary<string, string>();
			}
		}

		private static Dictionary<string, string> Values { get { return values ?? (values = new Dictionary<string, string>()); } }

		public static void SetInt(string key, int value) { Values[key] = value.ToString(); }
		public static void SetString(string key, string value) { Values[key] = value; }
		public static bool HasKey(string key) { return Values.ContainsKey(key); }

		public static int GetInt(string key, int defaultValue = 0)
		{
			int value;
			return HasKey(key) && int.TryParse(Values[key], out value) ? value : defaultValue;
		}

		public static string GetString(string key, string defaultValue = "")
		{
			return HasKey(key) ? Values[key] : defaultValue;
		}

		public static void Save()
		{
			if (folder == null) return;
			Directory.CreateDirectory(folder);
			File.WriteAllText(Path.Combine(folder, "PlayerPrefs.json"), JsonSerializer.Serialize(Values));
		}
	}
}
