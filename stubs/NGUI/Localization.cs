// Stand-in for NGUI's Localization: English texts by key, read once from Resources/Localization.txt.
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public static class Localization
{
	static Dictionary<string, string> texts;

	/// <summary>The text for key; a key with no text comes back as the key itself.</summary>
	public static string Get(string key)
	{
		if (texts == null) Load();
		string val;
		if (key != null && texts != null && texts.TryGetValue(key, out val)) return val;
		return key;
	}

	/// <summary>
	/// Reads the CSV: a "KEY,English" header, then "key,text" lines. A text with commas or quotes
	/// is written in double quotes with "" for a quote; \n in a text is a line break.
	/// </summary>
	static void Load()
	{
		TextAsset asset = Resources.Load("Localization") as TextAsset;
		if (asset == null) return;

		texts = new Dictionary<string, string>();
		string[] lines = asset.text.Replace("\r", "").Split('\n');
		for (int i = 1; i < lines.Length; i++)
		{
			List<string> cells = ReadCsvLine(lines[i]);
			if (cells.Count < 2 || cells[0].Length == 0) continue;
			texts[cells[0]] = cells[1].Replace("\\n", "\n");
		}
	}

	static List<string> ReadCsvLine(string line)
	{
		List<string> cells = new List<string>();
		StringBuilder sb = new StringBuilder();
		bool quoted = false;
		for (int i = 0; i < line.Length; i++)
		{
			char c = line[i];
			if (quoted)
			{
				if (c == '"')
				{
					if (i + 1 < line.Length && line[i + 1] == '"') { sb.Append('"'); i++; }
					else quoted = false;
				}
				else sb.Append(c);
			}
			else if (c == '"') quoted = true;
			else if (c == ',') { cells.Add(sb.ToString()); sb.Length = 0; }
			else sb.Append(c);
		}
		cells.Add(sb.ToString());
		return cells;
	}
}
