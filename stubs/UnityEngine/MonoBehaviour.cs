// Stand-in for the Unity engine's MonoBehaviour, Coroutine, WaitForSeconds and AsyncOperation (engine stand-in; no engine runs here).
using System.Collections;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool m_awoken, m_enableSent, m_started;

		// The first step runs at once; the rest run in the frame's coroutine pass.
		public Coroutine StartCoroutine(IEnumerator routine) { return EngineHost.StartCoroutine(this, routine); }

		public void StopAllCoroutines() { EngineHost.StopCoroutines(this); }
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour m_owner;
		internal IEnumerator m_routine;
		internal bool m_done;
		internal object m_wait;
		internal int m_frame;
		internal double m_until;
	}

	public class WaitForSeconds
	{
		internal float m_seconds;

		public WaitForSeconds(float seconds) { m_seconds = seconds; }
	}

	public class AsyncOperation
	{
		public bool isDone { get; internal set; }
		public float progress { get { return isDone ? 1f : 0f; } }
	}
}
