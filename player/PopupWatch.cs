// Notes each popup that was open at the end of a frame, so a popup shown only until a scene load still appears in the print.
using System.Collections.Generic;
using UnityEngine;

class PopupWatch : MonoBehaviour
{
	public static readonly List<string> Seen = new List<string>();

	void LateUpdate()
	{
		OPopupScene popup = GamePlayer.Popup();
		if (popup != null && !Seen.Contains(popup.name)) Seen.Add(popup.name);
	}
}
