/*
 * Exercises address recognition, page reading, the album and photo tables and the download task
 * end to end, plus the path, link, picture and open helpers. The album site and the database have
 * to be reachable. Tests that write rows use their own album ids and clear them afterwards. Worker
 * supplies the progress-reporting BackgroundWorker that Helper_Yupoo and mod_task_item report
 * through. Album builds an unsaved album record the way the program fills one.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;

namespace MeldeBex.Tests
{
    /// The album jobs against the album site stand-in (reached as the HTTP proxy) and MariaDB.
    public class AlbumTests
    {
        static BackgroundWorker Worker()
        {
            BackgroundWorker bw = new BackgroundWorker();
            // Without this, ReportProgress throws InvalidOperationException.
            bw.WorkerReportsProgress = true;
            return bw;
        }

        static mod_album_item Album(string url, string title)
        {
            mod_album_item one = new mod_album_item();
            one.a_url = url;
            one.a_title = title;
            one.a_path = Utils.CorrectPath(title);
            one.a_type = Utils.AblumType.Yupoo.ToString();
            return one;
        }

        [Theory]
        [InlineData("http://v.yupoo.com/photos/alice/", "爱丽丝女装", "http://v.yupoo.com/photos/alice/albums/")]
        [InlineData("http://v.yupoo.com/photos/alice", "爱丽丝女装", "http://v.yupoo.com/photos/alice/albums/")]
        [InlineData("http://alice.v.yupoo.com/", "爱丽丝女装", "http://v.yupoo.com/photos/alice/albums/")]
        [InlineData("http://www.yupoo.com/photos/bob/", "鲍勃鞋业", "http://www.yupoo.com/photos/bob/albums/")]
        [InlineData("http://bob.yupoo.com/", "鲍勃鞋业", "http://www.yupoo.com/photos/bob/albums/")]
        public void AlbumInfoIsReadFromEveryAddressForm(string url, string title, string mainUrl)
        {
            Assert.Equal(Utils.AblumType.Yupoo, Utils.getAlbumType(url));
            mod_siteinfo_item info = new Helper_Yupoo(url).getAlbumInfo(url);
            Assert.Equal(title, info.Title);
            Assert.Equal(mainUrl, info.MainUrl);
        }

        [Fact]
        public void AddressOfNoKnownSiteIsRefused()
        {
            // Only an exception from the Helper_Yupoo constructor gives None, so this proves that
            // a foreign host makes it throw.
            Assert.Equal(Utils.AblumType.None, Utils.getAlbumType("http://www.example.com/photos/alice/"));
        }

        [Fact]
        public void AlbumIsAddedListedRefusedTwiceAndDeleted()
        {
            mod_album_item one = Album("http://v.yupoo.com/photos/test-add/albums/", "测试相册");
            // The return value of addOne is taken as the new key, which the later lookups and
            // delOne need.
            one.a_id = BaseDAL<mod_album_item>.addOne(one);
            Assert.True(dal_album.hasAlbum(one.a_url));
            Assert.Contains(BaseDAL<mod_album_item>.getAllList(), a => a.a_id == one.a_id && a.a_title == "测试相册");
            Assert.Equal("测试相册", new mod_album_item(one.a_id).a_title);
            BaseDAL<mod_album_item>.delOne(one.a_id);
            // Once the row is deleted, the address check fails again, so the same address could be
            // added anew.
            Assert.False(dal_album.hasAlbum(one.a_url));
        }

        [Theory]
        [InlineData("http://v.yupoo.com/photos/alice/albums/", "春季连衣裙", "http://v.yupoo.com/photos/alice/albums/1001/")]
        [InlineData("http://www.yupoo.com/photos/bob/albums/", "运动鞋", "http://www.yupoo.com/photos/bob/albums/2001/")]
        public void CategoriesThumbnailsAndPhotosAreFetchedPageByPage(string url, string first, string firstUrl)
        {
            // Three categories are expected and the site lists two per page, so the third can only
            // come from page 2. This proves getCategory follows the page links.
            List<mod_category_item> categories = new Helper_Yupoo(Album(url, "x"), Worker()).getCategory();
            Assert.Equal(3, categories.Count);
            Assert.Equal(first, categories[0].c_title);
            Assert.Equal(firstUrl, categories[0].c_url);
            Assert.Equal(4, categories[0].c_count);
            Assert.EndsWith("/square.jpg", categories[2].c_cover);

            // Four thumbnails at three per page span two pages the same way, and the last one is
            // on page 2.
            List<mod_photo_item> thumbs = new Helper_Yupoo(categories[0], Worker()).getThumb();
            Assert.Equal(4, thumbs.Count);
            Assert.Equal(first + "黑色款", thumbs[3].p_title);
            Assert.StartsWith(firstUrl, thumbs[3].p_url);
            Assert.EndsWith("/square.jpg", thumbs[3].p_photo);

            // the first two photos of each first category share their upload date
            List<mod_photo_item> photos = new Helper_Yupoo(Album(url, "x"), categories[0], Worker()).getPhoto(1, 0);
            Assert.Equal("红色款，尺码齐全", photos[0].p_desc);
            // All four file names must differ, even where upload dates match.
            Assert.Equal(4, photos.Select(p => p.p_filename).Distinct().Count());
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void CategoryTaskSavesEachPhotoOnceUnderImageDir(bool thunder)
        {
            // A fresh folder for each run. It ends in a backslash because mod_task_item joins
            // relative names to it and cuts paths at the last backslash.
            string imageDir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()) + "\\";
            Form1.mImageDir = imageDir;
            mod_album_item album = Album("http://www.yupoo.com/photos/bob/albums/", "鲍勃鞋业");
            // The two cases get their own ids, 900000 and 900001, so their rows never mix.
            album.a_id = 900000 + (thunder ? 1 : 0);
            mod_category_item category = new Helper_Yupoo(album, Worker()).getCategory()[1];
            // Removes rows left by an earlier failed run. Since hasPhoto matches on address alone,
            // such rows would otherwise make every download be skipped.
            dal_photo.clearPhotoByAlbum(album.a_id);
            try
            {
                mod_task_item task = new mod_task_item(album, category);
                task.UseThunder = thunder;
                task.Run(Worker());

                // Files land under the album title and then the category title, so
                // getCategory()[1] must be titled 皮鞋 and hold four photos.
                string dir = imageDir + "鲍勃鞋业\\皮鞋";
                Assert.Equal(4, Directory.GetFiles(dir).Length);
                List<mod_photo_item> rows = BaseDAL<mod_photo_item>.getAllList("a_id=" + album.a_id, "p_id");
                Assert.Equal(4, rows.Count);
                Assert.True(File.Exists(rows[0].p_filename));
                Assert.Equal(new System.DateTime(2010, 4, 1), rows[0].p_date);

                // A second run, in either mode, must leave exactly four files and four rows.
                task.Run(Worker());
                Assert.Equal(4, Directory.GetFiles(dir).Length);
                Assert.Equal(4, BaseDAL<mod_photo_item>.getAllList("a_id=" + album.a_id, string.Empty).Count);
            }
            finally
            {
                // Runs even when an assertion fails, removing this album id's files and rows.
                dal_photo.clearPhotoByAlbum(album.a_id);
            }
        }

        [Fact]
        public void PhotosAreCountedAndClearedByCategory()
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            int aid = 900010;
            List<mod_photo_item> photos = new List<mod_photo_item>();
            // Two photos go in category 7 and one in category 8, each with its own address and a
            // one-byte file, so the counts and the clearing can be told apart by category.
            foreach (int cid in new int[] { 7, 7, 8 })
            {
                mod_photo_item one = new mod_photo_item();
                one.a_id = aid;
                one.c_id = cid;
                one.p_photo = "http://pic.yupoo.com/count/" + photos.Count + "/big.jpg";
                one.p_filename = Path.Combine(dir, photos.Count + ".jpg");
                File.WriteAllText(one.p_filename, "x");
                one.p_id = BaseDAL<mod_photo_item>.addOne(one);
                photos.Add(one);
            }
            Hashtable counts = dal_photo.getCountByCategory(aid);
            // The Hashtable holds boxed ints, so these compare equal to the int literals.
            Assert.Equal(2, counts[7]);
            Assert.Equal(1, counts[8]);
            Assert.True(dal_photo.hasPhoto(photos[2]));

            // Clearing category 7 must remove the files and rows of photos 0 and 1 only. Photo 2,
            // in category 8, keeps both.
            dal_photo.clearPhotoByCategory(7);
            Assert.False(File.Exists(photos[0].p_filename));
            Assert.True(File.Exists(photos[2].p_filename));
            Assert.False(dal_photo.hasPhoto(photos[0]));
            Assert.True(dal_photo.hasPhoto(photos[2]));
            // Clearing by album removes what is left, including photo 2's file.
            dal_photo.clearPhotoByAlbum(aid);
            Assert.False(File.Exists(photos[2].p_filename));
        }

        [Fact]
        public void LinksPathsAndPicturesFollowTheirRules()
        {
            // The slash, colon, backslash and star each become _, and the outer spaces are trimmed
            // while the inner one stays.
            Assert.Equal("a_b_c_ _", Utils.CorrectPath(" a/b:c\\ * "));
            Assert.Equal("http://pic.yupoo.com/a/1/big.jpg", Utils.LinkFromUrl("http://pic.yupoo.com/a/1/square.jpg", false));
            Assert.Equal("<img src=\"http://pic.yupoo.com/a/1/big.jpg\" />", Utils.LinkFromUrl("http://pic.yupoo.com/a/1/square.jpg", true));
            Assert.Equal("http://v.yupoo.com", Utils.UrlHeader("http://v.yupoo.com/photos/alice/albums/"));

            // A square.jpg address must give a 75 by 75 picture, and an unreachable host must give
            // the blank fallback rather than null. The selection overlay must change the corner
            // pixel.
            Image picture = Utils.ImageFromUrl("http://pic.yupoo.com/alice/1001/square.jpg");
            Assert.Equal(new Size(75, 75), picture.Size);
            Assert.NotNull(Utils.ImageFromUrl("http://nowhere.invalid/none.jpg"));
            Assert.NotEqual(((Bitmap)picture).GetPixel(0, 0), ((Bitmap)Utils.ImageFromImage(picture)).GetPixel(0, 0));
        }

        [Fact]
        public void AddressesAndFoldersReachTheBrowserInAFormThatOpens()
        {
            // The test reads back, from the file named in XDG_OPEN_LOG, the arguments that
            // xdg-open received.
            string log = Path.GetTempFileName(), dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(Path.Combine(dir, "Men's 相册"));
            Environment.SetEnvironmentVariable("XDG_OPEN_LOG", log);
            // The folder is passed with backslashes and must arrive with this system's separators.
            // The query's & and the apostrophe in Men's must arrive intact.
            string[] opened = { "http://v.yupoo.com/photos/alice/albums/?a=1&b=2", dir + "/Men's 相册/" };
            Utils.OpenUrl(opened[0]);
            // Process.Start returns before the opener finishes, so the log is polled for up to
            // five seconds (50 waits of 100 ms).
            for (int i = 0; i < 50 && File.ReadAllLines(log).Length < 1; i++) Thread.Sleep(100);
            // on a thread of its own, so that an error box fails the test rather than holding it
            new Thread(() => Utils.OpenUrl(dir + "\\Men's 相册\\")) { IsBackground = true }.Start();
            for (int i = 0; i < 50 && File.ReadAllLines(log).Length < 2; i++) Thread.Sleep(100);
            Assert.Equal(opened, File.ReadAllLines(log));
        }
    }
}
