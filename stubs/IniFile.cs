// Stand-in for the IOLibs library: an ini file on a path, read when constructed and written by Save.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace IOLibs
{
	public class IniFile
	{
		private readonly string _path;
		private readonly Dictionary<string, Dictionary<string, string>> _sections = new Dictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase);

		public IniFile(string path)
		{
			_path = path;
			if (!File.Exists(path))
			{
				return;
			}

			Dictionary<string, string> section = null;
			foreach (var rawLine in File.ReadAllLines(path))
			{
				var line = rawLine.Trim();
				if (line.StartsWith("[") && line.EndsWith("]"))
				{
					section = GetSection(line.Substring(1, line.Length - 2).Trim());
				}
				else if (section != null && line.IndexOf('=') > 0 && !line.StartsWith(";"))
				{
					var split = line.IndexOf('=');
					section[line.Substring(0, split).Trim()] = line.Substring(split + 1).Trim();
				}
			}
		}

		/// <summary>
		/// Gives the stored string, or null where the section or key is missing.
		/// </summary>
		public string GetValue(string key, string section)
		{
			Dictionary<string, string> values;
			string value;
			return _sections.TryGetValue(section, out values) && values.TryGetValue(key, out value) ? value : null;
		}

		public void WriteValue(string key, string section, string value)
		{
			GetSection(section)[key] = value;
		}

		public void Save()
		{
			var text = new StringBuilder();
			foreach (var section in _sections)
			{
				text.Append('[').Append(section.Key).AppendLine("]");
				foreach (var value in section.Value)
				{
					text.Append(value.Key).Append('=').AppendLine(value.Value);
				}
				text.AppendLine();
			}
			File.WriteAllText(_path, text.ToString());
		}

		private Dictionary<string, string> GetSection(string name)
		{
			Dictionary<string, string> section;
			if (!_sections.TryGetValue(name, out section))
			{
				section = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
				_sections.Add(name, section);
			}
			return section;
		}
	}
}
