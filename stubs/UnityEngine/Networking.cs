// Stand-in for Unity's networking (UnityWebRequest, DownloadHandlers, WWW, WWWForm, AsyncOperation) on HttpClient; only loopback hosts and file:// are reachable.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using System.Web;
using UnityEngine.Networking;

namespace UnityEngine
{
    /// <summary>
    /// A second call starts another fetch into the same handler here, whereas Unity's
    /// SendWebRequest throws InvalidOperationException once the request has been sent.
    /// </summary>
    public class AsyncOperation : YieldInstruction
    {
        internal Task task;
        internal void Block() { task?.Wait(TimeSpan.FromSeconds(35)); }
    }

    internal class Fetched
    {
        public byte[] data = new byte[0];
        public long code;
        public string error;
        public bool networkError;
    }

    internal static class Net
    {
        static readonly HttpClient client = new HttpClient(new HttpClientHandler { UseProxy = false }) { Timeout = TimeSpan.FromSeconds(30) };

        public static async Task Fetch(Fetched r, string method, string url, byte[] body)
        {
            try
            {
                if (!Uri.TryCreate(url, UriKind.Absolute, out var uri) || !(uri.Scheme == "http" || uri.Scheme == "https" || uri.IsFile))
                    Fail(r, "<url> malformed");
                else if (uri.IsFile)
                {
                    if (File.Exists(uri.LocalPath)) r.data = File.ReadAllBytes(uri.LocalPath);
                    else Fail(r, "Cannot connect to destination host");
                }
                else if (!uri.IsLoopback || Application.internetReachability == NetworkReachability.NotReachable)
                    Fail(r, "Cannot resolve destination host");
                else
                {
                    var msg = new HttpRequestMessage(new HttpMethod(method), uri);
                    if (body != null)
                    {
                        msg.Content = new ByteArrayContent(body);
                        msg.Content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/x-www-form-urlencoded");
                    }
                    using (var resp = await client.SendAsync(msg))
                    {
                        r.code = (long)resp.StatusCode;
                        r.data = await resp.Content.ReadAsByteArrayAsync();
                        if (r.code >= 400) r.error = "HTTP/1.1 " + r.code + " " + resp.ReasonPhrase;
                    }
                }
            }
            catch (TaskCanceledException) { Fail(r, "Request timeout"); }
            catch (Exception) { Fail(r, "Cannot connect to destination host"); }
        }

        static void Fail(Fetched r, string error)
        {
            r.networkError = true;
            r.error = error;
        }

        public static string Encode(string s) { return HttpUtility.UrlEncode(s ?? "", Encoding.UTF8); }
    }

    public class WWWForm
    {
        readonly List<string> pairs = new List<string>();

        public void AddField(string fieldName, string value) { pairs.Add(Net.Encode(fieldName) + "=" + Net.Encode(value)); }
        public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString()); }
        public byte[] data { get { return Encoding.UTF8.GetBytes(string.Join("&", pairs)); } }
    }

    public class WWW : IDisposable
    {
        readonly Fetched result = new Fetched();
        readonly Task task;
        readonly string url;

        public WWW(string url)
        {
            this.url = url;
            task = Task.Run(() => Net.Fetch(result, "GET", url, null));
        }

        internal void Block() { task.Wait(TimeSpan.FromSeconds(35)); }

        public string error { get { Block(); return result.error; } }
        public byte[] bytes { get { Block(); return result.data; } }
        public string text { get { return Encoding.UTF8.GetString(bytes); } }

        public void LoadImageIntoTexture(Texture2D texture)
        {
            if (texture.LoadImage(bytes)) texture.name = Path.GetFileNameWithoutExtension(new Uri(url).LocalPath);
        }

        public static string EscapeURL(string s) { return Net.Encode(s); }

        public void Dispose() { }
    }
}

namespace UnityEngine.Networking
{
    public class UnityWebRequestAsyncOperation : AsyncOperation { }

    public class DownloadHandler
    {
        internal Fetched result = new Fetched();
        internal byte[] data { get { return result.data; } }
        public string text { get { return Encoding.UTF8.GetString(result.data); } }
    }

    public class DownloadHandlerTexture : DownloadHandler
    {
        internal string url;

        public Texture2D texture
        {
            get
            {
                var tex = new Texture2D(2, 2) { name = Path.GetFileNameWithoutExtension(url.Split('?')[0]) };
                if (!tex.LoadImage(data)) throw new InvalidOperationException("Data is not a valid image");
                return tex;
            }
        }

        public static Texture2D GetContent(UnityWebRequest www) { return ((DownloadHandlerTexture)www.downloadHandler).texture; }
    }

    public static class UnityWebRequestTexture
    {
        public static UnityWebRequest GetTexture(string uri)
        {
            return new UnityWebRequest(uri, "GET", null) { downloadHandler = new DownloadHandlerTexture { url = uri } };
        }
    }

    public class UnityWebRequest : IDisposable
    {
        readonly byte[] body;
        Task task;

        readonly string url, method;
        public DownloadHandler downloadHandler { get; set; } = new DownloadHandler();

        internal UnityWebRequest(string url, string method, byte[] body)
        {
            this.url = url;
            this.method = method;
            this.body = body;
        }

        public static UnityWebRequest Post(string uri, WWWForm formData) { return new UnityWebRequest(uri, "POST", formData.data); }

        public static UnityWebRequest Post(string uri, string postData) { return new UnityWebRequest(uri, "POST", Encoding.UTF8.GetBytes(Net.Encode(postData))); }

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            var r = downloadHandler.result;
            task = Task.Run(() => Net.Fetch(r, method, url, body));
            return new UnityWebRequestAsyncOperation { task = task };
        }

        /// <summary>
        /// Every result property waits here up to 35 s for the fetch to finish; Unity's
        /// isNetworkError, isHttpError and error do not wait, and report the request's state so
        /// far.
        /// </summary>
        Fetched Result { get { task?.Wait(TimeSpan.FromSeconds(35)); return downloadHandler.result; } }

        public bool isNetworkError { get { return Result.networkError; } }
        public bool isHttpError { get { return Result.code >= 400; } }
        public string error { get { return Result.error; } }

        /// <summary>
        /// Empty here, so a running fetch goes on; Unity's Dispose aborts an unfinished request and
        /// releases it.
        /// </summary>
        public void Dispose() { }
    }
}
