namespace com.bribevex.SDK.Http
{
    using System;
    using System.Collections.Generic;
    using System.Net.Http;
    using System.Net.Http.Headers;
    using System.Threading;
    using System.Threading.Tasks;

    using com.bribevex.Common;

    /// <summary>
    /// Sends requests as HTTP POSTs in the background and buffers the replies in arrival order,
    /// each tagged with its request's type, until RedPacketManager.Update reads them.
    /// A failed or timed-out request is reported through errorHandlerAction on the main thread,
    /// from HasBufferedMessage.
    /// </summary>
    public class NetworkManager
    {
        public static event Action errorHandlerAction;

        private static readonly object locker = new object();

        private static readonly Queue<Message> bufferedMessages = new Queue<Message>();

        private static HttpClient httpClient;

        // Unreported failures (reasons), and the count of requests sent but not yet answered
        private static readonly Queue<string> errors = new Queue<string>();

        private static int sendingCount;

        private static int longestTimeout;

        public static void Init()
        {
            lock (locker)
            {
                if (httpClient == null)
                {
                    httpClient = new HttpClient { Timeout = Timeout.InfiniteTimeSpan };
                }
            }
        }

        /// <summary>
        /// POSTs body to url; the reply is buffered as a Message of this type, or counted as an error
        /// when the request fails, answers with a non-success status or takes longer than timeout ms.
        /// </summary>
        public static void SendMessage(string url, string type, byte[] body, int timeout)
        {
            Init();
            lock (locker)
            {
                sendingCount++;
                longestTimeout = Math.Max(longestTimeout, timeout);
            }
            Task.Run(async () =>
            {
                Message message = null;
                string error = null;
                try
                {
                    using (var cancel = new CancellationTokenSource(timeout))
                    {
                        var content = new ByteArrayContent(body);
                        content.Headers.ContentType = new MediaTypeHeaderValue("application/json") { CharSet = "utf-8" };
                        using (HttpResponseMessage response = await httpClient.PostAsync(url, content, cancel.Token))
                        {
                            if (response.IsSuccessStatusCode)
                            {
                                message = new Message { Type = type, Payload = await response.Content.ReadAsByteArrayAsync(cancel.Token) };
                            }
                            else
                            {
                                error = "HTTP " + (int)response.StatusCode;
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    error = e.Message;
                }
                lock (locker)
                {
                    sendingCount--;
                    if (message != null)
                    {
                        bufferedMessages.Enqueue(message);
                    }
                    else
                    {
                        errors.Enqueue(type + " " + url + ": " + error);
                    }
                    Monitor.PulseAll(locker);
                }
            });
        }

        /// <summary>
        /// Reports the failures since the last call through errorHandlerAction. When nothing has
        /// arrived yet but requests are out, it waits for the next one to end (at most the longest
        /// timeout), so a reply is read on the frame after its request however fast frames run.
        /// </summary>
        public static bool HasBufferedMessage()
        {
            List<string> failed = new List<string>();
            bool hasMessage;
            lock (locker)
            {
                if (bufferedMessages.Count == 0 && errors.Count == 0 && sendingCount > 0)
                {
                    Monitor.Wait(locker, longestTimeout + 1000);
                }
                failed.AddRange(errors);
                errors.Clear();
                hasMessage = bufferedMessages.Count > 0;
            }
            foreach (string error in failed)
            {
                LogManager.LogWarning("request failed: " + error);
                errorHandlerAction?.Invoke();
            }
            return hasMessage;
        }

        public static Message GetBufferedMessage()
        {
            lock (locker)
            {
                return bufferedMessages.Count > 0 ? bufferedMessages.Dequeue() : null;
            }
        }
    }
}
