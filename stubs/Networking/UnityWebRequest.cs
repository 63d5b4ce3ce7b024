// Stand-in for UnityEngine.Networking's UnityWebRequest and its handlers: real HTTP through .NET's HttpClient, done on a later frame.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using System.Web;

namespace UnityEngine.Networking
{
    public class UnityWebRequest : IDisposable
    {
        static readonly HttpClient client = new HttpClient();
        readonly Dictionary<string, string> headers = new Dictionary<string, string>();
        byte[] body;
        public string url, method;
        public UploadHandler uploadHandler;
        public DownloadHandler downloadHandler;
        public long responseCode { get; private set; }
        public string error { get; private set; }
        public bool isNetworkError { get; private set; }
        public bool isHttpError => responseCode >= 400;

        public UnityWebRequest(string url, string method) { this.url = url; this.method = method; }

        public void SetRequestHeader(string name, string value) => headers[name] = value;

        public static string EscapeURL(string s) => HttpUtility.UrlEncode(s);

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            var op = new UnityWebRequestAsyncOperation();
            var task = Send();
            Action poll = null;
            poll = () =>
            {
                if (!task.IsCompleted) return;
                EngineLoop.OnFrame -= poll;
                if (downloadHandler != null && body != null) { downloadHandler.data = body; downloadHandler.isDone = true; }
                op.Complete();
            };
            EngineLoop.OnFrame += poll;
            return op;
        }

        /// <summary>
        /// A failure that throws sets error to the .NET exception's message, not to the fixed error
        /// texts Unity reports.
        /// </summary>
        async Task Send()
        {
            try
            {
                var msg = new HttpRequestMessage(new HttpMethod(method), url);
                if (uploadHandler != null) msg.Content = new ByteArrayContent(uploadHandler.data);
                foreach (var h in headers)
                    if (!msg.Headers.TryAddWithoutValidation(h.Key, h.Value)) msg.Content?.Headers.TryAddWithoutValidation(h.Key, h.Value);
                using var res = await client.SendAsync(msg);
                body = await res.Content.ReadAsByteArrayAsync();
                responseCode = (long)res.StatusCode;
                if (isHttpError) error = $"HTTP/1.1 {responseCode} {res.ReasonPhrase}";
            }
            catch (Exception e) { isNetworkError = true; error = e.Message; }
        }

        // Unity frees the request's native buffers here; this stand-in holds none.
        public void Dispose() { }
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation { }

    public class UploadHandler { public byte[] data { get; protected set; } }

    public class UploadHandlerRaw : UploadHandler { public UploadHandlerRaw(byte[] data) { this.data = data; } }

    public class DownloadHandler
    {
        public byte[] data { get; internal set; }
        public bool isDone { get; internal set; }
        public string text => data == null ? "" : Encoding.UTF8.GetString(data);
    }

    public class DownloadHandlerBuffer : DownloadHandler { }
}
