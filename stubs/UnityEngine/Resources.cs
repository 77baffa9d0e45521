// Stand-in for the Unity engine: Resources.Load (text assets from Assets/Resources, objects the host registered), TextAsset, JsonUtility.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine {
	public static class Resources {
		internal static readonly Dictionary<string, TextAsset> cache = new Dictionary<string, TextAsset>();

		// what the host registered under path; else Assets/Resources/<path>.xml or .txt beside the program; else null
		public static Object Load(string path) {
			Object o;
			if (Engine.resources.TryGetValue(path, out o) && o != null) return o;
			TextAsset t;
			if (cache.TryGetValue(path, out t)) return t;
			foreach (var ext in new[] { ".xml", ".txt" }) {
				string f = Path.Combine(AppContext.BaseDirectory, "Assets", "Resources", path + ext);
				if (File.Exists(f)) return cache[path] = new TextAsset(File.ReadAllText(f)) { name = Path.GetFileName(path) };
			}
			return null;
		}
	}

	public class TextAsset : Object {
		readonly string content;
		public TextAsset(string text) { content = text; }
		public string text { get { return content; } }
		public override string ToString() { return content; }
	}

	public static class JsonUtility {
		static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };
		public static T FromJson<T>(string json) { try { return JsonSerializer.Deserialize<T>(json, options); } catch (JsonException e) { throw new ArgumentException(e.Message, e); } }
		public static string ToJson(object obj) { return obj == null ? "" : JsonSerializer.Serialize(obj, obj.GetType(), options); }
	}
}
