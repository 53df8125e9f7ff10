// Stand-in for the Everyplay SDK (gameplay recording and sharing): each call is printed.
using UnityEngine;

public class Everyplay : MonoBehaviour
{
	public static void StartRecording() { Debug.Log("Everyplay: start recording"); }
	public static void StopRecording() { Debug.Log("Everyplay: stop recording"); }
	public static void PauseRecording() { Debug.Log("Everyplay: pause recording"); }
	public static void ResumeRecording() { Debug.Log("Everyplay: resume recording"); }
	public static void ShowSharingModal() { Debug.Log("Everyplay: sharing dialog shown"); }
}
