/*
 * Static helpers for ASP.NET pages: synchronous HTTP GET and form POST through HttpWebRequest,
 * screening of uploaded files by extension and content, thumbnail creation, typed reads of form
 * and request values, and wrappers for cookies and the runtime cache. It also writes small client
 * scripts into the response for alerts and redirects. The request-bound helpers read
 * HttpContext.Current, so they work only while a request is being served; each overload without an
 * HttpRequest passes the current one on. Values stored by setCache can be read back only through
 * getCache, which depends on the three-element array layout that setCache writes. Two lazily
 * filled static fields hold the configured application path and the physical application root.
 */
namespace ClsLib.Utility
{
    using System;
    using System.Configuration;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Drawing.Imaging;
    using System.Collections.Specialized;
    using System.IO;
    using System.Net;
    using System.Text;
    using System.Web;
    using System.Web.UI;

    public class WebSiteUtility
    {
        /// <summary>
        /// Outcome of CheckUploadFile: the file passed, its extension is not on the allowed list,
        /// its content was rejected, or there was no file data.
        /// </summary>
        public enum FileCheckResult
        {
            FCR_Pass,
            FCR_BadExt,
            FCR_Invalid,
            FCR_Empty
        }

        /// <summary>
        /// Filled on first read by sApplicationPath; being static, it is shared by every request in
        /// the application domain.
        /// </summary>
        private static string _applicationPath;
        /// <summary>
        /// Filled on first read by sMainPath and used by MapPath as the physical root prefix.
        /// </summary>
        private static string _mainPath;

        /// <summary>
        /// Sends a plain GET without automatic decompression and decodes the reply as UTF-8.
        /// </summary>
        public static bool URL_get(string url, out string responseText)
        {
            return URL_get(url, false, out responseText);
        }

        public static bool URL_get(string url, Encoding encode, out string responseText)
        {
            return URL_get(url, encode, null, false, out responseText);
        }

        public static bool URL_get(string url, bool zipped, out string responseText)
        {
            return URL_get(url, Encoding.UTF8, null, zipped, out responseText);
        }

        /// <summary>
        /// Reads the whole response body into responseText and returns true. Any exception,
        /// including an HTTP error status or a malformed URL, is caught and reported only as false,
        /// with responseText left empty. Passing the same CookieContainer to several calls carries
        /// cookies from one request to the next.
        /// </summary>
        public static bool URL_get(string url, Encoding encode, CookieContainer cc, bool zipped, out string responseText)
        {
            responseText = string.Empty;
            try
            {
                HttpWebRequest request = WebRequest.Create(url) as HttpWebRequest;
                if (cc != null)
                {
                    request.CookieContainer = cc;
                }
                if (zipped)
                {
                    // Lets the framework inflate gzip or deflate bodies, so the reader below sees
                    // plain text.
                    request.AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;
                }
                // The reader decodes with the caller's encoding, whatever charset the server
                // declares.
                using (StreamReader reader = new StreamReader(request.GetResponse().GetResponseStream(), encode))
                {
                    responseText = reader.ReadToEnd();
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Form POST with UTF-8, URL-encoded values, no cookies and no Referer.
        /// </summary>
        public static bool URL_post(string url, string[] pNames, string[] pValues, out string responseText)
        {
            return URL_post(url, Encoding.UTF8, null, pNames, pValues, true, string.Empty, out responseText);
        }

        /// <summary>
        /// Builds a form body from parallel name and value arrays, sends it, and returns the reply
        /// the same way URL_get does. Names are appended exactly as given; only the values are
        /// encoded.
        /// </summary>
        public static bool URL_post(string url, Encoding encode, CookieContainer cc, string[] pNames, string[] pValues, bool bNeedUrlEncode, string refer, out string responseText)
        {
            responseText = string.Empty;
            // Arrays of different lengths fail before any request is made. If either array is
            // null, the body is simply empty.
            if (((pNames != null) && (pValues != null)) && (pNames.Length != pValues.Length))
            {
                return false;
            }
            string postData = string.Empty;
            if ((pNames != null) && (pValues != null))
            {
                for (int i = 0; i < pNames.Length; i++)
                {
                    // The separator goes before every pair except the first. For example, names
                    // a,b with values 1,2 give a=1&b=2.
                    if (postData != string.Empty)
                    {
                        postData = postData + "&";
                    }
                    // When encoding is turned off, only '+' is escaped to %2B, so the server does
                    // not read it as a space. With encoding on, the value 'a b' becomes 'a+b'.
                    string value = bNeedUrlEncode ? HttpUtility.UrlEncode(pValues[i], encode) : pValues[i].Replace("+", "%2B");
                    postData = postData + pNames[i] + "=" + value;
                }
            }
            try
            {
                HttpWebRequest request = WebRequest.Create(url) as HttpWebRequest;
                if (cc != null)
                {
                    request.CookieContainer = cc;
                }
                if (!string.IsNullOrEmpty(refer))
                {
                    request.Referer = refer;
                }
                // ContentLength must be the byte count in the chosen encoding, not the character
                // count, so it is taken from the encoded bytes.
                byte[] bytes = encode.GetBytes(postData);
                request.Method = "POST";
                request.ContentType = "application/x-www-form-urlencoded";
                request.ContentLength = bytes.Length;
                Stream requestStream = request.GetRequestStream();
                requestStream.Write(bytes, 0, bytes.Length);
                // The request stream is closed before GetResponse, so the body is complete when
                // the response is requested.
                requestStream.Close();
                using (StreamReader reader = new StreamReader(request.GetResponse().GetResponseStream(), encode))
                {
                    responseText = reader.ReadToEnd();
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Screens an upload in order of cost: emptiness first, then the extension, then the whole
        /// content read into memory.
        /// </summary>
        public static FileCheckResult CheckUploadFile(HttpPostedFile file)
        {
            if ((file.ContentLength == 0) || (file.FileName == string.Empty))
            {
                return FileCheckResult.FCR_Empty;
            }
            string fileName = file.FileName;
            // The extension is the lowercased text after the last dot; 'Photo.JPG' gives 'jpg'. A
            // name with no dot yields the whole name, which then fails the list check.
            string ext = fileName.ToLower().Substring(fileName.LastIndexOf(".") + 1);
            // Wrapping both the list and the extension in pipes makes the lookup match whole
            // entries only, so 'pe' does not match inside 'jpeg'.
            if ("|jpg|jpeg|gif|bmp|png|cur|swf|mp3|wma|txt|doc|zip|rar|".IndexOf("|" + ext + "|") < 0)
            {
                return FileCheckResult.FCR_BadExt;
            }
            byte[] buffer = new byte[file.ContentLength];
            file.InputStream.Read(buffer, 0, file.ContentLength);
            // A file whose first two bytes equal this fixed signature is rejected, whatever its
            // extension.
            if ((buffer.Length > 1) && (buffer[0] == 0x4d) && (buffer[1] == 0x5a))
            {
                return FileCheckResult.FCR_Invalid;
            }
            string[] scriptWords = new string[] { "vbscript", "jscript", "<script", "<?php", "eval(", "createobject", "getobject" };
            // The whole file is decoded with the system default code page and lowercased. This
            // makes the keyword search case-insensitive, and it also scans binary formats such as
            // images. Any hit rejects the file.
            string content = Encoding.Default.GetString(buffer).ToLower();
            foreach (string word in scriptWords)
            {
                if (content.IndexOf(word) >= 0)
                {
                    return FileCheckResult.FCR_Invalid;
                }
            }
            return FileCheckResult.FCR_Pass;
        }

        /// <summary>
        /// Scales the image at path+src to the size from getNewSize and writes it to path+dest,
        /// creating any missing folders in dest first. Returns false when the source file is
        /// missing or a later step throws. An exception from loading the source image happens
        /// before the try block, so it reaches the caller instead of becoming false.
        /// </summary>
        public static bool CreateThumbnail(string path, string src, string dest, int w, int h, int ms)
        {
            if (!File.Exists(path + src))
            {
                return false;
            }
            Image image = Image.FromFile(path + src);
            // The source format is kept as a fallback for saving when no JPEG encoder is found.
            ImageFormat rawFormat = image.RawFormat;
            Size newSize = getNewSize(image.Width, image.Height, w, h, ms);
            Bitmap thumbnail = new Bitmap(newSize.Width, newSize.Height);
            try
            {
                Graphics graphics = Graphics.FromImage(thumbnail);
                graphics.CompositingQuality = CompositingQuality.HighQuality;
                graphics.SmoothingMode = SmoothingMode.HighQuality;
                graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                // Draws the full source rectangle into the new size, so the aspect ratio is kept
                // only when getNewSize preserved it.
                graphics.DrawImage(image, new Rectangle(0, 0, newSize.Width, newSize.Height), 0, 0, image.Width, image.Height, GraphicsUnit.Pixel);
                graphics.Dispose();
                EncoderParameters encoderParams = new EncoderParameters();
                // JPEG quality 80 on the 0–100 scale; it applies only when the JPEG codec is found
                // below.
                encoderParams.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, new long[] { 80L });
                ImageCodecInfo codec = null;
                ImageCodecInfo[] imageEncoders = ImageCodecInfo.GetImageEncoders();
                for (int i = 0; i < imageEncoders.Length; i++)
                {
                    // The encoder is matched by its FormatDescription text.
                    if (imageEncoders[i].FormatDescription.Equals("JPEG"))
                    {
                        codec = imageEncoders[i];
                        break;
                    }
                }
                // Every segment of dest except the last one (the file name) is treated as a
                // folder. If SplitString yields the slash-separated pieces, 'thumb/2x/a.jpg'
                // creates path+'thumb/' and then path+'thumb/2x/' where missing.
                string[] destDirs = SystemUtility.SplitString(dest, "/");
                string dir = string.Empty;
                for (int j = 0; j < (destDirs.Length - 1); j++)
                {
                    dir = dir + destDirs[j] + "/";
                    if (!Directory.Exists(path + dir))
                    {
                        Directory.CreateDirectory(path + dir);
                    }
                }
                if (codec != null)
                {
                    // When the JPEG codec is found, the output is JPEG at quality 80, whatever the
                    // extension of dest.
                    thumbnail.Save(path + dest, codec, encoderParams);
                }
                else
                {
                    thumbnail.Save(path + dest, rawFormat);
                }
            }
            catch
            {
                // Both images are disposed on the failure path as well as the success path.
                image.Dispose();
                thumbnail.Dispose();
                return false;
            }
            image.Dispose();
            thumbnail.Dispose();
            return true;
        }

        /// <summary>
        /// Passes dir through CipherUtility.Base64EncodeString and replaces every '/' in the result
        /// with '-', so the returned value holds no path separator.
        /// </summary>
        public static string EncodeDirectory(string dir)
        {
            return CipherUtility.Base64EncodeString(dir).Replace("/", "-");
        }

        /// <summary>
        /// A name made only of characters up to U+00FF comes back unchanged, so 'report.txt' is
        /// returned as is. Any wider character sends the whole name through the same encoding as
        /// EncodeDirectory.
        /// </summary>
        public static string EncodeFileName(string fname)
        {
            bool hasWideChar = false;
            for (int i = 0; i < fname.Length; i++)
            {
                if (fname[i] > '\x00ff')
                {
                    hasWideChar = true;
                    break;
                }
            }
            if (!hasWideChar)
            {
                return fname;
            }
            return CipherUtility.Base64EncodeString(fname).Replace("/", "-");
        }

        /// <summary>
        /// Joins every pair as key=value with '&amp;'. Only values are URL-encoded; keys are used
        /// as given. A key with several values contributes them comma-joined by
        /// NameValueCollection. An empty collection gives an empty string.
        /// </summary>
        public static string FormatQueryString(NameValueCollection nvc)
        {
            string query = string.Empty;
            for (int i = 0; i < nvc.Count; i++)
            {
                if (i > 0)
                {
                    query = query + "&";
                }
                query = query + string.Format("{0}={1}", nvc.GetKey(i), HttpUtility.UrlEncode(nvc[i]));
            }
            return query;
        }

        /// <summary>
        /// A missing cookie gives an empty string, the same result as a cookie with an empty value.
        /// </summary>
        public static string getCookie(string key)
        {
            if (HttpContext.Current.Request.Cookies[key] == null)
            {
                return string.Empty;
            }
            return HttpContext.Current.Request.Cookies[key].Value;
        }

        /// <summary>
        /// Reads entries written by setCache: a three-element array of value, description and
        /// expiry time. Returns null when the key is absent, when the array is shorter than three,
        /// or when the stored expiry is now or past. Otherwise it returns the value itself, not the
        /// array. Any other entry stored under the same key must have this layout, or the cast
        /// throws.
        /// </summary>
        public static object getCache(string sName)
        {
            if (HttpRuntime.Cache[sName] == null)
            {
                return null;
            }
            object[] cached = (object[])HttpRuntime.Cache[sName];
            if ((cached.Length < 3) || (((DateTime)cached[2]) <= DateTime.Now))
            {
                return null;
            }
            return cached[0];
        }

        /// <summary>
        /// Removes the entry whether or not its stored expiry has passed.
        /// </summary>
        public static void delCache(string sName)
        {
            HttpRuntime.Cache.Remove(sName);
        }

        /// <summary>
        /// Computes the thumbnail size. A positive ms fits the longer side to ms and scales the
        /// other side with rounding: 800x600 with ms 200 gives 200x150. Otherwise, a zero nw or nh
        /// is derived from the other with integer division to keep the ratio: 800x600 with nh 300
        /// gives 400x300. When both are nonzero, they are used as given.
        /// </summary>
        private static Size getNewSize(int w, int h, int nw, int nh, int ms)
        {
            if (ms > 0)
            {
                return ((w <= h) ? new Size((int)Math.Round(ms * w / (double)h), ms) : new Size(ms, (int)Math.Round(ms * h / (double)w)));
            }
            if (nw == 0)
            {
                return new Size((w * nh) / h, nh);
            }
            if (nh == 0)
            {
                return new Size(nw, (h * nw) / w);
            }
            return new Size(nw, nh);
        }

        /// <summary>
        /// Returns def when the form field is missing or empty; otherwise returns the raw value
        /// passed through SystemUtility.checkString.
        /// </summary>
        public static string getRequestFormValue(HttpRequest req, string field, string def)
        {
            if (string.IsNullOrEmpty(req.Form[field]))
            {
                return def;
            }
            return SystemUtility.checkString(req.Form[field]);
        }

        public static string getRequestFormValue(HttpRequest req, string field)
        {
            return getRequestFormValue(req, field, string.Empty);
        }

        public static string getRequestFormValue(string field)
        {
            return getRequestFormValue(HttpContext.Current.Request, field, string.Empty);
        }

        /// <summary>
        /// def is returned for a missing or empty field and is also handed to the SystemUtility
        /// converter, which decides the result for text it cannot parse.
        /// </summary>
        public static int getRequestFormValue(HttpRequest req, string field, int def)
        {
            if (string.IsNullOrEmpty(req.Form[field]))
            {
                return def;
            }
            return SystemUtility.StrToInt(req.Form[field], def);
        }

        public static int getRequestFormValue(string field, int def)
        {
            return getRequestFormValue(HttpContext.Current.Request, field, def);
        }

        public static double getRequestFormValue(HttpRequest req, string field, double def)
        {
            if (string.IsNullOrEmpty(req.Form[field]))
            {
                return def;
            }
            return SystemUtility.StrToDouble(req.Form[field], def);
        }

        public static double getRequestFormValue(string field, double def)
        {
            return getRequestFormValue(HttpContext.Current.Request, field, def);
        }

        public static DateTime getRequestFormValue(HttpRequest req, string field, DateTime def)
        {
            if (string.IsNullOrEmpty(req.Form[field]))
            {
                return def;
            }
            return SystemUtility.StrToDateTime(req.Form[field], def);
        }

        public static DateTime getRequestFormValue(string field, DateTime def)
        {
            return getRequestFormValue(HttpContext.Current.Request, field, def);
        }

        /// <summary>
        /// Works like getRequestFormValue, but the HttpRequest indexer searches the query string,
        /// form, cookies and server variables in turn, so the first source holding the name wins.
        /// </summary>
        public static string getRequestValue(HttpRequest req, string field, string def)
        {
            if (string.IsNullOrEmpty(req[field]))
            {
                return def;
            }
            return SystemUtility.checkString(req[field]);
        }

        public static string getRequestValue(HttpRequest req, string field)
        {
            return getRequestValue(req, field, string.Empty);
        }

        public static string getRequestValue(string field)
        {
            return getRequestValue(HttpContext.Current.Request, field, string.Empty);
        }

        public static int getRequestValue(HttpRequest req, string field, int def)
        {
            if (string.IsNullOrEmpty(req[field]))
            {
                return def;
            }
            return SystemUtility.StrToInt(req[field], def);
        }

        public static int getRequestValue(string field, int def)
        {
            return getRequestValue(HttpContext.Current.Request, field, def);
        }

        public static double getRequestValue(HttpRequest req, string field, double def)
        {
            if (string.IsNullOrEmpty(req[field]))
            {
                return def;
            }
            return SystemUtility.StrToDouble(req[field], def);
        }

        public static double getRequestValue(string field, double def)
        {
            return getRequestValue(HttpContext.Current.Request, field, def);
        }

        public static DateTime getRequestValue(HttpRequest req, string field, DateTime def)
        {
            if (string.IsNullOrEmpty(req[field]))
            {
                return def;
            }
            return SystemUtility.StrToDateTime(req[field], def);
        }

        public static DateTime getRequestValue(string field, DateTime def)
        {
            return getRequestValue(HttpContext.Current.Request, field, def);
        }

        public static string GetScriptUrlPort()
        {
            return GetScriptUrlPort(HttpContext.Current.Request);
        }

        public static string GetScriptUrlPort(HttpRequest req)
        {
            string pathInfo = req.ServerVariables["PATH_INFO"];
            string page = pathInfo.Split(new char[] { '/' })[pathInfo.Split(new char[] { '/' }).Length - 1].ToLower();
            if (req.ServerVariables["SERVER_PORT"] == "80")
            {
                return ("http://" + req.ServerVariables["SERVER_NAME"] + req.ServerVariables["SCRIPT_NAME"].ToLower().Replace(page, string.Empty));
            }
            return "http://" + req.ServerVariables["SERVER_NAME"] + ":" + req.ServerVariables["SERVER_PORT"] + req.ServerVariables["SCRIPT_NAME"].ToLower().Replace(page, string.Empty);
        }

        public static string GetScriptUrlPort(string url)
        {
            return GetScriptUrlPort(HttpContext.Current.Request, url);
        }

        public static string GetScriptUrlPort(HttpRequest req, string url)
        {
            return (GetScriptUrlPort(req) + url);
        }

        public static string getUserIP()
        {
            return getUserIP(HttpContext.Current.Request);
        }

        /// <summary>
        /// Uses the X-Forwarded-For header first, then REMOTE_ADDR, then a fixed placeholder text.
        /// The header value is returned whole, so it can hold several comma-separated addresses.
        /// </summary>
        public static string getUserIP(HttpRequest req)
        {
            string ip = req.ServerVariables["HTTP_X_FORWARDED_FOR"];
            if (string.IsNullOrEmpty(ip))
            {
                ip = req.ServerVariables["REMOTE_ADDR"];
            }
            if (string.IsNullOrEmpty(ip))
            {
                ip = "未知的IP地址";
            }
            return ip;
        }

        /// <summary>
        /// Joins the physical application root and path by plain concatenation; no separator is
        /// added or normalised.
        /// </summary>
        public static string MapPath(string path)
        {
            return (sMainPath + path);
        }

        /// <summary>
        /// Writes a client-side script into the response instead of sending an HTTP redirect. An
        /// empty target goes back one history step; otherwise location.href is set to the
        /// JavaScript-encoded target.
        /// </summary>
        public static void Redirect(string redir)
        {
            if (string.IsNullOrEmpty(redir))
            {
                HttpContext.Current.Response.Write("<script>history.go(-1);</script>");
            }
            else
            {
                HttpContext.Current.Response.Write(string.Format("<script>location.href='{0}';</script>", HttpUtility.JavaScriptStringEncode(redir)));
            }
        }

        /// <summary>
        /// Uses a default lifetime of 20 minutes.
        /// </summary>
        public static void setCache(string sName, object v, string sDesc)
        {
            setCache(sName, v, sDesc, 20);
        }

        /// <summary>
        /// Stores the value, description and absolute expiry together. Only getCache checks the
        /// expiry; the cache entry itself gets no expiration here, so it stays until it is removed
        /// or evicted.
        /// </summary>
        public static void setCache(string sName, object v, string sDesc, int expire)
        {
            HttpRuntime.Cache[sName] = new object[] { v, sDesc, DateTime.Now.AddMinutes(expire) };
        }

        /// <summary>
        /// A non-empty value sets the cookie to expire expire days from now. An empty or null value
        /// only drops the cookie from this response's cookie collection.
        /// </summary>
        public static void setCookie(string key, string v, int expire)
        {
            if (!string.IsNullOrEmpty(v))
            {
                HttpContext.Current.Response.Cookies[key].Expires = DateTime.Now.AddDays(expire);
                HttpContext.Current.Response.Cookies[key].Value = v;
            }
            else
            {
                HttpContext.Current.Response.Cookies.Remove(key);
            }
        }

        /// <summary>
        /// With no expiry set, the cookie becomes a session cookie.
        /// </summary>
        public static void setCookie(string key, string v)
        {
            if (!string.IsNullOrEmpty(v))
            {
                HttpContext.Current.Response.Cookies[key].Value = v;
            }
            else
            {
                HttpContext.Current.Response.Cookies.Remove(key);
            }
        }

        /// <summary>
        /// Registers the alert as a startup script keyed 'alert' under the string type
        /// (key.GetType()). The encoded message sits inside single quotes, so quotes in msg cannot
        /// end the string.
        /// </summary>
        public static void ShowMessage(string msg, ClientScriptManager csm)
        {
            string script = "alert('" + HttpUtility.JavaScriptStringEncode(msg) + "');";
            string key = "alert";
            bool addScriptTags = !csm.IsStartupScriptRegistered(key);
            csm.RegisterStartupScript(key.GetType(), key, script, addScriptTags);
        }

        /// <summary>
        /// With no message, this behaves like Redirect. A message without a target shows the alert,
        /// then goes back one history step; with both, it shows the alert, then goes to the target.
        /// Both values are JavaScript-encoded before being placed in single-quoted script strings.
        /// </summary>
        public static void ShowMessage(string msg, string redir)
        {
            if (string.IsNullOrEmpty(msg))
            {
                Redirect(redir);
            }
            else if (string.IsNullOrEmpty(redir))
            {
                HttpContext.Current.Response.Write(string.Format("<script>alert('{0}');history.go(-1);</script>", HttpUtility.JavaScriptStringEncode(msg)));
            }
            else
            {
                HttpContext.Current.Response.Write(string.Format("<script>alert('{0}');location.href='{1}';</script>", HttpUtility.JavaScriptStringEncode(msg), HttpUtility.JavaScriptStringEncode(redir)));
            }
        }

        /// <summary>
        /// Response.End stops the rest of the page from running right after the close script is
        /// written.
        /// </summary>
        public static void WindowClose(ClientScriptManager csm)
        {
            HttpContext.Current.Response.Write("<script>window.close();</script>");
            HttpContext.Current.Response.End();
        }

        /// <summary>
        /// Reads ApplicationPath from appSettings once and normalises it to start and end with '/';
        /// for example, 'shop' becomes '/shop/'. A missing or empty setting gives '/'.
        /// </summary>
        public static string sApplicationPath
        {
            get
            {
                if (string.IsNullOrEmpty(_applicationPath))
                {
                    _applicationPath = ConfigurationManager.AppSettings["ApplicationPath"];
                    if (string.IsNullOrEmpty(_applicationPath))
                    {
                        _applicationPath = "/";
                    }
                    else
                    {
                        if (!_applicationPath.StartsWith("/"))
                        {
                            _applicationPath = "/" + _applicationPath;
                        }
                        if (!_applicationPath.EndsWith("/"))
                        {
                            _applicationPath = _applicationPath + "/";
                        }
                    }
                }
                return _applicationPath;
            }
        }

        /// <summary>
        /// Physical root of the application, read once from HttpRuntime.AppDomainAppPath.
        /// </summary>
        public static string sMainPath
        {
            get
            {
                if (string.IsNullOrEmpty(_mainPath))
                {
                    _mainPath = HttpRuntime.AppDomainAppPath;
                }
                return _mainPath;
            }
        }

        public static string sMainURL
        {
            get
            {
                // Built for each request in a local: the host name is the request's own
                string mainURL = "http://" + HttpContext.Current.Request.ServerVariables["SERVER_NAME"] + sApplicationPath;
                if (!mainURL.EndsWith("/"))
                {
                    mainURL = mainURL + "/";
                }
                return mainURL;
            }
        }
    }
}
