// Stand-in for UnityEngine.WWW: a real HTTP GET; a coroutine that yields it resumes in the next frame,
// which waits up to 30 s for the download to end.
// Its texture is the downloaded image's size (decoded by StbImageSharp); bytes that are no image (a failed
// download among them) give Unity's small 8 x 8 question-mark texture.
using System;
using System.Net.Http;
using System.Threading.Tasks;
using StbImageSharp;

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
		public Texture2D texture
		{
			get
			{
				try { var image = ImageResult.FromMemory(bytes); return new Texture2D(image.Width, image.Height); }
				catch (Exception) { return new Texture2D(8, 8); }
			}
		}
		public string error => download.IsFaulted ? download.Exception.InnerException.Message : null;
		public void Dispose() { }
	}
}
