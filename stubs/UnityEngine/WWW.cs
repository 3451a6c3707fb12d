// Stand-in for Unity's UnityEngine.WWW: downloads a URL in the background, http(s) with HttpClient,
// file:// from disk. A coroutine that yields it resumes once isDone. text is the body as UTF-8 ("" on
// error), texture a Texture2D sized from the PNG header.
using System;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW
	{
		static readonly HttpClient client = new HttpClient();

		readonly Task<byte[]> download;

		public WWW(string url)
		{
			try
			{
				download = url.StartsWith("file://", StringComparison.OrdinalIgnoreCase)
					? Task.FromResult(File.ReadAllBytes(Uri.UnescapeDataString(url.Substring("file://".Length))))
					: client.GetByteArrayAsync(url);
			}
			catch (Exception e)
			{
				download = Task.FromException<byte[]>(e);
			}
		}

		public bool isDone { get { return download.IsCompleted; } }

		byte[] bytes { get { return isDone && !download.IsFaulted ? download.Result : null; } }

		public string text
		{
			get { return bytes == null ? "" : new StreamReader(new MemoryStream(bytes), Encoding.UTF8, true).ReadToEnd(); }
		}

		// Unity gives an 8x8 "?" image for data that is not an image.
		public Texture2D texture
		{
			get
			{
				byte[] data = bytes;
				if (data == null || data.Length < 24 || data[0] != 0x89 || data[1] != 'P' || data[2] != 'N' || data[3] != 'G')
					return new Texture2D(8, 8);
				return new Texture2D(BigEndian(data, 16), BigEndian(data, 20));
			}
		}

		static int BigEndian(byte[] data, int at)
		{
			return data[at] << 24 | data[at + 1] << 16 | data[at + 2] << 8 | data[at + 3];
		}
	}
}
