// Stand-in for the Unity engine: PlayerPrefs, kept in memory; saved to / read from the JSON file named by env PLAYERPREFS_FILE when set.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace UnityEngine {
	public static class PlayerPrefs {
		static Dictionary<string, object> data;
		static string loadedFrom;

		// read from the file at first use (again when the variable names another file)
		static Dictionary<string, object> D {
			get {
				string file = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE");
				if (data != null && file == loadedFrom) return data;
				data = new Dictionary<string, object>();
				loadedFrom = file;
				if (!string.IsNullOrEmpty(file) && File.Exists(file)) {
					var root = JsonNode.Parse(File.ReadAllText(file)).AsObject();
					foreach (var kv in root) {
						var v = kv.Value.AsObject();
						if (v.ContainsKey("int")) data[kv.Key] = (int)v["int"];
						else if (v.ContainsKey("float")) data[kv.Key] = (float)v["float"];
						else data[kv.Key] = (string)v["string"];
					}
				}
				return data;
			}
		}

		public static bool HasKey(string key) { return D.ContainsKey(key); }
		public static void DeleteKey(string key) { D.Remove(key); }
		public static void DeleteAll() { D.Clear(); }
		public static void SetString(string key, string value) { D[key] = value ?? ""; }
		public static void SetInt(string key, int value) { D[key] = value; }
		public static void SetFloat(string key, float value) { D[key] = value; }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { object v; return D.TryGetValue(key, out v) && v is string s ? s : defaultValue; }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { object v; return D.TryGetValue(key, out v) && v is int i ? i : defaultValue; }
		public static float GetFloat(string key) { return GetFloat(key, 0f); }
		public static float GetFloat(string key, float defaultValue) { object v; return D.TryGetValue(key, out v) && v is float f ? f : defaultValue; }

		/// <summary>
		/// Only this call writes the file; Unity also writes the prefs by itself when the
		/// application quits.
		/// </summary>
		public static void Save() {
			string file = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE");
			if (string.IsNullOrEmpty(file)) return;
			var root = new JsonObject();
			foreach (var kv in D) {
				var v = new JsonObject();
				if (kv.Value is int i) v["int"] = i;
				else if (kv.Value is float f) v["float"] = f;
				else v["string"] = (string)kv.Value;
				root[kv.Key] = v;
			}
			File.WriteAllText(file, root.ToJsonString(new JsonSerializerOptions { WriteIndented = true }));
		}

		// Host-facing: a copy of every key with its typed value (int, float or string).
		public static IReadOnlyDictionary<string, object> All { get { return new Dictionary<string, object>(D); } }
	}
}
