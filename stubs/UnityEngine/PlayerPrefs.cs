// Stand-in for Unity's PlayerPrefs: strings and ints kept in a plain file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		/// <summary>The file, from the PLAYERPREFS setting; tests point it at their own.</summary>
		public static string path = Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "PlayerPrefs.txt";
		internal static Dictionary<string, object> data;

		/// <summary>The first use reads the file: one key a line, then i or s, then the value, split by tabs.</summary>
		static Dictionary<string, object> Data
		{
			get
			{
				if (data != null) return data;
				data = new Dictionary<string, object>();
				if (File.Exists(path))
					foreach (string[] f in File.ReadAllLines(path).Select(l => l.Split('\t', 3)).Where(f => f.Length == 3))
						data[f[0]] = f[1] == "i" ? int.Parse(f[2]) : f[2];
				return data;
			}
		}

		public static bool HasKey(string key) => Data.ContainsKey(key);
		public static void DeleteKey(string key) => Data.Remove(key);
		public static void SetString(string key, string value) => Data[key] = value;
		public static void SetInt(string key, int value) => Data[key] = value;
		public static string GetString(string key) => Data.TryGetValue(key, out object v) ? v as string ?? "" : "";
		public static int GetInt(string key) => Data.TryGetValue(key, out object v) && v is int i ? i : 0;

		public static void Save() =>
			File.WriteAllLines(path, Data.Select(p => p.Key + "\t" + (p.Value is int ? "i" : "s") + "\t" + p.Value));
	}
}
