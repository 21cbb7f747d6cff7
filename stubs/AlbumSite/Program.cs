// Stand-in for the album site that Helper_Yupoo reads, and for the update server. A small HTTP
// server on loopback: MeldeBex reaches it as its HTTP proxy (http_proxy), so the album addresses
// keep their real form. It builds the users' pages from site.xml, answers every picture address
// with a generated JPEG, and serves the folder stubs/update under /update/. A client that accepts
// gzip gets its answer gzipped.
//   mono AlbumSite.exe PORT site.xml UPDATE_DIR
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml;

namespace AlbumSite
{
    static class Program
    {
        const int CategoriesPerPage = 2, PhotosPerPage = 3;
        static XmlDocument site = new XmlDocument();
        static string updateDir;

        static void Main(string[] args)
        {
            site.Load(args[1]);
            updateDir = args[2];
            TcpListener listener = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
            listener.Start();
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                ThreadPool.QueueUserWorkItem(delegate
                {
                    try { Serve(client); }
                    catch (Exception e) { Console.Error.WriteLine(e.Message); }
                });
            }
        }

        static void Serve(TcpClient client)
        {
            using (client)
            using (NetworkStream stream = client.GetStream())
            {
                StreamReader reader = new StreamReader(stream, Encoding.ASCII);
                string[] request = (reader.ReadLine() ?? string.Empty).Split(' ');
                string host = "localhost", line;
                bool gzip = false;
                while (!string.IsNullOrEmpty(line = reader.ReadLine()))
                    if (line.StartsWith("Host:", StringComparison.OrdinalIgnoreCase))
                        host = line.Substring(5).Trim();
                    else if (line.StartsWith("Accept-Encoding:", StringComparison.OrdinalIgnoreCase))
                        gzip = line.Contains("gzip");
                if (request.Length < 2)
                    return;
                Uri url = new Uri(request[1].StartsWith("http://") ? request[1] : "http://" + host + request[1]);
                string type = "text/html; charset=utf-8";
                byte[] body = null;
                try
                {
                    body = Answer(url, ref type);
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine(url + ": " + e.Message);
                }
                string status = body == null ? "404 Not Found" : "200 OK";
                if (body == null)
                    body = Encoding.UTF8.GetBytes("not found");
                if (gzip)
                    using (MemoryStream zipped = new MemoryStream())
                    {
                        using (GZipStream zip = new GZipStream(zipped, CompressionMode.Compress))
                            zip.Write(body, 0, body.Length);
                        body = zipped.ToArray();
                    }
                byte[] head = Encoding.ASCII.GetBytes(string.Format(
                    "HTTP/1.1 {0}\r\nContent-Type: {1}\r\nContent-Length: {2}\r\n{3}Connection: close\r\nProxy-Connection: close\r\n\r\n",
                    status, type, body.Length, gzip ? "Content-Encoding: gzip\r\n" : string.Empty));
                stream.Write(head, 0, head.Length);
                stream.Write(body, 0, body.Length);
            }
        }

        static byte[] Answer(Uri url, ref string type)
        {
            string path = url.AbsolutePath;
            if (path.StartsWith("/update/"))
            {
                string file = Path.Combine(updateDir, Path.GetFileName(path));
                type = "application/octet-stream";
                return File.Exists(file) ? File.ReadAllBytes(file) : null;
            }
            if (url.Host == "pic.yupoo.com" && path.EndsWith(".jpg"))
            {
                type = "image/jpeg";
                return Picture(path);
            }

            // v.yupoo.com/photos/NAME/..., NAME.v.yupoo.com/..., www.yupoo.com/photos/NAME/..., NAME.yupoo.com/...
            Match m = Regex.Match(url.Host + path, @"^(?:(?:v|www)\.yupoo\.com/photos/([^/]+)|([^/.]+)(?:\.v)?\.yupoo\.com)(/.*)?$");
            if (!m.Success)
                return null;
            string name = m.Groups[1].Success ? m.Groups[1].Value : m.Groups[2].Value;
            XmlElement user = (XmlElement)site.SelectSingleNode(string.Format("/site/user[@name='{0}']", name));
            if (user == null)
                return null;
            bool vip = user.GetAttribute("vip") == "1";
            string rest = m.Groups[3].Value;
            string style = url.Query.Contains("style=thumbnail") ? "thumbnail" : "detail";

            StringBuilder html = new StringBuilder();
            html.AppendFormat(vip ? "<html><head><title>{0}的相册_又拍图片管家</title></head><body>\n" :
                "<html><head><title>{0}的相册 - 又拍网</title></head><body>\n", user.GetAttribute("title"));
            Match pm;
            if ((pm = Regex.Match(rest, @"^/albums/(\d+)/(?:page(\d+)/)?$")).Success)
            {
                XmlElement category = (XmlElement)user.SelectSingleNode(string.Format("category[@id='{0}']", pm.Groups[1].Value));
                if (category == null)
                    return null;
                XmlNodeList photos = category.SelectNodes("photo");
                int page = PageOf(pm.Groups[2]);
                html.Append("<ul>\n");
                for (int i = (page - 1) * PhotosPerPage; i < Math.Min(photos.Count, page * PhotosPerPage); i++)
                    Photo(html, (XmlElement)photos[i], user, category, vip, style);
                html.Append("</ul>\n");
                Pager(html, photos.Count, PhotosPerPage);
            }
            else if ((pm = Regex.Match(rest, @"^/albums/(\d+)/(\d+)/$")).Success)
            {
                XmlElement photo = (XmlElement)user.SelectSingleNode(string.Format("category/photo[@id='{0}']", pm.Groups[2].Value));
                if (photo == null)
                    return null;
                html.AppendFormat("<h1>{0}</h1><img src=\"http://pic.yupoo.com/{1}/{2}/big.jpg\" /><p>{3}</p>\n",
                    photo.GetAttribute("title"), name, photo.GetAttribute("id"), photo.GetAttribute("desc"));
            }
            else if ((pm = Regex.Match(rest, @"^(?:/|/albums/(?:page(\d+)/)?)?$")).Success)
            {
                XmlNodeList categories = user.SelectNodes("category");
                int page = PageOf(pm.Groups[1]);
                for (int i = (page - 1) * CategoriesPerPage; i < Math.Min(categories.Count, page * CategoriesPerPage); i++)
                    Category(html, (XmlElement)categories[i], name, vip);
                Pager(html, categories.Count, CategoriesPerPage);
            }
            else
                return null;
            html.Append("</body></html>\n");
            return Encoding.UTF8.GetBytes(html.ToString());
        }

        static int PageOf(Group g)
        {
            return g.Success ? int.Parse(g.Value) : 1;
        }

        static void Pager(StringBuilder html, int count, int perPage)
        {
            html.Append("<div class=\"pages\">");
            for (int n = 1; n <= (count + perPage - 1) / perPage; n++)
                html.AppendFormat("<a href=\"page{0}/\">{0}</a> ", n);
            html.Append("</div>\n");
        }

        static void Category(StringBuilder html, XmlElement c, string name, bool vip)
        {
            string link = string.Format("/photos/{0}/albums/{1}/", name, c.GetAttribute("id"));
            string cover = string.Format("http://pic.yupoo.com/{0}/{1}/square.jpg", name, c.GetAttribute("id"));
            int count = c.SelectNodes("photo").Count;
            if (vip)
                html.AppendFormat("<div class=\"SetCase\">\n<a href=\"{0}\"><img class=\"cover\" src=\"{1}\" alt=\"\" /></a>\n</div>\n" +
                    "<div class=\"SetInfo\">\n<h4><a href=\"{0}\">{2}</a></h4>\n<p>共 <b>{3}</b>张图片 </p>\n</div>\n",
                    link, cover, c.GetAttribute("title"), count);
            else
                html.AppendFormat("<div class=\"set-case\"><a href=\"{0}\"><img src=\"{1}\" alt=\"\" /></a></div>" +
                    "<div class=\"set-details\"><h4><a href=\"{0}\">{2}</a></h4><div><strong>{3}</strong>张照片</div></div>\n",
                    link, cover, c.GetAttribute("title"), count);
        }

        static void Photo(StringBuilder html, XmlElement p, XmlElement user, XmlElement c, bool vip, string style)
        {
            string name = user.GetAttribute("name"), id = p.GetAttribute("id");
            string link = string.Format("/photos/{0}/albums/{1}/{2}/", name, c.GetAttribute("id"), id);
            string pic = string.Format("http://pic.yupoo.com/{0}/{1}/", name, id);
            string site = vip ? "http://v.yupoo.com" : "http://www.yupoo.com";
            if (style == "thumbnail")
                html.AppendFormat(vip ?
                    "<li>\n<div class=\"thumb\" id=\"thumb_{0}\">\n<a href=\"{1}\" title=\"{2}\" class=\"img\"><img src=\"{3}square.jpg\" alt=\"\" /></a>\n</div>\n</li>\n" :
                    "<li>\n<div id=\"thumb_{0}\">\n<a href=\"{1}\" class=\"img\" title=\"{2}\"><img src=\"{3}square.jpg\" alt=\"\" /></a>\n</div>\n</li>\n",
                    id, link, p.GetAttribute("title"), pic);
            else if (vip)
                html.AppendFormat("<div class=\"photo\">\n<div class=\"small-title-display\">{0}</div>\n<div class=\"pic\">\n" +
                    "<a href=\"{1}{2}\" target=\"_blank\"><img src=\"{3}big.jpg\" alt=\"\" /></a>\n</div>\n" +
                    "<div class=\"small-des-display\">{4}</div>\n</div>\n<div class=\"info\">\n" +
                    "<div class=\"DateTime\">{5} 上传于 {6} | {7}次浏览                    </div>\n</div>\n",
                    p.GetAttribute("title"), site, link, pic, p.GetAttribute("desc"), name, p.GetAttribute("date"), p.GetAttribute("views"));
            else
                html.AppendFormat("<div class=\"photo\">\n<div class=\"small-title-display\">{0}</div>\n" +
                    "<div class=\"pic\"><a href=\"{1}{2}\" target=\"_blank\"><img src=\"{3}big.jpg\" alt=\"\" /></a></div>\n" +
                    "<div class=\"small-des-display\">{4}</div>\n<div class=\"datetime\">{5} 上传于<a href=\"#\">{6}</a> </div>\n" +
                    "<div class=\"activity\"> <span>{7}浏览</span> </div>\n</div>\n",
                    p.GetAttribute("title"), site, link, pic, p.GetAttribute("desc"), name, p.GetAttribute("date"), p.GetAttribute("views"));
        }

        /// A placeholder JPEG: 75x75 for square.jpg, 640x480 otherwise, coloured by its address.
        static byte[] Picture(string path)
        {
            bool square = path.EndsWith("/square.jpg");
            using (Bitmap bmp = new Bitmap(square ? 75 : 640, square ? 75 : 480))
            using (Graphics g = Graphics.FromImage(bmp))
            using (MemoryStream ms = new MemoryStream())
            {
                int hash = path.GetHashCode();
                g.Clear(Color.FromArgb(255, 64 + (hash & 0x7f), 64 + ((hash >> 8) & 0x7f), 64 + ((hash >> 16) & 0x7f)));
                g.DrawString(path, SystemFonts.DefaultFont, Brushes.White, 2, 2);
                bmp.Save(ms, ImageFormat.Jpeg);
                return ms.ToArray();
            }
        }
    }
}
