// Stand-in for UnityEngine.Networking.UnityWebRequest (the engine is not here): real HTTP through HttpClient (and file://), done on a later frame.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine.Networking
{
    public class UnityWebRequest : IDisposable
    {
        public enum Result
        {
            InProgress = 0,
            Success = 1,
            ConnectionError = 2,
            ProtocolError = 3,
            DataProcessingError = 4
        }

        public const string kHttpVerbGET = "GET";
        public const string kHttpVerbHEAD = "HEAD";
        public const string kHttpVerbPOST = "POST";
        public const string kHttpVerbPUT = "PUT";
        public const string kHttpVerbCREATE = "CREATE";
        public const string kHttpVerbDELETE = "DELETE";

        // what a finished transfer brought back (filled on a worker thread)
        private class Reply
        {
            public long Code;
            public byte[] Body;
            public string Error;
            public Dictionary<string, string> Headers;
        }

        private static readonly HttpClient client = new HttpClient(new HttpClientHandler { UseProxy = false }) { Timeout = Timeout.InfiniteTimeSpan };
        private static readonly List<UnityWebRequest> pending = new List<UnityWebRequest>();

        private readonly Dictionary<string, string> requestHeaders = new Dictionary<string, string>();
        private Dictionary<string, string> responseHeaders;
        private Task<Reply> transfer;
        private int sentFrame;
        private UnityWebRequestAsyncOperation operation;

        public UnityWebRequest() : this(null, kHttpVerbGET)
        {
        }

        public UnityWebRequest(string url) : this(url, kHttpVerbGET)
        {
        }

        public UnityWebRequest(string url, string method) : this(url, method, null, null)
        {
        }

        public UnityWebRequest(string url, string method, DownloadHandler downloadHandler, UploadHandler uploadHandler)
        {
            this.url = url;
            this.method = method;
            this.downloadHandler = downloadHandler;
            this.uploadHandler = uploadHandler;
        }

        public string url { get; set; }

        public Uri uri
        {
            get { return new Uri(this.url); }
            set { this.url = value.ToString(); }
        }

        public string method { get; set; }

        /// <summary>Seconds; 0 = no limit.</summary>
        public int timeout { get; set; }

        public DownloadHandler downloadHandler { get; set; }

        public UploadHandler uploadHandler { get; set; }

        public bool disposeDownloadHandlerOnDispose { get; set; } = true;

        public bool disposeUploadHandlerOnDispose { get; set; } = true;

        public bool chunkedTransfer { get; set; }

        public int redirectLimit { get; set; } = 32;

        public bool useHttpContinue { get; set; } = true;

        public bool isDone { get; private set; }

        public Result result { get; private set; } = Result.InProgress;

        public long responseCode { get; private set; }

        public string error { get; private set; }

        public bool isNetworkError
        {
            get { return this.result == Result.ConnectionError || this.result == Result.DataProcessingError; }
        }

        public bool isHttpError
        {
            get { return this.result == Result.ProtocolError; }
        }

        public bool isModifiable
        {
            get { return this.transfer == null; }
        }

        public float downloadProgress
        {
            get { return this.isDone ? 1f : 0f; }
        }

        public float uploadProgress
        {
            get { return this.isDone ? 1f : 0f; }
        }

        public ulong downloadedBytes
        {
            get { return this.downloadHandler == null || this.downloadHandler.data == null ? 0UL : (ulong)this.downloadHandler.data.Length; }
        }

        public ulong uploadedBytes
        {
            get { return this.uploadHandler == null || this.uploadHandler.data == null || !this.isDone ? 0UL : (ulong)this.uploadHandler.data.Length; }
        }

        /// <summary>Stand-in: requests sent and not yet completed by a frame.</summary>
        public static int PendingCount
        {
            get
            {
                lock (pending)
                {
                    return pending.Count;
                }
            }
        }

        #region Factories
        public static UnityWebRequest Get(string uri)
        {
            return new UnityWebRequest(uri, kHttpVerbGET, new DownloadHandlerBuffer(), null);
        }

        public static UnityWebRequest Delete(string uri)
        {
            return new UnityWebRequest(uri, kHttpVerbDELETE);
        }

        public static UnityWebRequest Head(string uri)
        {
            return new UnityWebRequest(uri, kHttpVerbHEAD);
        }

        /// <summary>A form-urlencoded POST of postData, as Unity sends it.</summary>
        public static UnityWebRequest Post(string uri, string postData)
        {
            UploadHandlerRaw upload = new UploadHandlerRaw(string.IsNullOrEmpty(postData) ? null : Encoding.UTF8.GetBytes(postData));
            upload.contentType = "application/x-www-form-urlencoded";
            return new UnityWebRequest(uri, kHttpVerbPOST, new DownloadHandlerBuffer(), upload);
        }

        public static UnityWebRequest Post(string uri, string postData, string contentType)
        {
            UnityWebRequest request = Post(uri, postData);
            request.uploadHandler.contentType = contentType;
            return request;
        }

        public static UnityWebRequest Put(string uri, string bodyData)
        {
            return Put(uri, Encoding.UTF8.GetBytes(bodyData ?? ""));
        }

        public static UnityWebRequest Put(string uri, byte[] bodyData)
        {
            return new UnityWebRequest(uri, kHttpVerbPUT, new DownloadHandlerBuffer(), new UploadHandlerRaw(bodyData));
        }

        public static string EscapeURL(string s)
        {
            return s == null ? null : WebUtility.UrlEncode(s);
        }

        public static string UnEscapeURL(string s)
        {
            return s == null ? null : WebUtility.UrlDecode(s);
        }
        #endregion

        #region Headers
        public void SetRequestHeader(string name, string value)
        {
            this.requestHeaders[name] = value;
        }

        public string GetRequestHeader(string name)
        {
            return this.requestHeaders.TryGetValue(name, out string value) ? value : null;
        }

        public string GetResponseHeader(string name)
        {
            if (this.responseHeaders == null)
            {
                return null;
            }
            foreach (KeyValuePair<string, string> pair in this.responseHeaders)
            {
                if (string.Equals(pair.Key, name, StringComparison.OrdinalIgnoreCase))
                {
                    return pair.Value;
                }
            }
            return null;
        }

        public Dictionary<string, string> GetResponseHeaders()
        {
            return this.responseHeaders;
        }
        #endregion

        #region Transfer
        /// <summary>Starts the transfer at once on a worker thread; the request is done on the next frame.</summary>
        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            if (this.operation != null)
            {
                throw new InvalidOperationException("UnityWebRequest has already been sent; its field cannot be altered");
            }
            this.operation = new UnityWebRequestAsyncOperation(this);
            this.sentFrame = Time.frameCount;
            string target = this.url;
            string verb = this.method ?? kHttpVerbGET;
            byte[] body = this.uploadHandler?.data;
            string contentType = this.uploadHandler?.contentType;
            Dictionary<string, string> headers = new Dictionary<string, string>(this.requestHeaders);
            int seconds = this.timeout;
            this.transfer = Task.Run(() => Transfer(target, verb, body, contentType, headers, seconds));
            lock (pending)
            {
                pending.Add(this);
            }
            return this.operation;
        }

        [Obsolete("Use SendWebRequest.")]
        public UnityWebRequestAsyncOperation Send()
        {
            return this.SendWebRequest();
        }

        public void Abort()
        {
            if (this.isDone || this.transfer == null)
            {
                return;
            }
            lock (pending)
            {
                pending.Remove(this);
            }
            this.Finish(new Reply { Error = "Request aborted" });
        }

        private static async Task<Reply> Transfer(string target, string verb, byte[] body, string contentType, Dictionary<string, string> headers, int seconds)
        {
            try
            {
                if (target != null && target.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
                {
                    string path = new Uri(target).LocalPath;
                    if (!File.Exists(path))
                    {
                        return new Reply { Error = "Cannot connect to destination host", Code = 0 };
                    }
                    return new Reply { Code = 200, Body = File.ReadAllBytes(path), Headers = new Dictionary<string, string>() };
                }
                using (HttpRequestMessage message = new HttpRequestMessage(new HttpMethod(verb), target))
                using (CancellationTokenSource cancel = new CancellationTokenSource(seconds > 0 ? TimeSpan.FromSeconds(seconds) : TimeSpan.FromSeconds(60)))
                {
                    if (body != null)
                    {
                        message.Content = new ByteArrayContent(body);
                        if (contentType != null)
                        {
                            message.Content.Headers.TryAddWithoutValidation("Content-Type", contentType);
                        }
                    }
                    foreach (KeyValuePair<string, string> header in headers)
                    {
                        if (!message.Headers.TryAddWithoutValidation(header.Key, header.Value))
                        {
                            if (message.Content == null)
                            {
                                message.Content = new ByteArrayContent(new byte[0]);
                            }
                            message.Content.Headers.Remove(header.Key);
                            message.Content.Headers.TryAddWithoutValidation(header.Key, header.Value);
                        }
                    }
                    using (HttpResponseMessage response = await client.SendAsync(message, cancel.Token).ConfigureAwait(false))
                    {
                        Reply reply = new Reply
                        {
                            Code = (long)response.StatusCode,
                            Body = await response.Content.ReadAsByteArrayAsync(cancel.Token).ConfigureAwait(false),
                            Headers = response.Headers.Concat(response.Content.Headers)
                                .GroupBy(h => h.Key).ToDictionary(g => g.Key, g => string.Join(", ", g.First().Value))
                        };
                        if (reply.Code >= 400)
                        {
                            reply.Error = "HTTP/1.1 " + reply.Code + " " + response.ReasonPhrase;
                        }
                        return reply;
                    }
                }
            }
            catch (OperationCanceledException)
            {
                return new Reply { Error = "Request timeout" };
            }
            catch (Exception e)
            {
                return new Reply { Error = e is HttpRequestException ? "Cannot connect to destination host" : e.Message };
            }
        }

        private void Finish(Reply reply)
        {
            this.responseCode = reply.Code;
            this.responseHeaders = reply.Headers;
            if (reply.Error != null && reply.Code < 400)
            {
                this.result = Result.ConnectionError;
                this.error = reply.Error;
            }
            else
            {
                this.result = reply.Code >= 400 ? Result.ProtocolError : Result.Success;
                this.error = reply.Error;
                if (this.downloadHandler != null)
                {
                    this.downloadHandler.Receive(reply.Body);
                }
            }
            this.isDone = true;
            this.operation?.Complete();
        }

        /// <summary>Engine: at the start of a frame, every request sent on an earlier frame completes (waiting for its transfer).</summary>
        internal static void CompletePending()
        {
            UnityWebRequest[] due;
            lock (pending)
            {
                due = pending.Where(r => r.sentFrame < Time.frameCount).ToArray();
                pending.RemoveAll(r => due.Contains(r));
            }
            foreach (UnityWebRequest request in due)
            {
                Reply reply;
                try
                {
                    reply = request.transfer.GetAwaiter().GetResult();
                }
                catch (Exception e)
                {
                    reply = new Reply { Error = e.Message };
                }
                try
                {
                    request.Finish(reply);
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
            }
        }

        internal static void ClearPending()
        {
            lock (pending)
            {
                pending.Clear();
            }
        }
        #endregion

        public void Dispose()
        {
            if (this.disposeDownloadHandlerOnDispose)
            {
                this.downloadHandler?.Dispose();
            }
            if (this.disposeUploadHandlerOnDispose)
            {
                this.uploadHandler?.Dispose();
            }
        }
    }
}
