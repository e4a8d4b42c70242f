// Stand-in for UnityEngine.Networking.UnityWebRequest (the engine is not here): real HTTP through HttpClient (and file://), done on a later frame.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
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

        // what a finished transfer brought back (filled on a worker thread)
        private class Reply
        {
            public long Code;
            public byte[] Body;
            public string Error;
        }

        private static readonly HttpClient client = new HttpClient(new HttpClientHandler { UseProxy = false }) { Timeout = Timeout.InfiniteTimeSpan };
        private static readonly List<UnityWebRequest> pending = new List<UnityWebRequest>();

        private Task<Reply> transfer;
        private int sentFrame;
        private UnityWebRequestAsyncOperation operation;

        public UnityWebRequest() : this(null, kHttpVerbGET)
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

        public string method { get; set; }

        public DownloadHandler downloadHandler { get; set; }

        public UploadHandler uploadHandler { get; set; }

        public Result result { get; private set; } = Result.InProgress;

        public string error { get; private set; }

        public bool isNetworkError
        {
            get { return this.result == Result.ConnectionError || this.result == Result.DataProcessingError; }
        }

        public bool isHttpError
        {
            get { return this.result == Result.ProtocolError; }
        }

        #region Factories
        public static UnityWebRequest Get(string uri)
        {
            return new UnityWebRequest(uri, kHttpVerbGET, new DownloadHandlerBuffer(), null);
        }

        public static string EscapeURL(string s)
        {
            return s == null ? null : WebUtility.UrlEncode(s);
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
            this.operation = new UnityWebRequestAsyncOperation();
            this.sentFrame = Time.frameCount;
            string target = this.url;
            string verb = this.method ?? kHttpVerbGET;
            byte[] body = this.uploadHandler?.data;
            string contentType = this.uploadHandler?.contentType;
            this.transfer = Task.Run(() => Transfer(target, verb, body, contentType));
            lock (pending)
            {
                pending.Add(this);
            }
            return this.operation;
        }

        private static async Task<Reply> Transfer(string target, string verb, byte[] body, string contentType)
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
                    return new Reply { Code = 200, Body = File.ReadAllBytes(path) };
                }
                // Every HTTP transfer here is cancelled after 60 seconds and reported as "Request
                // timeout", while Unity's timeout defaults to 0, which means no limit.
                using (HttpRequestMessage message = new HttpRequestMessage(new HttpMethod(verb), target))
                using (CancellationTokenSource cancel = new CancellationTokenSource(TimeSpan.FromSeconds(60)))
                {
                    if (body != null)
                    {
                        message.Content = new ByteArrayContent(body);
                        if (contentType != null)
                        {
                            message.Content.Headers.TryAddWithoutValidation("Content-Type", contentType);
                        }
                    }
                    using (HttpResponseMessage response = await client.SendAsync(message, cancel.Token).ConfigureAwait(false))
                    {
                        Reply reply = new Reply
                        {
                            Code = (long)response.StatusCode,
                            Body = await response.Content.ReadAsByteArrayAsync(cancel.Token).ConfigureAwait(false)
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
                    // GetResult makes the frame wait until the transfer ends, for HTTP at most
                    // about 60 seconds, whereas Unity never blocks the main thread waiting for a
                    // request.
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
        #endregion

        public void Dispose()
        {
            this.downloadHandler?.Dispose();
            this.uploadHandler?.Dispose();
        }
    }
}
