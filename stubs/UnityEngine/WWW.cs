// Stand-in for UnityEngine.WWW: a real HTTP GET; a coroutine that yields it resumes when it is done.
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW : IDisposable
	{
		static readonly HttpClient client = new HttpClient();
		readonly Task<byte[]> download;
		public string url { get; }

		public WWW(string url)
		{
			this.url = url;
			download = client.GetByteArrayAsync(url);
		}

		public bool isDone => download.IsCompleted;
		public byte[] bytes => download.Wait(TimeSpan.FromSeconds(30)) && download.IsCompletedSuccessfully ? download.Result : new byte[0];
		public string error => download.IsFaulted ? download.Exception.InnerException.Message : null;
		public void Dispose() { }
	}
}
