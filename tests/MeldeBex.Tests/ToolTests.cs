/*
 * Drives the main window, the folder tree and the batch image tool through their private members
 * by reflection. It checks the album list, category loading, thumbnail selection, path selection,
 * and convert, rename, resize and watermark runs. Tests that write database rows remove them in
 * finally blocks. The image tests share the static Helper_ImageTool.mSetting object, so each sets
 * the options it uses and then calls InitWorking, PrepareWorking and Working in that order on the
 * same root. Temporary folders come from NewFolder and are not deleted here.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

// Mono's Windows Forms take the windows of one test at a time
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MeldeBex.Tests
{
    /// The main window, the folder tree and the image tool (they need a display: xvfb-run).
    public class ToolTests
    {
        /// <summary>
        /// Returns a new, empty folder with a random name under the temp directory, so tests never
        /// see each other's files.
        /// </summary>
        static string NewFolder()
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            return dir;
        }

        [Fact]
        public void MainWindowListsTheAlbumsOfTheDatabase()
        {
            mod_album_item one = new mod_album_item();
            one.a_title = "窗口相册";
            one.a_url = "http://v.yupoo.com/photos/test-window/albums/";
            // addOne returns the new row's id, which is kept on the item so the list entry can be
            // matched by id and the row deleted afterwards.
            one.a_id = BaseDAL<mod_album_item>.addOne(one);
            try
            {
                using (Form1 form = new Form1())
                {
                    // BindAlbum is private, so it is invoked by reflection to fill lvAlbum from
                    // the database without showing the window.
                    typeof(Form1).GetMethod("BindAlbum", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, null);
                    ListView lvAlbum = (ListView)typeof(Form1).GetField("lvAlbum", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                    Assert.Contains(lvAlbum.Items.Cast<ListViewItem>(), i => i.Text == "窗口相册" && ((mod_album_item)i.Tag).a_id == one.a_id);
                }
            }
            finally
            {
                // The row is removed even when an assertion fails, so later runs find no leftover
                // album.
                BaseDAL<mod_album_item>.delOne(one.a_id);
            }
        }

        [Fact]
        public void CategoriesOpenedOnlineKeepTheirStoredIds()
        {
            mod_album_item album = new mod_album_item();
            album.a_id = 900020;
            album.a_url = "http://www.yupoo.com/photos/bob/albums/";
            // Categories stored for this fixed album id are cleared first, so the first open has
            // to fetch them online and store new rows.
            dal_category.clearCategory(album.a_id);
            try
            {
                using (Form1 form = new Form1())
                {
                    MethodInfo open = typeof(Form1).GetMethod("bw_DoWork", BindingFlags.NonPublic | BindingFlags.Instance);
                    // Each call gets its own DoWorkEventArgs, so both results can be compared
                    // afterwards.
                    DoWorkEventArgs first = new DoWorkEventArgs(album), second = new DoWorkEventArgs(album);
                    open.Invoke(form, new object[] { new BackgroundWorker(), first });
                    // The second call on the same album must return the same ids as the first,
                    // which shows stored categories are reused and not inserted again.
                    open.Invoke(form, new object[] { new BackgroundWorker(), second });
                    List<mod_category_item> categories = (List<mod_category_item>)first.Result;
                    Assert.Equal(3, categories.Count);
                    Assert.All(categories, c => Assert.True(c.c_id > 0));
                    Assert.Equal(categories.Select(c => c.c_id), ((List<mod_category_item>)second.Result).Select(c => c.c_id));
                    // Three rows in the table after two opens means the second open added no
                    // duplicates.
                    Assert.Equal(3, BaseDAL<mod_category_item>.getAllList("a_id=" + album.a_id, string.Empty).Count);
                }
            }
            finally
            {
                dal_category.clearCategory(album.a_id);
            }
        }

        [Fact]
        public void ThumbnailsAreSelectedAllNoneAndReversedOnceTheirPicturesAreIn()
        {
            using (Form1 form = new Form1())
            {
                BindingFlags field = BindingFlags.NonPublic | BindingFlags.Instance;
                ListView lvPicture = (ListView)typeof(Form1).GetField("lvPicture", field).GetValue(form);
                ImageList ilPicture = (ImageList)typeof(Form1).GetField("ilPicture", field).GetValue(form);
                // Four images are added so every index the items use, up to 3, exists in the list.
                for (int i = 0; i < 4; i++) ilPicture.Images.Add(new Bitmap(8, 8));
                // plain, selected, and one whose pictures are still loading
                foreach (int index in new[] { 0, 3, -1 }) lvPicture.Items.Add("p").ImageIndex = index;
                // Even indexes are unselected pictures and the next odd index is the same picture
                // selected. Trace from 0,3: reverse gives 1,2; all gives 1,3; none gives 0,2. The
                // -1 item, a picture not loaded yet, is never changed.
                MethodInfo select = typeof(Form1).GetMethod("lvPicture_Select", field);
                foreach (string method in new[] { "reverse", "all", "none" })
                    select.Invoke(form, new object[] { method });
                Assert.Equal(new[] { 0, 2, -1 }, lvPicture.Items.Cast<ListViewItem>().Select(i => i.ImageIndex));
                select.Invoke(form, new object[] { "reverse" });
                Assert.Equal(new[] { 1, 3, -1 }, lvPicture.Items.Cast<ListViewItem>().Select(i => i.ImageIndex));
            }
        }

        [Fact]
        public void FolderTreeSelectsAFolderAndGivesItsPath()
        {
            string dir = NewFolder();
            Directory.CreateDirectory(Path.Combine(dir, "sub"));
            using (TreeView tv = new TreeView())
            {
                // A freshly built tree has no current path.
                Helper_Shell.CreateShellTree(tv);
                Assert.Equal(string.Empty, Helper_Shell.CurrentPath);
                // Setting CurrentPath with backslashes and a trailing separator selects the
                // matching node. Reading it back gives the path without the trailing separator,
                // and the backslashes are replaced so the comparison holds whichever separator the
                // getter joins with.
                Helper_Shell.CurrentPath = dir + "\\sub\\";
                Assert.Equal("sub", tv.SelectedNode.Text);
                Assert.Equal(dir + "/sub", Helper_Shell.CurrentPath.Replace('\\', '/'));
            }
        }

        [Fact]
        public void BatchRunConvertsRenamesResizesAndWatermarksIntoTheOutputFolder()
        {
            string src = NewFolder(), output = NewFolder();
            Directory.CreateDirectory(Path.Combine(src, "sub"));
            using (Bitmap bmp = new Bitmap(400, 200))
            {
                using (Graphics g = Graphics.FromImage(bmp)) g.Clear(Color.SkyBlue);
                bmp.Save(Path.Combine(src, "a.bmp"), ImageFormat.Bmp);
                bmp.Save(Path.Combine(src, "b.gif"), ImageFormat.Gif);
                bmp.Save(Path.Combine(src, "sub", "c.jpg"), ImageFormat.Jpeg);
            }
            // A text file among the pictures must be skipped: only the three pictures reach the
            // output.
            File.WriteAllText(Path.Combine(src, "notes.txt"), "skipped");

            mod_tool_setting_item s = Helper_ImageTool.mSetting;
            s.OutputDir = output;
            s.HandleSubdir = true;
            s.WorkMode = Helper_ImageTool.WorkMode.WM_Both;
            // '$' becomes the folder's name and each '#' one digit of a counter that starts at
            // RenameOriginal and steps by RenameIncrement. CalRenameExpression is checked on its
            // own at the end of this class.
            s.RenameExpr = "$_##";
            s.RenameOriginal = 1;
            s.RenameIncrement = 1;
            s.Resize = true;
            // InitWorking is expected to turn '50%' into by-percent mode. With the ratio kept and
            // no height, 400x200 becomes 200x100.
            s.ResizeWidth = "50%";
            s.ResizeHeight = string.Empty;
            s.ResizeKeepRatio = true;
            s.WaterMark = true;
            s.WaterMarkText = "MB";
            s.WaterMarkUseImage = true;
            // The watermark image lives in a folder of its own so it is not picked up as a source
            // picture.
            s.WaterMarkUseImageSrc = Path.Combine(NewFolder(), "mark.bmp");
            using (Bitmap mark = new Bitmap(40, 20))
                mark.Save(s.WaterMarkUseImageSrc, ImageFormat.Bmp);
            // Both text and image watermarks are enabled and placed at the bottom right.
            s.WaterMarkPosition = Helper_ImageTool.WaterMarkPosition.MP_RightBottom;

            string root = src + "\\";
            Assert.True(Helper_ImageTool.InitWorking(root));
            Assert.Equal(Helper_ImageTool.ResizeMode.RM_ByPercent, s.ResizeMode);
            Helper_ImageTool.PrepareWorking(root);
            BackgroundWorker bw = new BackgroundWorker();
            // BackgroundWorker.ReportProgress throws unless WorkerReportsProgress is true.
            bw.WorkerReportsProgress = true;
            Helper_ImageTool.Working(bw);

            // The two top-level pictures become JPEGs named after the source folder, with counters
            // 01 and 02.
            string[] renamed = Directory.GetFiles(output, Path.GetFileName(src) + "_0?.jpg");
            Assert.Equal(2, renamed.Length);
            using (Bitmap a = new Bitmap(renamed[0]))
            {
                Assert.Equal(new Size(200, 100), a.Size);
                // The top-left corner is far from the bottom-right mark, so it should still show
                // the sky-blue fill, allowing for JPEG loss.
                Color corner = a.GetPixel(2, 2);
                Assert.True(corner.B > 200 && corner.G > 180, "the watermark leaves the picture as it is: " + corner);
            }
            // The subfolder is recreated in the output, and its picture is named after the
            // subfolder with a counter that starts again at 01.
            Assert.True(File.Exists(Path.Combine(output, "sub", "sub_01.jpg")));
            Assert.Equal(3, Directory.GetFiles(output, "*", SearchOption.AllDirectories).Length);

            // a second run takes its own height alone, with no width left from the first, and the
            // text for a watermark picture that is gone
            File.Delete(s.WaterMarkUseImageSrc);
            s.OutputDir = output = NewFolder();
            s.ResizeWidth = string.Empty;
            // Height 50 is in pixels. With the ratio kept, 400x200 becomes 100x50, which would
            // fail if the earlier 50% width still applied.
            s.ResizeHeight = "50";
            Helper_ImageTool.InitWorking(root);
            Helper_ImageTool.PrepareWorking(root);
            Helper_ImageTool.Working(bw);
            using (Bitmap a = new Bitmap(Directory.GetFiles(output, "*.jpg")[0]))
                Assert.Equal(new Size(100, 50), a.Size);
        }

        [Fact]
        public void RenameModeRenamesInPlaceAndKeepsANameThatIsTaken()
        {
            string src = NewFolder();
            File.WriteAllText(Path.Combine(src, "x.jpg"), "x: not decoded in rename mode");
            File.WriteAllText(Path.Combine(src, "y.jpg"), "y");
            mod_tool_setting_item s = Helper_ImageTool.mSetting;
            s.OutputDir = NewFolder();
            s.HandleSubdir = false;
            // Rename mode works in place in src, so the output folder set above stays unused by
            // this run.
            s.WorkMode = Helper_ImageTool.WorkMode.WM_Rename;
            s.RenameExpr = "pic#";
            s.RenameOriginal = 5;
            // With increment 0, both files map to pic5.jpg, so the second one meets a name that is
            // taken.
            s.RenameIncrement = 0;
            Helper_ImageTool.InitWorking(src + "\\");
            Helper_ImageTool.PrepareWorking(src + "\\");
            BackgroundWorker bw = new BackgroundWorker();
            bw.WorkerReportsProgress = true;
            Helper_ImageTool.Working(bw);
            // both take the name pic5.jpg: the second keeps its own
            string[] names = Directory.GetFiles(src).Select(Path.GetFileName).OrderBy(n => n).ToArray();
            Assert.Equal("pic5.jpg", names[0]);
            // The first character of each file shows that both contents survived, one under
            // pic5.jpg and the other under its old name.
            Assert.Equal(new[] { "x", "y" }, names.Select(n => File.ReadAllText(Path.Combine(src, n)).Substring(0, 1)).OrderBy(c => c));
        }

        [Fact]
        public void RenameExpressionAndWatermarkPositionFollowTheirRules()
        {
            // '$' becomes the given folder name, '###' pads 7 to 007, and a lone '#' gives 7.
            Assert.Equal("相册_007-7", Helper_ImageTool.CalRenameExpression("$_###-#", "相册", 7));
            // Bottom right takes the margin from the far edges: 800-200-10 = 590 and 600-200-10 =
            // 390.
            Assert.Equal(new PointF(590, 390), Helper_ImageTool.GetPosition(Helper_ImageTool.WaterMarkPosition.MP_RightBottom,
                new SizeF(800, 600), new SizeF(200, 200), new Point(10, 10)));
            // Top centres x as (800-200)/2 = 300 and puts y at the 10 margin.
            Assert.Equal(new PointF(300, 10), Helper_ImageTool.GetPosition(Helper_ImageTool.WaterMarkPosition.MP_Top,
                new SizeF(800, 600), new SizeF(200, 200), new Point(10, 10)));
        }
    }
}
