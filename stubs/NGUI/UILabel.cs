// Stand-in for NGUI's UILabel: a text widget; Wrap breaks text into lines that fit its width.
using System.Text;
using UnityEngine;

public class UILabel : UIWidget
{
	string shownText = "";

	public string text
	{
		get { return shownText; }
		set { shownText = value ?? ""; }
	}

	/// <summary>
	/// Word-wraps text to the label's width and returns it in final; the label itself is left as it is.
	/// Existing line breaks are kept, a word longer than a line is cut.
	/// </summary>
	public bool Wrap(string text, out string final)
	{
		// Every character is drawn 8 pixels wide.
		int maxChars = Mathf.Max(1, Mathf.FloorToInt(width / 8f));
		StringBuilder sb = new StringBuilder();
		string[] paragraphs = (text ?? "").Split('\n');

		for (int p = 0; p < paragraphs.Length; p++)
		{
			if (p > 0) sb.Append('\n');
			int lineLength = 0;

			foreach (string w in paragraphs[p].Split(' '))
			{
				if (w.Length == 0) continue;
				string word = w;

				if (lineLength > 0)
				{
					if (lineLength + 1 + word.Length <= maxChars)
					{
						sb.Append(' ');
						lineLength++;
					}
					else
					{
						sb.Append('\n');
						lineLength = 0;
					}
				}

				while (word.Length > maxChars - lineLength)
				{
					sb.Append(word, 0, maxChars - lineLength);
					sb.Append('\n');
					word = word.Substring(maxChars - lineLength);
					lineLength = 0;
				}
				sb.Append(word);
				lineLength += word.Length;
			}
		}
		final = sb.ToString();
		return true;
	}
}
