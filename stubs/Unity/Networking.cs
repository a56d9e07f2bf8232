// Stand-in for Unity's UnityWebRequest: sends through HttpClient with the message handler the
// host sets (the game-server stand-in), so no run or test needs a network.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;

namespace UnityEngine.Networking
{
    public class UnityWebRequest : IDisposable
    {
        /// <summary>The handler every request goes through; the host sets it.</summary>
        public static HttpMessageHandler MessageHandler;

        readonly Dictionary<string, string> headers = new Dictionary<string, string>();
        public string url, method;
        public UploadHandler uploadHandler;
        /// <summary>
        /// Each request starts with a DownloadHandler here, so downloadHandler.text can be read on
        /// any request; Unity's constructor taking url and method attaches no download handler and
        /// leaves it null.
        /// </summary>
        public DownloadHandler downloadHandler = new DownloadHandler();
        public bool isDone { get; private set; }
        public bool isHttpError { get; private set; }
        public bool isNetworkError { get; private set; }
        public string error { get; private set; }
        public long responseCode { get; private set; }

        public UnityWebRequest(string url, string method) { this.url = url; this.method = method; }
        public static UnityWebRequest Get(string uri) => new UnityWebRequest(uri, "GET");
        public static UnityWebRequest Post(string uri, string postData) =>
            new UnityWebRequest(uri, "POST") { uploadHandler = new UploadHandlerRaw(Encoding.UTF8.GetBytes(Uri.EscapeDataString(postData))) };

        public void SetRequestHeader(string name, string value) => headers[name] = value;

        /// <summary>
        /// Sends and reads the whole response before returning, blocking the caller, so isDone is
        /// already true; Unity's send returns at once and finishes on later frames.
        /// </summary>
        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            var message = new HttpRequestMessage(new HttpMethod(method), url);
            if (uploadHandler != null)
            {
                message.Content = new ByteArrayContent(uploadHandler.data);
                message.Content.Headers.TryAddWithoutValidation("Content-Type", uploadHandler.contentType ?? "application/x-www-form-urlencoded");
            }
            foreach (var h in headers)
            {
                if (h.Key.Equals("Content-Type", StringComparison.OrdinalIgnoreCase) && message.Content != null)
                {
                    message.Content.Headers.Remove("Content-Type");
                    message.Content.Headers.TryAddWithoutValidation(h.Key, h.Value);
                }
                else message.Headers.TryAddWithoutValidation(h.Key, h.Value);
            }
            try
            {
                using var client = MessageHandler != null ? new HttpClient(MessageHandler, false) : new HttpClient();
                var response = client.SendAsync(message).GetAwaiter().GetResult();
                responseCode = (long)response.StatusCode;
                downloadHandler.text = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                if (!response.IsSuccessStatusCode)
                {
                    isHttpError = true;
                    error = "HTTP/1.1 " + responseCode + " " + response.ReasonPhrase;
                }
            }
            catch (Exception e)
            {
                isNetworkError = true;
                error = "Cannot connect to destination host: " + (e.InnerException ?? e).Message;
            }
            isDone = true;
            return new UnityWebRequestAsyncOperation { isDone = true, webRequest = this };
        }

        public void Dispose() { }
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation { public UnityWebRequest webRequest { get; internal set; } }

    public class UploadHandler : IDisposable
    {
        public byte[] data { get; protected set; }
        public string contentType;
        public void Dispose() { }
    }
    public class UploadHandlerRaw : UploadHandler { public UploadHandlerRaw(byte[] data) { this.data = data; } }
    public class DownloadHandler : IDisposable
    {
        public string text { get; internal set; } = "";
        public byte[] data => Encoding.UTF8.GetBytes(text);
        public void Dispose() { }
    }
}
