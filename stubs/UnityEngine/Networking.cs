// Part of the Unity engine stand-in (see Object.cs): web requests, handed on to HttpClient. Only
// loopback addresses are reached; a request to any other fails at once as a network error, with
// nothing sent.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine.Networking
{
    public class DownloadHandler
    {
        public string text { get; internal set; } = string.Empty;
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        internal Task task;

        public override bool isDone => task == null || task.IsCompleted;
    }

    public class UnityWebRequest : IDisposable
    {
        static readonly HttpClient client = new HttpClient();
        readonly Dictionary<string, string> requestHeaders = new Dictionary<string, string>();
        readonly Dictionary<string, string> responseHeaders = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        byte[] body;

        public string url { get; set; }
        public string method { get; set; } = "GET";
        public DownloadHandler downloadHandler { get; } = new DownloadHandler();
        public long responseCode { get; private set; }
        public string error { get; private set; }
        public bool isNetworkError { get; private set; }
        public bool isHttpError => responseCode >= 400;

        public static UnityWebRequest Put(string uri, string bodyData) =>
            new UnityWebRequest { url = uri, method = "PUT", body = Encoding.UTF8.GetBytes(bodyData) };

        public void SetRequestHeader(string name, string value) => requestHeaders[name] = value;

        public string GetResponseHeader(string name) => responseHeaders.TryGetValue(name, out string value) ? value : null;

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            if (!Uri.TryCreate(url, UriKind.Absolute, out Uri uri) || !(uri.IsLoopback || (IPAddress.TryParse(uri.Host, out IPAddress address) && IPAddress.IsLoopback(address))))
            {
                Fail("Cannot connect to destination host");
                // The error is set before SendWebRequest returns, and this operation has no task,
                // so it is done at once; Unity reports a failed connection only after the request
                // has run.
                return new UnityWebRequestAsyncOperation();
            }
            return new UnityWebRequestAsyncOperation { task = Send(uri) };
        }

        async Task Send(Uri uri)
        {
            var request = new HttpRequestMessage(new HttpMethod(method), uri) { Content = new ByteArrayContent(body ?? new byte[0]) };
            foreach (KeyValuePair<string, string> header in requestHeaders)
                if (!request.Headers.TryAddWithoutValidation(header.Key, header.Value))
                    request.Content.Headers.TryAddWithoutValidation(header.Key, header.Value);
            try
            {
                using (HttpResponseMessage response = await client.SendAsync(request))
                {
                    foreach (var header in response.Headers)
                        responseHeaders[header.Key] = string.Join(", ", header.Value);
                    downloadHandler.text = await response.Content.ReadAsStringAsync();
                    responseCode = (long)response.StatusCode;
                    if (isHttpError)
                        error = "HTTP/1.1 " + responseCode + " " + response.ReasonPhrase;
                }
            }
            catch (HttpRequestException e)
            {
                Fail(e.Message);
            }
        }

        /// <summary>
        /// The answer is read and released in Send, so nothing is left to release here.
        /// </summary>
        public void Dispose() { }

        void Fail(string message)
        {
            isNetworkError = true;
            error = message;
        }
    }
}
