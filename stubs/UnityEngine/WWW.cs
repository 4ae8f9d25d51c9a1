// Stand-in for Unity's WWW: not the real library.
using System;
using System.IO;
using System.Net.Http;
using System.Text;

namespace UnityEngine
{
    public class WWW : CustomYieldInstruction
    {
        private static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(5) };

        /// <summary>
        /// Downloads synchronously in the constructor, unlike Unity's WWW, which loads in the
        /// background.
        /// </summary>
        public WWW(string url)
        {
            try
            {
                Uri uri = new Uri(url);
                bytes = uri.IsFile ? File.ReadAllBytes(uri.LocalPath) : client.GetByteArrayAsync(uri).GetAwaiter().GetResult();
            }
            catch (Exception e)
            {
                bytes = new byte[0];
                error = e.Message;
            }
        }

        public byte[] bytes { get; }
        public string error { get; }
        public string text => Encoding.UTF8.GetString(bytes);
        public Texture2D texture => new Texture2D();
        public override bool keepWaiting => false;
    }
}
