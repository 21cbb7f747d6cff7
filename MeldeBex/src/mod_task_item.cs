/*
 * Runs one download job on a BackgroundWorker. The job is either a whole category, whose photo
 * list Helper_Yupoo fetches first, or a list of photos already chosen. The photos then go to
 * Helper_Thunder in one batch. Otherwise they are downloaded one by one, skipping addresses
 * already stored and recording each new file in the photo table.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net;

namespace MeldeBex
{
    /// <summary>
    /// 下载任务：一个分类的全部图片，或者选中的图片
    /// </summary>
    public class mod_task_item
    {
        private mod_album_item _album;
        private mod_category_item _category;
        private List<mod_photo_item> _photos;
        private bool _UseThunder;
        public bool UseThunder
        {
            get { return _UseThunder; }
            set { _UseThunder = value; }
        }

        /// <summary>
        /// Category form: _photos stays null until Run replaces it with the fetched list.
        /// </summary>
        public mod_task_item(mod_album_item a, mod_category_item c)
        {
            _album = a;
            _category = c;
        }
        /// <summary>
        /// Selection form: these photos need full file paths already, since Run adds no folder
        /// prefix to them.
        /// </summary>
        public mod_task_item(List<mod_photo_item> photos)
        {
            _photos = photos;
        }

        /// <summary>
        /// 执行任务：分类先取得图片列表，再逐张下载或者交给迅雷
        /// </summary>
        /// <param name="bw"></param>
        public void Run(BackgroundWorker bw)
        {
            List<mod_photo_item> photos = _photos;
            if (_category != null)
            {
                photos = new Helper_Yupoo(_album, _category, bw).getPhoto(1, 0);
                foreach (mod_photo_item one in photos)
                {
                    one.c_title = _category.c_title;
                    // The file name comes back relative and is joined to Form1.mImageDir by plain
                    // concatenation, read at this moment. The folder therefore has to end in a
                    // backslash.
                    one.p_filename = Form1.mImageDir + one.p_filename;
                }
            }

            if (UseThunder)
            {
                Helper_Thunder.AddTask(photos);
                return;
            }

            using (WebClient wc = new WebClient())
            {
                for (int i = 0; i < photos.Count; i++)
                {
                    mod_photo_item one = photos[i];
                    // Checked per photo just before downloading, so a second run skips whatever an
                    // earlier run recorded. A file that was downloaded but failed before addOne is
                    // fetched again.
                    if (dal_photo.hasPhoto(one))
                        continue;
                    // The folder is everything before the last backslash. A path with no backslash
                    // gives -1, and Substring throws.
                    Utils.ForceDirectories(one.p_filename.Substring(0, one.p_filename.LastIndexOf('\\')));
                    wc.DownloadFile(one.p_photo, one.p_filename);
                    BaseDAL<mod_photo_item>.addOne(one);
                    // Progress counts list positions, skipped ones included. For example, the 2nd
                    // photo of 4 reports 2*100/4 = 50. Skipped photos report nothing.
                    bw.ReportProgress((i + 1) * 100 / photos.Count, string.Format("下载图片：{0} {1}", one.c_title, one.p_title));
                }
            }
        }
    }
}
