using System.Collections.Generic;
using System.Text;

public class CSVReader
{
	/// <summary>
	/// Splits the text into cells at commas and line breaks. A quoted cell may hold commas and line
	/// breaks, and "" inside quotes gives one quote. A '\r' outside quotes is dropped.
	/// </summary>
	public static string[] SplitCsvLine(string text)
	{
		List<string> cells = new List<string>();
		StringBuilder cell = new StringBuilder();
		bool inQuotes = false;
		for(int i = 0; i < text.Length; i++)
		{
			char c = text[i];
			if(c == '"')
			{
				if(inQuotes && i + 1 < text.Length && text[i + 1] == '"')
				{
					cell.Append(c);
					i++;
				}
				else
				{
					inQuotes = !inQuotes;
				}
			}
			else if(!inQuotes && (c == ',' || c == '\n'))
			{
				cells.Add(cell.ToString());
				cell.Length = 0;
			}
			else if(inQuotes || c != '\r')
			{
				cell.Append(c);
			}
		}
		cells.Add(cell.ToString());
		return cells.ToArray();
	}
}
