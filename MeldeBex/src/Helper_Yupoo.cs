/*
 * Reads album, category and photo listings from Yupoo web pages with regular expressions, for both
 * the ordinary and the VIP page layouts. Each constructor fixes one operation in CurrentMethod and
 * runs IsValid, which sets isVIP and CategoryUrl from the URL; the matching public method throws
 * "invalid constructor" on any other instance. The list methods fetch the first page and take the
 * page count from getMaxPage. For each page they check for cancellation, parse every match into an
 * item, report progress and fetch the next "pageN/" URL. A failed fetch or a cancellation throws,
 * and the items gathered so far are lost.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text.RegularExpressions;
using ClsLib.Utility;

namespace MeldeBex
{
    /// 又拍相册版帮助类
    public class Helper_Yupoo
    {
        //当前的入口方法
        private enum Method
        {
            GetInfo = 0,
            GetCategory = 1,
            GetPhoto = 2,
            GetThumb = 3
        }

        /// <summary>
        /// Set once by whichever constructor is used and checked by each public method, so one
        /// instance serves only one operation.
        /// </summary>
        private Method CurrentMethod;

        protected BackgroundWorker bwWorker;        //线程参数
        protected mod_album_item Album;            //相册参数
        protected mod_category_item Category;      //分类参数
        protected string CategoryUrl;               //相册分类地址
        /// <summary>
        /// Counts photos across all pages and calls on this instance and is never reset, so it
        /// keeps file names apart within one instance.
        /// </summary>
        private int PhotoCount = 0;                 //已取得的图片数，图片文件名用

        /// <summary>
        /// 是否是VIP相册
        /// </summary>
        public bool isVIP = true;

        /// <summary>
        /// 增加提示到日志
        /// </summary>
        /// <param name="log"></param>
        private void AddLog(string log)
        {
        }

        /// <summary>
        /// 回调通知进度
        /// </summary>
        /// <param name="progress"></param>
        /// <param name="state"></param>
        private void ReportProgress(int progress, string state)
        {
            // BackgroundWorker.ReportProgress throws when WorkerReportsProgress is false, so
            // progress is dropped in that case, as it is when there is no worker.
            if (bwWorker != null && bwWorker.WorkerReportsProgress)
                bwWorker.ReportProgress(progress, state);
        }

        /// <summary>
        /// 是否中断操作
        /// </summary>
        /// <returns></returns>
        private bool IsCancel()
        {
            // With no worker, work is never cancelled.
            return (bwWorker != null && bwWorker.CancellationPending);
        }

        /// <summary>
        /// 是否是有效地相册地址
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        private bool IsValid(string url)
        {
            /* 有以下几分情况：
             * 普通相册： http://www.yupoo.com/photos/xxxx
             * 普通相册： http://xxxx.yupoo.com/
             * VIP相册：  http://v.yupoo.com/photos/xxxx
             * VIP相册：  http://xxxx.v.yupoo.com/
             */

            Match m;

            m = Regex.Match(url, @"http://v\.yupoo\.com/photos/([^/]+)");
            if (m.Success)
            {
                isVIP = true;
                CategoryUrl = @"http://v.yupoo.com/photos/" + m.Groups[1].Value + "/albums/";
                return true;
            }

            m = Regex.Match(url, @"http://(.+?)\.v\.yupoo\.com");
            if (m.Success)
            {
                isVIP = true;
                CategoryUrl = @"http://v.yupoo.com/photos/" + m.Groups[1].Value + "/albums/";
                return true;
            }

            m = Regex.Match(url, @"http://www\.yupoo\.com/photos/([^/]+)");
            if (m.Success)
            {
                isVIP = false;
                CategoryUrl = @"http://www.yupoo.com/photos/" + m.Groups[1].Value + "/albums/";
                return true;
            }

            m = Regex.Match(url, @"http://(.+?)\.yupoo\.com");
            if (m.Success)
            {
                isVIP = false;
                CategoryUrl = @"http://www.yupoo.com/photos/" + m.Groups[1].Value + "/albums/";
                return true;
            }

            return false;
        }

        /// <summary>
        /// 主地址，增加相册
        /// </summary>
        /// <param name="url"></param>
        public Helper_Yupoo(string url)
        {
            CurrentMethod = Method.GetInfo;

            if (!IsValid(url))
                throw new Exception(UIText.Text("Error_AlbumNotSupport"));
        }

        /// <summary>
        /// 获取相薄信息
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public mod_siteinfo_item getAlbumInfo(string url)
        {
            if (CurrentMethod != Method.GetInfo)
                throw new Exception("invalid constructor");

            mod_siteinfo_item info = new mod_siteinfo_item();

            string res;
            // The page is fetched from the url argument, not from CategoryUrl. On a failed fetch,
            // info is returned as newly constructed.
            if (Utils.URL_get(url, out res))
            {
                if (isVIP)
                {
                    // The lazy first group stops at the first "的", so
                    // "<title>abc的相册_又拍图片管家</title>" gives the Title "abc".
                    Match m = Regex.Match(res, @"<title>(.+?)的(.+?)_又拍图片管家</title>");
                    if (m.Success)
                        info.Title = m.Groups[1].Value.Trim();

                    info.MainUrl = CategoryUrl;
                }
                else
                {
                    Match m = Regex.Match(res, @"<title>(.+?)的(.+?) - 又拍网</title>");
                    if (m.Success)
                        info.Title = m.Groups[1].Value.Trim();

                    info.MainUrl = CategoryUrl;
                }
            }

            return info;
        }

        /// <summary>
        /// 分类更新构造函数
        /// </summary>
        /// <param name="a"></param>
        /// <param name="bw"></param>
        public Helper_Yupoo(mod_album_item a, BackgroundWorker bw)
        {
            CurrentMethod = Method.GetCategory;

            Album = a;
            bwWorker = bw;

            if (!IsValid(Album.a_url))
                throw new Exception(UIText.Text("Error_AlbumNotSupport"));
        }

        /// <summary>
        /// 获取分页的最大页数
        /// </summary>
        /// <param name="res"></param>
        /// <returns></returns>
        private int getMaxPage(string res)
        {
            // A page without a pagination block counts as a single page.
            int maxPage = 1;

            Match m = Regex.Match(res, @"<div class=""pages"">(.+?)</div>", RegexOptions.Singleline);
            if (m.Success)
            {
                // Every numbered link counts and the largest wins, e.g. links 2, 3 and 12 give 12.
                // Text that does not parse becomes 0 and cannot beat the starting 1.
                MatchCollection mc = Regex.Matches(m.Groups[1].Value, @"<a (.+?)>(\d+)</a>");
                for (int i = 0; i < mc.Count; i++)
                {
                    int CurPage = SystemUtility.StrToInt(mc[i].Groups[2].Value, 0);
                    if (CurPage > maxPage)
                        maxPage = CurPage;
                }
            }

            return maxPage;
        }

        /// <summary>
        /// 提取分类信息
        /// </summary>
        /// <param name="m"></param>
        /// <param name="header"></param>
        /// <returns></returns>
        private mod_category_item getCategory(Match m, string header)
        {
            mod_category_item item = new mod_category_item();
            // a_id ties each category to the album passed to the constructor.
            item.a_id = Album.a_id;

            if (isVIP)
            {
                // Group numbers follow the patterns in getCategory(). In the VIP layout, 2 is the
                // link, 5 the cover image, 9 the title and 12 the photo count; the ordinary layout
                // uses 1, 2, 5 and 6.
                item.c_title = m.Groups[9].Value.Trim();
                item.c_cover = m.Groups[5].Value.Trim();
                item.c_url = m.Groups[2].Value.Trim();
                item.c_count = SystemUtility.StrToInt(m.Groups[12].Value, 0);
            }
            else
            {
                item.c_title = m.Groups[5].Value.Trim();
                item.c_cover = m.Groups[2].Value.Trim();
                item.c_url = m.Groups[1].Value.Trim();
                item.c_count = SystemUtility.StrToInt(m.Groups[6].Value, 0);
            }

            // Relative links are made absolute with header, which getCategory() takes from
            // Utils.UrlHeader of the category list URL.
            if (!item.c_url.StartsWith("http"))
                item.c_url = header + item.c_url;

            // c_path is the category's folder name, which getPhoto puts under the album folder in
            // each p_filename.
            item.c_path = Utils.CorrectPath(item.c_title);
            item.c_date = DateTime.Now;

            return item;
        }

        /// <summary>
        /// 获取所有分类信息
        /// </summary>
        /// <returns></returns>
        public List<mod_category_item> getCategory()
        {
            if (CurrentMethod != Method.GetCategory)
                throw new Exception("invalid constructor");

            string url, header, res, errmsg;
            url = CategoryUrl;
            header = Utils.UrlHeader(url);

            if (!Utils.URL_get(url, out res))
            {
                errmsg = UIText.Text("Error_AlbumCategoryFailed") + " " + url;
                AddLog(errmsg);
                throw new Exception(errmsg);
            }

            string RegText = isVIP ?
                @"<div class=""SetCase"">(.+?)<a href=""(.+?)""><img class=""(.+?)"" sr(.+?)=""(.+?)"" (.+?)</div>(.+?)<h4><a (.+?)>(.+?)</a></h4>(.+?)<p>(.+?)<b>(\d+)</b>张图片(.+?)</p>(.+?)</div>" :
                @"<div class=""set-case""><a href=""(.+?)""><img src=""(.+?)""(.+?)/></a></div><div class=""set-details""><h4><a(.+?)>(.+?)</a></h4><div><strong>(\d+)</strong>张照片</div>";

            List<mod_category_item> li = new List<mod_category_item>();

            int CurPage = 1;
            // The page count comes from the first page only.
            int MaxPage = getMaxPage(res);
            while (CurPage <= MaxPage)
            {
                // Cancellation is checked once per page, before that page is parsed, and throwing
                // discards the categories collected so far.
                if (IsCancel())
                {
                    errmsg = UIText.Text("Info_AlbumCategoryCancel");
                    AddLog(errmsg);
                    throw new Exception(errmsg);
                }

                // Singleline lets "." cross line breaks, so one match can span several lines of
                // HTML.
                MatchCollection mc = Regex.Matches(res, RegText, RegexOptions.Singleline);
                for (int i = 0; i < mc.Count; i++)
                    li.Add(getCategory(mc[i], header));

                // Progress is the share of pages done, e.g. page 2 of 4 reports 50.
                ReportProgress((CurPage * 100 / MaxPage), string.Format(UIText.Text("Caption_PageCategory"), CurPage));

                CurPage++;
                if (CurPage <= MaxPage)
                {
                    // Later pages are CategoryUrl plus "page2/", "page3/" and so on. A failed page
                    // ends the whole call, with the first page's URL in the message.
                    if (!Utils.URL_get(string.Format("{0}page{1}/", CategoryUrl, CurPage), out res))
                    {
                        errmsg = UIText.Text("Error_AlbumCategoryFailed") + " " + url;
                        AddLog(errmsg);
                        throw new Exception(errmsg);
                    }
                }
            }

            // Holds the categories of every page, in page order.
            return li;
        }

        /// <summary>
        /// 下载相片构造函数
        /// </summary>
        /// <param name="a"></param>
        /// <param name="c"></param>
        /// <param name="bw"></param>
        public Helper_Yupoo(mod_album_item a, mod_category_item c, BackgroundWorker bw)
        {
            CurrentMethod = Method.GetPhoto;

            Album = a;
            Category = c;
            bwWorker = bw;

            if (!IsValid(a.a_url))
                throw new Exception(UIText.Text("Error_AlbumNotSupport"));
        }

        /// <summary>
        /// 提取图片信息
        /// </summary>
        /// <param name="m"></param>
        /// <returns></returns>
        private mod_photo_item getPhoto(Match m)
        {
            mod_photo_item item = new mod_photo_item();
            item.a_id = Album.a_id;
            item.c_id = Category.c_id;

            if (isVIP)
            {
                // Group numbers follow the patterns in getPhoto(int, int). In the VIP layout, 5 is
                // the photo page link, 7 the image, 10 the description and 14 the upload date; the
                // ordinary layout uses 3, 5, 8 and 12.
                item.p_title = m.Groups[1].Value.Trim();
                item.p_url = m.Groups[5].Value.Trim();
                item.p_photo = m.Groups[7].Value.Trim();
                item.p_desc = m.Groups[10].Value.Trim();
                item.p_date = SystemUtility.StrToDateTime(m.Groups[14].Value);
            }
            else
            {
                item.p_title = m.Groups[1].Value.Trim();
                item.p_url = m.Groups[3].Value.Trim();
                item.p_photo = m.Groups[5].Value.Trim();
                item.p_desc = m.Groups[8].Value.Trim();
                item.p_date = SystemUtility.StrToDateTime(m.Groups[12].Value);
            }
            // The file name is the upload date plus the current time to the millisecond and the
            // photo's number in this fetch, for example "20120305" + "141502123" + "1" + ".jpg", in
            // the folder Album.a_path\Category.c_path: photos of one date read in the same
            // millisecond get names of their own. A photo URL with no "." makes LastIndexOf return
            // -1 and Substring throw.
            item.p_filename = string.Format(@"{0}\{1}\{2}{3}",
                Album.a_path, Category.c_path,
                item.p_date.ToString("yyyyMMdd") + DateTime.Now.ToString("HHmmssfff") + (++PhotoCount),
                item.p_photo.Substring(item.p_photo.LastIndexOf(".")));

            return item;
        }

        /// <summary>
        /// 取得分类图片
        /// </summary>
        /// <returns></returns>
        public List<mod_photo_item> getPhoto(int totalcate, int currcate)
        {
            if (CurrentMethod != Method.GetPhoto)
                throw new Exception("invalid constructor");

            string url, res, errmsg;
            // The "?style=detail" view is requested because the patterns below expect its layout
            // with titles, descriptions and upload dates.
            url = Category.c_url + "?style=detail";

            if (!Utils.URL_get(url, out res))
            {
                errmsg = UIText.Text("Error_AlbumPhotoFailed") + " " + url;
                AddLog(errmsg);
                throw new Exception(errmsg);
            }

            string RegText = isVIP ? 
                @"<div class=""small-title-display"">(.*?)</div>(.+?)<div(.+?)>(.+?)<a href=""(.+?)""(.+?)><img src=""(.+?)""(.+?)/></a>(.+?)<div class=""small-des-display"">(.*?)</div>(.+?)</div>(.+?)<div class=""DateTime"">(.+?)上传于 (.+?) \| (\d+)次浏览                    </div>" :
                @"<div class=""small-title-display"">(.*?)</div>(.+?)<a href=""(.+?)""(.+?)><img src=""(.+?)""(.+?)/></a>(.+?)<div class=""small-des-display"">(.+?)</div>(.+?)<div class=""datetime"">(.+?)上传于<a(.+?)>(.+?)</a>(.+?)</div>(.+?)<div class=""activity"">(.+?)<span>(\d+)浏览</span>(.+?)</div>";

            List<mod_photo_item> li = new List<mod_photo_item>();

            int CurPage = 1;
            int MaxPage = getMaxPage(res);
            while (CurPage <= MaxPage)
            {
                if (IsCancel())
                {
                    errmsg = UIText.Text("Info_CategoryDownloadCancel");
                    AddLog(errmsg);
                    throw new Exception(errmsg);
                }

                MatchCollection mc = Regex.Matches(res, RegText, RegexOptions.Singleline);
                for (int i = 0; i < mc.Count; i++)
                    li.Add(getPhoto(mc[i]));

                // Adds currcate whole categories to the page share of this one and spreads the sum
                // over totalcate. With totalcate 4, currcate 1 and page 1 of 2, (50 + 100) / 4
                // reports 37 in integer division.
                ReportProgress((((CurPage * 100 / MaxPage) + (currcate * 100)) / (totalcate)), string.Format(UIText.Text("Caption_PagePhoto"), CurPage));

                CurPage++;
                if (CurPage <= MaxPage)
                {
                    // Later pages take the form c_url + "page2/?style=detail".
                    if (!Utils.URL_get(string.Format("{0}page{1}/?style=detail", Category.c_url,CurPage), out res))
                    {
                        errmsg = UIText.Text("Error_AlbumPhotoFailed") + " " + url;
                        AddLog(errmsg);
                        throw new Exception(errmsg);
                    }
                }
            }

            // Each item already carries the p_filename it will be saved under.
            return li;
        }

        /// <summary>
        /// 获取分类图片封面
        /// </summary>
        /// <param name="c"></param>
        /// <param name="bw"></param>
        public Helper_Yupoo(mod_category_item c, BackgroundWorker bw)
        {
            CurrentMethod = Method.GetThumb;

            Category = c;
            bwWorker = bw;

            // With no album given, isVIP and CategoryUrl come from the category's own URL.
            if (!IsValid(c.c_url))
                throw new Exception(UIText.Text("Error_AlbumNotSupport"));
        }

        /// <summary>
        /// 提取图片信息
        /// </summary>
        /// <param name="m"></param>
        /// <returns></returns>
        private mod_photo_item getThumb(Match m)
        {
            mod_photo_item item = new mod_photo_item();
            // header only prefixes the photo page link; the image URL is kept as written, and the
            // item gets no album id or file name.
            string header = Utils.UrlHeader(Category.c_url);
            item.c_id = Category.c_id;

            if (isVIP)
            {
                // Group numbers follow the patterns in getThumb(): 5, 6 and 7 are the link, title
                // and image in the VIP layout, and 4, 5 and 6 in the ordinary one.
                item.p_title = m.Groups[6].Value.Trim();
                item.p_url = header + m.Groups[5].Value.Trim();
                item.p_photo = m.Groups[7].Value.Trim();
            }
            else
            {
                item.p_title = m.Groups[5].Value.Trim();
                item.p_url = header + m.Groups[4].Value.Trim();
                item.p_photo = m.Groups[6].Value.Trim();
            }

            return item;
        }

        /// <summary>
        /// 取得分类图片封面
        /// </summary>
        /// <returns></returns>
        public List<mod_photo_item> getThumb()
        {
            if (CurrentMethod != Method.GetThumb)
                throw new Exception("invalid constructor");

            string url, res, errmsg;
            // The patterns below expect the thumbnail view's list items with "thumb_" ids.
            url = Category.c_url + "?style=thumbnail";

            if (!Utils.URL_get(url, out res))
            {
                errmsg = UIText.Text("Error_AlbumPhotoFailed") + " " + url;
                AddLog(errmsg);
                throw new Exception(errmsg);
            }

            string RegText = isVIP ? 
                @"<li>(.+?)<div(.+?)id=""thumb_(\d+)"">(.+?)<a href=""(.+?)"" title=""(.+?)"" class=""img""><img src=""(.+?)""(.+?)/></a>(.+?)</div>(.+?)</li>" :
                @"<li>(.+?)<div id=""thumb_(\d+)"">(.+?)<a href=""(.+?)"" class=""img"" title=""(.+?)""><img src=""(.+?)""(.+?)/></a>(.+?)</div>(.+?)</li>";

            List<mod_photo_item> li = new List<mod_photo_item>();

            int CurPage = 1;
            int MaxPage = getMaxPage(res);
            while (CurPage <= MaxPage)
            {
                if (IsCancel())
                {
                    errmsg = UIText.Text("Info_CategoryDownloadCancel");
                    AddLog(errmsg);
                    throw new Exception(errmsg);
                }

                MatchCollection mc = Regex.Matches(res, RegText, RegexOptions.Singleline);
                for (int i = 0; i < mc.Count; i++)
                    li.Add(getThumb(mc[i]));

                // Progress here is the page share alone, e.g. page 1 of 3 reports 33.
                ReportProgress((CurPage * 100 / MaxPage), string.Format(UIText.Text("Caption_PagePhoto"), CurPage));

                CurPage++;
                if (CurPage <= MaxPage)
                {
                    if (!Utils.URL_get(string.Format("{0}page{1}/?style=thumbnail", Category.c_url, CurPage), out res))
                    {
                        errmsg = UIText.Text("Error_AlbumPhotoFailed") + " " + url;
                        AddLog(errmsg);
                        throw new Exception(errmsg);
                    }
                }
            }

            return li;
        }
    }
}
