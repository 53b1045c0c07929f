/*
 * Stand-in for Plugin.Settings (Xam.Plugins.Settings), which no registry serves. It keeps the
 * members the app calls: CrossSettings.Current and ISettings.GetValueOrDefault/AddOrUpdateValue
 * for bool, int and string. Values are written to settings.txt in the user's local application
 * data folder on every change and read back on the next start.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Plugin.Settings.Abstractions;

namespace Plugin.Settings.Abstractions
{
	/// <summary>
	/// This stub declares only bool, int and string overloads, with no optional file name argument.
	/// The Xam.Plugins.Settings interface also has other value types and Remove, Clear and
	/// Contains.
	/// </summary>
	public interface ISettings
	{
		bool GetValueOrDefault(string key, bool defaultValue);
		int GetValueOrDefault(string key, int defaultValue);
		string GetValueOrDefault(string key, string defaultValue);
		bool AddOrUpdateValue(string key, bool value);
		bool AddOrUpdateValue(string key, int value);
		bool AddOrUpdateValue(string key, string value);
	}
}

namespace Plugin.Settings
{
	public static class CrossSettings
	{
		static readonly Lazy<ISettings> current = new Lazy<ISettings>(() => new FileSettings());

		public static ISettings Current => current.Value;
	}

	/// <summary>
	/// One "key=value" line per setting, both parts escaped.
	/// </summary>
	class FileSettings : ISettings
	{
		readonly object locker = new object();
		readonly Dictionary<string, string> values = new Dictionary<string, string>();
		readonly string path;

		public FileSettings()
		{
			string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "RalneTix");
			path = Path.Combine(folder, "settings.txt");
			if (File.Exists(path))
			{
				foreach (string line in File.ReadAllLines(path))
				{
					int split = line.IndexOf('=');
					if (split > 0)
						values[Uri.UnescapeDataString(line.Substring(0, split))] = Uri.UnescapeDataString(line.Substring(split + 1));
				}
			}
		}

		public bool GetValueOrDefault(string key, bool defaultValue) => Read(key, out string s) ? bool.Parse(s) : defaultValue;

		public int GetValueOrDefault(string key, int defaultValue) => Read(key, out string s) ? int.Parse(s, CultureInfo.InvariantCulture) : defaultValue;

		public string GetValueOrDefault(string key, string defaultValue) => Read(key, out string s) ? s : defaultValue;

		public bool AddOrUpdateValue(string key, bool value) => Write(key, value.ToString());

		public bool AddOrUpdateValue(string key, int value) => Write(key, value.ToString(CultureInfo.InvariantCulture));

		public bool AddOrUpdateValue(string key, string value) => Write(key, value ?? string.Empty);

		bool Read(string key, out string value)
		{
			lock (locker)
				return values.TryGetValue(key, out value);
		}

		bool Write(string key, string value)
		{
			lock (locker)
			{
				values[key] = value;
				Directory.CreateDirectory(Path.GetDirectoryName(path));
				var lines = new List<string>();
				foreach (var pair in values)
					lines.Add(Uri.EscapeDataString(pair.Key) + "=" + Uri.EscapeDataString(pair.Value));
				File.WriteAllLines(path, lines);
				return true;
			}
		}
	}
}
