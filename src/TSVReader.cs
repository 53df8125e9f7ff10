/*
 * Parses tab-separated text into Hashtables, one entry per newline-separated row, with the first
 * column as the key and the second as the value. The typed variant converts the value according to
 * a third column. Rows with the wrong column count are logged through the OLogMgr singleton and
 * skipped. DebugDict logs each entry.
 */
using UnityEngine;
using System.Collections;

public class TSVReader : MonoBehaviour {
		
	public static Hashtable ParseToDict(string text){
		Hashtable dict = new Hashtable();
		// Splits on '\n' only, so with "\r\n" endings each value keeps a trailing '\r'. A trailing
		// newline leaves an empty last row, which is logged as invalid.
		string[] rows = text.Split("\n"[0]); 			
		for (int i=0; i< rows.Length; i++){
			string[] parts = rows[i].Split("\t"[0]);
			if (parts.Length == 2){
				// Hashtable.Add throws on a duplicate key, ending the parse.
				dict.Add(parts[0],parts[1]);
			}else{
				Singleton<OLogMgr>.Instance.logError("TSVReader " + rows[i] + " is invalid.");
			}
		}
		
		return dict;
	}
	
	public static Hashtable ParseToDictWithType(string text){
		Hashtable dict = new Hashtable();
		string[] rows = text.Split("\n"[0]); 			
		for (int i=0; i< rows.Length; i++){
			string [] parts = rows[i].Split("\t"[0]);
			// Columns beyond the third are ignored.
			if (parts.Length < 3){
				Singleton<OLogMgr>.Instance.logError("TSVReader " + rows[i] + " is invalid.");
				continue;
			}
			string typeName = parts[2];	
			if (typeName=="bool"){						
				// Parse throws on malformed text instead of logging.
				dict.Add(parts[0], bool.Parse(parts[1]));
			}else if (typeName=="int"){
				dict.Add(parts[0], int.Parse(parts[1]));
			}else if (typeName=="float"){				
				// Dot-decimal on every device locale.
				dict.Add(parts[0], float.Parse(parts[1], System.Globalization.CultureInfo.InvariantCulture));
			}else{
				// Unrecognised type names keep the value as a string.
				dict.Add(parts[0], parts[1]);
			}	
		}
		
		return dict;
	}
	
	public static void DebugDict(Hashtable dict){
		foreach (DictionaryEntry entry in dict)
		{
		    Debug.Log(entry.Key + ":" + entry.Value);
		}
	}
}
