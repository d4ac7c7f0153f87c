// Stands in for part of the Unity engine: WWW, WWWForm and UnityWebRequest, doing real HTTP posts to the server named by GAME_SERVER.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
    /// <summary>
    /// Turns Unity-style form posts into real HTTP posts. WWWForm encodes the fields, and
    /// HttpStandIn.Post redirects the URL and sends it on one shared HttpClient while counting
    /// pending requests. WWW and UnityWebRequest each report done once a continuation stores the
    /// finished reply.
    /// </summary>
    public class WWWForm
    {
        private readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

        public void AddField(string fieldName, string value)
        {
            fields.Add(new KeyValuePair<string, string>(fieldName, value ?? ""));
        }

        // application/x-www-form-urlencoded, in the order the fields were added.
        public byte[] data
        {
            get
            {
                StringBuilder text = new StringBuilder();
                foreach (KeyValuePair<string, string> pair in fields)
                {
                    if (text.Length > 0)
                    {
                        text.Append('&');
                    }
                    text.Append(WebUtility.UrlEncode(pair.Key)).Append('=').Append(WebUtility.UrlEncode(pair.Value));
                }
                return Encoding.UTF8.GetBytes(text.ToString());
            }
        }
    }

    // What a finished request answered.
    internal class HttpReply
    {
        public bool networkError;
        public int code;
        public string error;
        public string text = "";
    }

    // Every request goes to the server named by the environment variable GAME_SERVER (scheme, host and port;
    // the URL's path and query are kept). Without it a request fails at once, as with no network.
    public static class HttpStandIn
    {
        private static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };
        private static int pending;

        // Requests started and not yet answered.
        public static int Pending
        {
            get { return Volatile.Read(ref pending); }
        }

        internal static Task<HttpReply> Post(string url, WWWForm form)
        {
            string server = Environment.GetEnvironmentVariable("GAME_SERVER");
            if (string.IsNullOrEmpty(server))
            {
                return Task.FromResult(new HttpReply { networkError = true, error = "Cannot resolve destination host" });
            }
            Uri target;
            try
            {
                Uri host = new Uri(server);
                target = new UriBuilder(new Uri(url)) { Scheme = host.Scheme, Host = host.Host, Port = host.Port }.Uri;
            }
            catch (UriFormatException e)
            {
                return Task.FromResult(new HttpReply { networkError = true, error = e.Message });
            }
            Interlocked.Increment(ref pending);
            return Send(target, form);
        }

        private static async Task<HttpReply> Send(Uri target, WWWForm form)
        {
            try
            {
                ByteArrayContent body = new ByteArrayContent(form != null ? form.data : new byte[0]);
                body.Headers.ContentType = new MediaTypeHeaderValue("application/x-www-form-urlencoded");
                using (HttpResponseMessage response = await client.PostAsync(target, body).ConfigureAwait(false))
                {
                    HttpReply reply = new HttpReply();
                    reply.code = (int)response.StatusCode;
                    reply.text = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    if (!response.IsSuccessStatusCode)
                    {
                        reply.error = reply.code + " " + response.ReasonPhrase;
                    }
                    return reply;
                }
            }
            catch (Exception e) when (e is HttpRequestException || e is TaskCanceledException)
            {
                return new HttpReply { networkError = true, error = e is TaskCanceledException ? "Request timeout" : e.Message };
            }
            finally
            {
                Interlocked.Decrement(ref pending);
            }
        }
    }

    // A coroutine that yields it waits until the reply is in.
    public class WWW : CustomYieldInstruction
    {
        private volatile HttpReply reply;

        public WWW(string url, WWWForm form)
        {
            HttpStandIn.Post(url, form).ContinueWith(task => reply = task.Result, TaskContinuationOptions.ExecuteSynchronously);
        }

        public bool isDone
        {
            get { return reply != null; }
        }

        public override bool keepWaiting
        {
            get { return !isDone; }
        }

        // null while running and on success; the failure or the HTTP status otherwise.
        public string error
        {
            get { return reply?.error; }
        }

        public string text
        {
            get { return reply != null ? reply.text : ""; }
        }
    }
}

namespace UnityEngine.Networking
{
    public class DownloadHandler
    {
        public string text { get; internal set; } = "";
    }

    // Done when its request has its reply.
    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        private readonly UnityWebRequest request;

        internal UnityWebRequestAsyncOperation(UnityWebRequest request)
        {
            this.request = request;
        }

        public override bool isDone
        {
            get { return request.isDone; }
        }
    }

    public class UnityWebRequest : IDisposable
    {
        private readonly string url;
        private readonly WWWForm form;
        private volatile HttpReply reply;
        private UnityWebRequestAsyncOperation operation;

        private UnityWebRequest(string url, WWWForm form)
        {
            this.url = url;
            this.form = form;
            downloadHandler = new DownloadHandler();
        }

        public static UnityWebRequest Post(string uri, WWWForm formData)
        {
            return new UnityWebRequest(uri, formData);
        }

        public DownloadHandler downloadHandler { get; set; }

        /// <summary>
        /// Calling this again returns the first operation without sending anything, unlike Unity,
        /// which throws InvalidOperationException when a request is sent twice.
        /// </summary>
        public UnityWebRequestAsyncOperation Send()
        {
            if (operation == null)
            {
                operation = new UnityWebRequestAsyncOperation(this);
                HttpStandIn.Post(url, form).ContinueWith(task =>
                {
                    if (downloadHandler != null)
                    {
                        downloadHandler.text = task.Result.text;
                    }
                    reply = task.Result;
                }, TaskContinuationOptions.ExecuteSynchronously);
            }
            return operation;
        }

        public bool isDone
        {
            get { return reply != null; }
        }

        public bool isNetworkError
        {
            get { return reply != null && reply.networkError; }
        }

        public string error
        {
            get { return reply?.error; }
        }

        /// <summary>
        /// This does nothing in this stub, unlike Unity, where Dispose releases the request's
        /// underlying resources.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
