// Stand-in for the Unity engine's WWW (engine stand-in; no engine runs here): a real HTTP GET through HttpClient
// (which honours http_proxy), run in the background.
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW
	{
		static readonly HttpClient s_client = new HttpClient();
		readonly Task<byte[]> m_task;

		public WWW(string url)
		{
			this.url = url;
			m_task = Fetch(url);
		}

		static async Task<byte[]> Fetch(string url)
		{
			using (HttpResponseMessage response = await s_client.GetAsync(url).ConfigureAwait(false))
			{
				response.EnsureSuccessStatusCode();
				return await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
			}
		}

		public string url { get; private set; }
		public bool isDone { get { return m_task.IsCompleted; } }
		// Null on success.
		public string error { get { return m_task.IsFaulted ? m_task.Exception.GetBaseException().Message : m_task.IsCanceled ? "canceled" : null; } }
		public byte[] bytes { get { return m_task.IsCompletedSuccessfully ? m_task.Result : new byte[0]; } }
		public string text { get { return System.Text.Encoding.UTF8.GetString(bytes).TrimStart('\uFEFF'); } }
	}
}
