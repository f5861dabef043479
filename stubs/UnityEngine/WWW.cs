// Stands in for the engine's WWW/WWWForm: real HTTP that only ever reaches this machine (services' hosts go to WWW.servicesAddress).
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
        readonly List<KeyValuePair<string, string>> m_fields = new List<KeyValuePair<string, string>>();

        public void AddField(string fieldName, string value) { m_fields.Add(new KeyValuePair<string, string>(fieldName, value ?? "")); }
        public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString()); }

        // application/x-www-form-urlencoded
        public byte[] data
        {
            get
            {
                var sb = new StringBuilder();
                foreach (var f in m_fields)
                    sb.Append(sb.Length > 0 ? "&" : "").Append(WebUtility.UrlEncode(f.Key)).Append('=').Append(WebUtility.UrlEncode(f.Value));
                return Encoding.UTF8.GetBytes(sb.ToString());
            }
        }
    }

    public class WWW
    {
        // Where requests to any host but this machine go (same path and query); from NINJAWIZARD_SERVICES, e.g. "http://127.0.0.1:8090".
        public static string servicesAddress = Environment.GetEnvironmentVariable("NINJAWIZARD_SERVICES");

        static readonly HttpClient s_client = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false, UseProxy = false }) { Timeout = TimeSpan.FromSeconds(30) };

        volatile bool m_isDone;
        byte[] m_bytes = new byte[0];
        string m_error;

        public string url { get; private set; }
        public bool isDone { get { return m_isDone; } }
        public string error { get { return m_isDone ? m_error : null; } }
        public byte[] bytes { get { return m_isDone ? m_bytes : new byte[0]; } }
        public string text { get { return Encoding.UTF8.GetString(bytes); } }
        /// <summary>
        /// Always a new 2x2 texture that ignores the downloaded bytes; Unity decodes the image from
        /// them.
        /// </summary>
        public Texture2D texture { get { return new Texture2D(2, 2); } }

        public WWW(string url) : this(url, (WWWForm)null) { }

        public WWW(string url, WWWForm form)
        {
            this.url = url;
            Uri target;
            string refusal = Route(url, out target);
            if (refusal != null) { m_error = refusal; m_isDone = true; return; }
            byte[] body = form == null ? null : form.data;
            Task.Run(() => Send(target, body));
        }

        static bool IsLocal(Uri u) { return u.IsLoopback && (u.Host == "127.0.0.1" || u.Host == "localhost"); }

        // Keeps 127.0.0.1/localhost as is, sends every other host to servicesAddress, refuses what would leave this machine.
        static string Route(string url, out Uri target)
        {
            target = null;
            Uri u;
            if (!Uri.TryCreate(url, UriKind.Absolute, out u) || (u.Scheme != "http" && u.Scheme != "https")) return "malformed url: " + url;
            if (IsLocal(u)) { target = u; return null; }
            if (string.IsNullOrEmpty(servicesAddress)) return "unreachable: no services address set";
            Uri s;
            if (!Uri.TryCreate(servicesAddress, UriKind.Absolute, out s) || !IsLocal(s)) return "unreachable: services address is not this machine: " + servicesAddress;
            target = new Uri(s, u.PathAndQuery);
            return null;
        }

        async Task Send(Uri target, byte[] body)
        {
            try
            {
                var request = new HttpRequestMessage(body == null ? HttpMethod.Get : HttpMethod.Post, target);
                if (body != null)
                {
                    request.Content = new ByteArrayContent(body);
                    request.Content.Headers.TryAddWithoutValidation("Content-Type", "application/x-www-form-urlencoded");
                }
                using (HttpResponseMessage response = await s_client.SendAsync(request))
                {
                    m_bytes = await response.Content.ReadAsByteArrayAsync();
                    if (!response.IsSuccessStatusCode) m_error = (int)response.StatusCode + " " + response.ReasonPhrase;
                }
            }
            catch (Exception e)
            {
                m_error = e.Message;
            }
            m_isDone = true;
        }
    }
}
