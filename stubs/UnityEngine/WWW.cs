// Stand-in for Unity's WWW and WWWForm: a web request sent in the background (GET without a body, POST with a
// form's url-encoded fields or raw bytes and optional headers) that a coroutine yields on until it is done, then
// reads its text and error ("<code> <reason>" for an HTTP failure status, as Unity reports it). Only this machine
// is reached: a URL whose host is not a loopback address fails at once with Unity's connection error.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWWForm
    {
        private readonly StringBuilder m_fields = new StringBuilder();

        public void AddField(string fieldName, string value)
        {
            if (m_fields.Length > 0)
            {
                m_fields.Append('&');
            }
            m_fields.Append(Uri.EscapeDataString(fieldName)).Append('=').Append(Uri.EscapeDataString(value ?? ""));
        }

        public void AddField(string fieldName, int i)
        {
            AddField(fieldName, i.ToString());
        }

        /// <summary>The fields, url-encoded, as the request body.</summary>
        public byte[] data => Encoding.UTF8.GetBytes(m_fields.ToString());

        public Dictionary<string, string> headers => new Dictionary<string, string> { { "Content-Type", "application/x-www-form-urlencoded" } };
    }

    public class WWW : CustomYieldInstruction, IDisposable
    {
        private static readonly HttpClient s_client = new HttpClient();

        private readonly Task m_task;
        private string m_text = "";
        private string m_error;

        public WWW(string url) : this(url, null, null) { }

        public WWW(string url, WWWForm form) : this(url, form.data, form.headers) { }

        public WWW(string url, byte[] postData) : this(url, postData, null) { }

        public WWW(string url, byte[] postData, Dictionary<string, string> headers)
        {
            this.url = url;
            if (!Uri.TryCreate(url, UriKind.Absolute, out Uri uri) || !IsLoopback(uri))
            {
                m_error = "Cannot connect to destination host";
                m_task = Task.CompletedTask;
                return;
            }
            var request = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, uri);
            if (postData != null)
            {
                request.Content = new ByteArrayContent(postData);
            }
            if (headers != null)
            {
                foreach (KeyValuePair<string, string> header in headers)
                {
                    if (request.Content == null || !request.Content.Headers.TryAddWithoutValidation(header.Key, header.Value))
                    {
                        request.Headers.TryAddWithoutValidation(header.Key, header.Value);
                    }
                }
            }
            m_task = Send(request);
        }

        public string url { get; }

        public bool isDone => m_task.IsCompleted;

        public string text => isDone ? m_text : "";

        public byte[] bytes => Encoding.UTF8.GetBytes(text);

        /// <summary>Null when the request succeeded.</summary>
        public string error => isDone ? m_error : null;

        public override bool keepWaiting => !isDone;

        public void Dispose() { }

        private static bool IsLoopback(Uri uri)
        {
            return uri.IsLoopback || (IPAddress.TryParse(uri.Host.Trim('[', ']'), out IPAddress address) && IPAddress.IsLoopback(address));
        }

        private async Task Send(HttpRequestMessage request)
        {
            try
            {
                using (HttpResponseMessage response = await s_client.SendAsync(request).ConfigureAwait(false))
                {
                    m_text = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    if (!response.IsSuccessStatusCode)
                    {
                        m_error = (int)response.StatusCode + " " + response.ReasonPhrase;
                    }
                }
            }
            catch (Exception e)
            {
                m_error = e.InnerException?.Message ?? e.Message;
            }
        }
    }
}
