/*
 * Static helpers, none of which keep state, for the album windows. They recognise an album address
 * by trying to build a Helper_Yupoo, fetch pages and pictures, turn titles into folder names and
 * thumbnail addresses into big-picture links, mark a selected thumbnail, open addresses or
 * folders, and show message boxes. The picture and open helpers do not throw: a failed download
 * becomes a blank bitmap and a failed open becomes an error box.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net;
using System.Windows.Forms;
using ClsLib.Utility;

namespace MeldeBex
{
    /// <summary>
    /// 通用方法：网页、路径、图片、提示框
    /// </summary>
    public class Utils
    {
        public enum AblumType
        {
            None = 0,
            Yupoo = 1
        }

        /// <summary>
        /// 相册类型，不能识别的地址为None
        /// </summary>
        public static AblumType getAlbumType(string url)
        {
            // Recognition rests wholly on the Helper_Yupoo constructor: any exception it throws,
            // for whatever reason, counts as None.
            try
            {
                new Helper_Yupoo(url);
                return AblumType.Yupoo;
            }
            catch
            {
                return AblumType.None;
            }
        }

        public static bool URL_get(string url, out string responseText)
        {
            return WebSiteUtility.URL_get(url, out responseText);
        }

        /// <summary>
        /// 地址的协议和主机，如 http://v.yupoo.com
        /// </summary>
        public static string UrlHeader(string url)
        {
            // Keeps the scheme, host and any port, and drops the path and query. A relative or
            // malformed address throws UriFormatException.
            return new Uri(url).GetLeftPart(UriPartial.Authority);
        }

        /// <summary>
        /// 标题转为可用的文件名或目录名
        /// </summary>
        public static string CorrectPath(string title)
        {
            // Each of these nine characters becomes an underscore, and then the outer spaces are
            // trimmed. For example, " a/b:c\ * " gives a_b_c_ _.
            foreach (char c in new char[] { '\\', '/', ':', '*', '?', '"', '<', '>', '|' })
                title = title.Replace(c, '_');
            return title.Trim();
        }

        public static void ForceDirectories(string path)
        {
            // CreateDirectory also builds any missing parent folders.
            if (!Directory.Exists(path))
                Directory.CreateDirectory(path);
        }

        /// <summary>
        /// 网络图片，取不到时为空白图片
        /// </summary>
        public static Image ImageFromUrl(string url)
        {
            try
            {
                // The whole picture is read into memory first. The MemoryStream is left open,
                // because an Image read by FromStream needs its stream for as long as the image
                // lives. Any failure, whether network or decoding, falls back to a blank 75 by 75
                // bitmap.
                using (WebClient wc = new WebClient())
                    return Image.FromStream(new MemoryStream(wc.DownloadData(url)));
            }
            catch
            {
                return new Bitmap(75, 75);
            }
        }

        /// <summary>
        /// 缩略图的选中样式
        /// </summary>
        public static Image ImageFromImage(Image img)
        {
            // Draws on a copy, so the image passed in stays unmarked. It lays a translucent wash
            // (alpha 96 of 255) over the whole picture and then a 6-pixel frame. The frame's pen
            // is centred on the bitmap's edges, so only part of its width shows.
            Bitmap bmp = new Bitmap(img);
            using (Graphics g = Graphics.FromImage(bmp))
            using (Brush mask = new SolidBrush(Color.FromArgb(96, Color.RoyalBlue)))
            using (Pen border = new Pen(Color.RoyalBlue, 6))
            {
                g.FillRectangle(mask, 0, 0, bmp.Width, bmp.Height);
                g.DrawRectangle(border, 0, 0, bmp.Width, bmp.Height);
            }
            return bmp;
        }

        /// <summary>
        /// 大图地址，assist时为img标签
        /// </summary>
        public static string LinkFromUrl(string url, bool assist)
        {
            // Every occurrence of square.jpg is replaced. An address without it comes back
            // unchanged.
            string link = url.Replace("square.jpg", "big.jpg");
            return assist ? string.Format("<img src=\"{0}\" />", link) : link;
        }

        public static void OpenUrl(string url)
        {
            try
            {
                // Windows opens it with the shell; elsewhere the desktop's xdg-open does,
                // given a folder with this system's separators, in double quotes that also hold an apostrophe
                if (Environment.OSVersion.Platform == PlatformID.Unix)
                    Process.Start("xdg-open", "\"" + (Directory.Exists(url) ? url.Replace('\\', Path.DirectorySeparatorChar) : url) + "\"");
                else
                    Process.Start(url);
            }
            catch (Exception e)
            {
                // Failures in starting the process, such as no program for the address, are shown
                // in an error box instead of being thrown.
                MessageBox_Error(e.Message);
            }
        }

        public static DialogResult MessageBox_Confirm(string text)
        {
            return MessageBox.Show(text, "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }

        public static void MessageBox_Error(string text)
        {
            MessageBox.Show(text, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static void MessageBox_Info(string text)
        {
            MessageBox.Show(text, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
