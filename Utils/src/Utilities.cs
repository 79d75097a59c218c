using System;
using System.Drawing;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Utils
{
    /// <summary>
    /// Helpers shared by the components: ids, hashes, images, fonts and plain HTTP calls.
    /// </summary>
    public static class Utilities
    {
        private const int DEFAULT_TIMEOUT = 30000;
        private static readonly DateTime UnixEpoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        #region Ids, hashes and encryption

        /// <summary>A new unique id: 32 lower-case hex digits, no dashes.</summary>
        public static string GenerateId()
        {
            return Guid.NewGuid().ToString("N");
        }

        /// <summary>MD5 of the UTF-8 text as 32 lower-case hex digits.</summary>
        public static string MD5c(string text)
        {
            using (var md5 = MD5.Create())
            {
                var hash = md5.ComputeHash(Encoding.UTF8.GetBytes(text ?? string.Empty));
                var sb = new StringBuilder(hash.Length * 2);
                foreach (var b in hash)
                    sb.Append(b.ToString("x2"));
                return sb.ToString();
            }
        }

        /// <summary>Whole seconds since 1970-01-01 UTC.</summary>
        public static long DateTimeToUnixTimestamp(DateTime dateTime)
        {
            return (long)(dateTime.ToUniversalTime() - UnixEpoch).TotalSeconds;
        }

        /// <summary>
        /// Rijndael with 256-bit key and block (CBC, PKCS7), key and IV taken from the UTF-8 text
        /// padded with zeros to 32 bytes; Base64 output.
        /// </summary>
        public static string EncryptRJ256(string key, string iv, string text)
        {
            using (var rijndael = new RijndaelManaged { KeySize = 256, BlockSize = 256, Mode = CipherMode.CBC })
            using (var encryptor = rijndael.CreateEncryptor(To32Bytes(key), To32Bytes(iv)))
            {
                var plain = Encoding.UTF8.GetBytes(text);
                return Convert.ToBase64String(encryptor.TransformFinalBlock(plain, 0, plain.Length));
            }
        }

        private static byte[] To32Bytes(string text)
        {
            var bytes = new byte[32];
            var src = Encoding.UTF8.GetBytes(text);
            Buffer.BlockCopy(src, 0, bytes, 0, Math.Min(src.Length, bytes.Length));
            return bytes;
        }

        #endregion

        #region Files and images

        public static Stream GenerateStreamFromString(string text)
        {
            return new MemoryStream(Encoding.UTF8.GetBytes(text));
        }

        /// <summary>True when both files exist and hold the same bytes.</summary>
        public static bool AreFileEqual(string path1, string path2)
        {
            if (!File.Exists(path1) || !File.Exists(path2))
                return false;
            if (new FileInfo(path1).Length != new FileInfo(path2).Length)
                return false;

            using (var s1 = File.OpenRead(path1))
            using (var s2 = File.OpenRead(path2))
            {
                int b1;
                do
                {
                    b1 = s1.ReadByte();
                    if (b1 != s2.ReadByte())
                        return false;
                } while (b1 != -1);
            }
            return true;
        }

        /// <summary>
        /// Loads an image into memory, so the file is not kept locked while the image lives.
        /// </summary>
        public static Image ReadImage(string path)
        {
            using (var stream = new MemoryStream(File.ReadAllBytes(path)))
            using (var image = Image.FromStream(stream))
                return new Bitmap(image);
        }

        public static Image resizeImage(Image image, Size size)
        {
            return new Bitmap(image, size);
        }

        #endregion

        #region Fonts

        /// <summary>
        /// True when a font of that family can be made at the control's font size, i.e. the system
        /// does not substitute another family for it.
        /// </summary>
        public static bool IsFontInstalled(Control control, string fontName)
        {
            using (var font = new Font(fontName, control.Font.Size))
                return string.Equals(font.Name, fontName, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Gives every child control, at any depth, the control's font family, keeping each child's
        /// size and style.
        /// </summary>
        public static void UpdateFont(Control control)
        {
            foreach (Control child in control.Controls)
            {
                if (child.Font.FontFamily.Name != control.Font.FontFamily.Name)
                    child.Font = new Font(control.Font.FontFamily, child.Font.Size, child.Font.Style);
                UpdateFont(child);
            }
        }

        /// <summary>
        /// UpdateFont, then the same family for the items of every tool strip and menu in the tree.
        /// </summary>
        public static void UpdateFontExt(Control control)
        {
            UpdateFont(control);
            UpdateToolStripFonts(control, control.Font.FontFamily);
        }

        private static void UpdateToolStripFonts(Control control, FontFamily family)
        {
            if (control is ToolStrip strip)
                foreach (ToolStripItem item in strip.Items)
                    item.Font = new Font(family, item.Font.Size, item.Font.Style);
            if (control.ContextMenuStrip != null)
                UpdateToolStripFonts(control.ContextMenuStrip, family);
            foreach (Control child in control.Controls)
                UpdateToolStripFonts(child, family);
        }

        /// <summary>Sets the control's own font, family, size and style, on every child at any depth.</summary>
        public static void OverwriteFontDeep(Control control)
        {
            foreach (Control child in control.Controls)
            {
                child.Font = control.Font;
                OverwriteFontDeep(child);
            }
        }

        #endregion

        #region HTTP

        /// <summary>GET; returns the body, or null on failure with the error text in error.</summary>
        public static string HttpGet(string uri, string username, string password, int timeout, out string error)
        {
            return HttpRequest("GET", uri, username, password, timeout, false, null, null, null, out error);
        }

        /// <summary>GET sharing a cookie jar; returns the body, or null on failure.</summary>
        public static string HttpGet(string uri, string username, string password, int timeout, CookieContainer cookies)
        {
            return HttpRequest("GET", uri, username, password, timeout, false, null, null, cookies, out _);
        }

        /// <summary>
        /// Starts a GET and returns at once; the callback gets the request as AsyncState and ends it
        /// with EndGetResponse.
        /// </summary>
        public static IAsyncResult HttpGet(string uri, AsyncCallback callback)
        {
            var request = (HttpWebRequest)WebRequest.Create(uri);
            return request.BeginGetResponse(callback, request);
        }

        /// <summary>
        /// POST; returns the body, or null on failure. message holds the response headers on
        /// success and the error text on failure.
        /// </summary>
        public static string HttpPost(string uri, string username, string password, int timeout, bool keepAlive,
            string content, string contentType, CookieContainer cookies, out string message)
        {
            return HttpRequest("POST", uri, username, password, timeout, keepAlive, content, contentType, cookies, out message);
        }

        public static string HttpPost(string uri, string username, string password, int timeout, bool keepAlive,
            string content, string contentType, out string message)
        {
            return HttpRequest("POST", uri, username, password, timeout, keepAlive, content, contentType, null, out message);
        }

        public static string HttpPut(string uri, string username, string password, int timeout, bool keepAlive,
            string content, string contentType, CookieContainer cookies, out string message)
        {
            return HttpRequest("PUT", uri, username, password, timeout, keepAlive, content, contentType, cookies, out message);
        }

        /// <summary>GET whose outcome goes to the callback: OnSuccessAsync with the body, or OnErrorAsync.</summary>
        public static Task HttpGetAsync(string uri, CookieContainer cookies, ICallback callback)
        {
            return HttpRequestAsync(CreateRequest("GET", uri, null, null, DEFAULT_TIMEOUT, false, cookies), null, null, callback);
        }

        /// <summary>POST of a JSON body whose outcome goes to the callback.</summary>
        public static Task HttpPostAsync(string uri, string content, CookieContainer cookies, ICallback callback)
        {
            return HttpRequestAsync(CreateRequest("POST", uri, null, null, DEFAULT_TIMEOUT, false, cookies), content, "application/json", callback);
        }

        private static HttpWebRequest CreateRequest(string method, string uri, string username, string password,
            int timeout, bool keepAlive, CookieContainer cookies)
        {
            var request = (HttpWebRequest)WebRequest.Create(uri);
            request.Method = method;
            request.Timeout = timeout;
            request.ReadWriteTimeout = timeout;
            request.KeepAlive = keepAlive;
            request.CookieContainer = cookies;
            if (!string.IsNullOrEmpty(username))
                request.Credentials = new NetworkCredential(username, password);
            return request;
        }

        private static void WriteBody(HttpWebRequest request, string content, string contentType)
        {
            var body = Encoding.UTF8.GetBytes(content ?? string.Empty);
            request.ContentType = contentType ?? "application/x-www-form-urlencoded";
            request.ContentLength = body.Length;
            using (var stream = request.GetRequestStream())
                stream.Write(body, 0, body.Length);
        }

        private static string ReadBody(WebResponse response)
        {
            using (var reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                return reader.ReadToEnd();
        }

        private static string HttpRequest(string method, string uri, string username, string password, int timeout,
            bool keepAlive, string content, string contentType, CookieContainer cookies, out string message)
        {
            try
            {
                var request = CreateRequest(method, uri, username, password, timeout, keepAlive, cookies);
                if (method != "GET")
                    WriteBody(request, content, contentType);
                using (var response = request.GetResponse())
                {
                    message = response.Headers.ToString();
                    return ReadBody(response);
                }
            }
            catch (Exception ex)
            {
                message = ex.Message;
                return null;
            }
        }

        private static async Task HttpRequestAsync(HttpWebRequest request, string content, string contentType, ICallback callback)
        {
            HttpWebResponse response = null;
            string body;
            try
            {
                if (content != null)
                {
                    var bytes = Encoding.UTF8.GetBytes(content);
                    request.ContentType = contentType;
                    request.ContentLength = bytes.Length;
                    using (var stream = await request.GetRequestStreamAsync().ConfigureAwait(false))
                        await stream.WriteAsync(bytes, 0, bytes.Length).ConfigureAwait(false);
                }
                response = (HttpWebResponse)await request.GetResponseAsync().ConfigureAwait(false);
                body = ReadBody(response);
            }
            catch (Exception ex)
            {
                await callback.OnErrorAsync(ex, (ex as WebException)?.Response as HttpWebResponse ?? response).ConfigureAwait(false);
                return;
            }
            using (response)
                await callback.OnSuccessAsync(body, response).ConfigureAwait(false);
        }

        #endregion
    }
}
