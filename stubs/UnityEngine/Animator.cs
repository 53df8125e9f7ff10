// Stand-in for the Unity engine's Animator: keeps the state asked for (engine stand-in; nothing is animated).
namespace UnityEngine
{
	public sealed class Animator : Behaviour
	{
		public float speed { get; set; } = 1;
		// Stand-in only: the state name of the last Play.
		public string currentState { get; private set; }

		public void Play(string stateName) { currentState = stateName; }
		public void StopPlayback() { }
	}
}
