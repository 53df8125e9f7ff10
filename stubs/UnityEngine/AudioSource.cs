// Stand-in for the Unity engine's AudioSource: keeps what would be heard (engine stand-in; nothing is heard).
namespace UnityEngine
{
	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }
		public bool loop { get; set; }
		// True from Play until Stop (clips have no length here).
		public bool isPlaying { get; private set; }
		// Stand-in only: the clip of the last Play or PlayOneShot.
		public AudioClip lastClipPlayed { get; private set; }

		public void Play() { isPlaying = clip != null; lastClipPlayed = clip; }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip clip, float volumeScale = 1) { lastClipPlayed = clip; }
	}
}
