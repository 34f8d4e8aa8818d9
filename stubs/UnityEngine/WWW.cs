// Stand-in for the Unity engine's WWW and WWWForm (UnityEngine): a request that starts when made and
// finishes by itself on a background task. http/https go through one shared HttpClient (GET, or POST of a
// form or of raw bytes with headers) and fail at once while Application.internetReachability is NotReachable;
// file:// URLs and plain absolute paths read local files.
using System;
using System.Collections;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW : IDisposable
    {
        /// <summary>
        /// Every request here ends after HttpClient's default 100-second timeout, which Unity's WWW
        /// does not have; the resulting TaskCanceledException is an OperationCanceledException, so
        /// it is reported as "Request aborted".
        /// </summary>
        static readonly HttpClient http = new HttpClient();
        readonly CancellationTokenSource cancel = new CancellationTokenSource();
        byte[] data;
        string failure;
        volatile bool done;
        Texture2D decoded;
        readonly string address;

        public WWW(string url) : this(url, null, null, null) { }

        public WWW(string url, WWWForm form) : this(url, form.data, null, "application/x-www-form-urlencoded") { }

        public WWW(string url, byte[] postData, Hashtable headers) : this(url, postData, headers, null) { }

        WWW(string url, byte[] body, Hashtable headers, string contentType)
        {
            address = url;
            // Reachability is read only once, when the request is made; Unity's WWW does not check
            // it at all.
            bool offline = Application.internetReachability == NetworkReachability.NotReachable;
            Task.Run(() => Fetch(url, body, headers, contentType, offline));
        }

        public bool isDone => done;
        public string error => failure;
        public byte[] bytes => done && data != null ? data : new byte[0];

        // UTF-8, without a byte order mark.
        public string text
        {
            get
            {
                byte[] b = bytes;
                int skip = b.Length >= 3 && b[0] == 0xEF && b[1] == 0xBB && b[2] == 0xBF ? 3 : 0;
                return Encoding.UTF8.GetString(b, skip, b.Length - skip);
            }
        }

        // The downloaded PNG or JPEG; null when it is not an image.
        public Texture2D texture
        {
            get
            {
                // The image is decoded once and the same Texture2D is returned on later reads.
                // Unity's WWW makes a new texture on each read and, for data that is not an image,
                // gives a small placeholder picture instead of null.
                if (decoded == null && done && data != null)
                {
                    try
                    {
                        var img = StbImageSharp.ImageResult.FromMemory(data, StbImageSharp.ColorComponents.RedGreenBlueAlpha);
                        decoded = Texture2D.FromRgba(img.Data, img.Width, img.Height);
                    }
                    catch (Exception e) { Debug.LogError("WWW.texture: cannot decode " + address + ": " + e.Message); }
                }
                return decoded;
            }
        }

        public void Dispose() => cancel.Cancel();

        async Task Fetch(string url, byte[] body, Hashtable headers, string contentType, bool offline)
        {
            try
            {
                if (url.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || url.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
                {
                    if (offline) throw new HttpRequestException("Cannot resolve destination host (no network)");
                    using (HttpRequestMessage req = new HttpRequestMessage(body == null ? HttpMethod.Get : HttpMethod.Post, url))
                    {
                        if (body != null)
                        {
                            req.Content = new ByteArrayContent(body);
                            if (contentType != null) req.Content.Headers.TryAddWithoutValidation("Content-Type", contentType);
                        }
                        if (headers != null)
                            foreach (DictionaryEntry h in headers)
                            {
                                string k = h.Key.ToString(), v = Convert.ToString(h.Value);
                                if (!req.Headers.TryAddWithoutValidation(k, v) && req.Content != null)
                                {
                                    req.Content.Headers.Remove(k);
                                    req.Content.Headers.TryAddWithoutValidation(k, v);
                                }
                            }
                        using (HttpResponseMessage res = await http.SendAsync(req, cancel.Token))
                        {
                            data = await res.Content.ReadAsByteArrayAsync(cancel.Token);
                            if (!res.IsSuccessStatusCode) failure = (int)res.StatusCode + " " + res.ReasonPhrase;
                        }
                    }
                }
                else
                {
                    string path = url.StartsWith("file://", StringComparison.OrdinalIgnoreCase) ? url.Substring(7) : url;
                    if (!Path.IsPathRooted(path)) throw new IOException("unsupported URL: " + url);
                    data = await File.ReadAllBytesAsync(path, cancel.Token);
                }
            }
            catch (OperationCanceledException) { failure = "Request aborted"; }
            catch (Exception e) { failure = e.InnerException != null ? e.Message + " " + e.InnerException.Message : e.Message; }
            done = true;
        }
    }

    // Fields encoded as application/x-www-form-urlencoded (UTF-8).
    public class WWWForm
    {
        readonly StringBuilder fields = new StringBuilder();

        public void AddField(string fieldName, string value)
        {
            if (fields.Length > 0) fields.Append('&');
            fields.Append(Uri.EscapeDataString(fieldName)).Append('=').Append(Uri.EscapeDataString(value ?? ""));
        }

        public void AddField(string fieldName, int i) => AddField(fieldName, i.ToString());

        public byte[] data => Encoding.UTF8.GetBytes(fields.ToString());
    }
}
