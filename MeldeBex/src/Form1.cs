/*
 * Runs the main window. A list of saved albums leads to an album's categories, which are fetched
 * online and kept in the database by c_id. The categories appear twice with matching indexes: as a
 * checkable list (lvCategory) and as a cover grid (lvCover). Opening a category fills lvPicture
 * with its photos. In both image grids each item owns two ImageList images, an even index and the
 * next odd one, and an odd ImageIndex marks the item as chosen. Downloads are queued in lstTask
 * and started one at a time by the timer on bwTask, while the image-tool tab copies its controls
 * into Helper_ImageTool.mSetting, previews the watermark and runs the batch job on bwTool.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using ClsLib.DBHelper;
using ClsLib.Utility;
using System.Xml;
using System.IO;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using ClsLib.AutoUpgrade;

namespace MeldeBex
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Application base folder. config.xml is read and written here, and it is the fallback
        /// image folder when the config has no ImageDir.
        /// </summary>
        public static string sMainPath = AppDomain.CurrentDomain.BaseDirectory;

        /// <summary>
        /// Used with Invoke so each advert PictureBox and Label is created on the window's thread
        /// while the loop in bwad_DoWork runs on a worker thread.
        /// </summary>
        private delegate PictureBox CreateAdPicCallback();
        private delegate Label CreateAdTextCallback();

        /// <summary>
        /// Account name and password; CreateUserCenter puts the name in a menu caption and uc_Click
        /// puts both into the member-centre link.
        /// </summary>
        public static string mUsername;
        public static string mPassword;
        /// <summary>
        /// Advert pictures and text entries laid out by bwad_DoWork; a null list is simply skipped.
        /// </summary>
        public static List<mod_adpic_item> mAdPic;
        public static List<mod_adtext_item> mAdText;

        /// <summary>
        /// Root download folder. Album and category folders are built by appending a_path (and
        /// c_path) directly to it, so btnImageDir_Click forces it to end in a backslash.
        /// </summary>
        public static string mImageDir;
        /// <summary>
        /// True while lvCover is in front and false while lvPicture is; the copy, open and download
        /// buttons choose which list to read from this flag.
        /// </summary>
        protected bool mCurrViewIsCover = true;
        /// <summary>
        /// Album whose categories were last bound by BindCategoryOnline. OpenCategory,
        /// btnDownload_Click and btnDownloadSelected_Click build folders and tasks from it, so a
        /// category view must exist before those run.
        /// </summary>
        protected mod_album_item mCurrentAlbum;
        /// <summary>
        /// Single worker that runs queued download tasks; tmiTask_Tick starts it with the head of
        /// lstTask whenever it is idle.
        /// </summary>
        protected BackgroundWorker bwTask;
        /// <summary>
        /// Pending download tasks in first-in, first-out order. Entries leave at index 0 when they
        /// are dispatched.
        /// </summary>
        protected List<mod_task_item> lstTask;
        /// <summary>
        /// Workers for category refresh, category download and the image tool. A new instance is
        /// created on every start, so each one carries only the handlers wired at that start.
        /// </summary>
        private BackgroundWorker bwUpdateCategory;
        private BackgroundWorker bwDownload;
        private BackgroundWorker bwTool;

        /// <summary>
        /// Builds the controls, then replaces the window caption and the quick-URL placeholder with
        /// texts from UIText. The placeholder set here is the exact string that the quick-add box
        /// compares against later.
        /// </summary>
        public Form1()
        {
            InitializeComponent();
            CheckForIllegalCrossThreadCalls = false;//WorkerReportsProgress=true后直接跨线程访问界面会报错，忽略它!
            this.Text = UIText.Text("Caption_Form");
            this.txtQuickAlbumUrl.Text = UIText.Text("Caption_QuickUrl");
        }

        #region 界面初始化方面

        /// <summary>
        /// Disposes the container that holds the context menus, image lists and timer created in
        /// InitializeComponent.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Runs the advert layout on a worker without progress reporting, passing the form as its
        /// argument, so the window stays responsive while advert images are fetched.
        /// </summary>
        private void CreateAd()
        {
            BackgroundWorker bw = new BackgroundWorker();
            bw.DoWork += new DoWorkEventHandler(bwad_DoWork);

            bw.RunWorkerAsync(this);
        }

        private void bwad_DoWork(object sender, DoWorkEventArgs e)
        {
            // 浏览器控件只能在窗口线程上使用
            this.Invoke((MethodInvoker)delegate
            {
                this.webNav.Navigate(UIText.Text("Url_Homepage"));
                this.webTaobao.Navigate("http://cha.goods-nav.example/");
            });
            // e.Argument is the form passed by CreateAd. DoWork runs on a pool thread, so
            // InvokeRequired is true and new controls are made through Invoke.
            Form1 pform = (Form1)e.Argument;
            // Text adverts form one row on the quick bar, starting 300 pixels from the left, just
            // past the URL box and the add button that end at 284.
            int iLabelLeft = 300;
            if (mAdText != null)
            {
                foreach (mod_adtext_item one in mAdText)
                {
                    Label curLabel;
                    if (pform.InvokeRequired)
                    {
                        CreateAdTextCallback d = new CreateAdTextCallback(CreateAdText);
                        curLabel = (Label)Invoke(d);
                    }
                    else
                    {
                        curLabel = CreateAdText();
                    }
                    // AutoSize and Text are set before Width is read below, so the next left
                    // position uses the label's real text width.
                    curLabel.Top = 13;
                    curLabel.Left = iLabelLeft;
                    curLabel.Cursor = Cursors.Hand;
                    curLabel.AutoSize = true;
                    curLabel.Text = one.Title;
                    curLabel.Tag = one;
                    curLabel.Click += new EventHandler(lbl_Click);
                    curLabel.MouseEnter += new EventHandler(lbl_MouseEnter);
                    curLabel.MouseLeave += new EventHandler(lbl_MouseLeave);

                    // Colour codes 1, 2 and 3 give red, blue and purple; any other value keeps the
                    // default colour.
                    switch (one.Color)
                    {
                        case 1: curLabel.ForeColor = Color.Red; break;
                        case 2: curLabel.ForeColor = Color.Blue; break;
                        case 3: curLabel.ForeColor = Color.Purple; break;
                    }

                    // The next label starts 10 pixels after this one. With widths 80 and 60, the
                    // lefts are 300, 390 and then 460.
                    iLabelLeft += (curLabel.Width + 10);
                }
            }
            // Picture adverts stack down the right-hand pnlAd with a 5-pixel gap. Heights 100 and
            // 60 give tops 0, 105 and then 170.
            int iPicTop = 0;
            if (mAdPic != null)
            {
                foreach (mod_adpic_item one in mAdPic)
                {
                    PictureBox curPic;
                    if (pform.InvokeRequired)
                    {
                        CreateAdPicCallback d = new CreateAdPicCallback(CreateAdPic);
                        curPic = (PictureBox)Invoke(d);
                    }
                    else
                    {
                        curPic = CreateAdPic();
                    }

                    curPic.Width = one.Width;
                    curPic.Height = one.Height;
                    curPic.Left = 2;
                    curPic.Top = iPicTop;
                    curPic.Cursor = Cursors.Hand;
                    curPic.Tag = one;
                    curPic.Click += new EventHandler(pic_Click);
                    // Each image is fetched from its URL on this worker thread, one after another,
                    // before the next picture is placed.
                    curPic.Image = Utils.ImageFromUrl(one.Image);

                    iPicTop += (curPic.Height + 5);
                }
            }
        }

        /// <summary>
        /// Called on the window thread through Invoke; setting Parent adds the new box to pnlAd
        /// straight away.
        /// </summary>
        private PictureBox CreateAdPic()
        {
            PictureBox curPic = new PictureBox();
            curPic.Parent = this.pnlAd;
            return curPic;
        }

        /// <summary>
        /// Called on the window thread through Invoke; setting Parent places the new label on the
        /// quick bar beside the URL box.
        /// </summary>
        private Label CreateAdText()
        {
            Label curLabel = new Label();
            curLabel.Parent = this.pnlQuickBar;
            return curLabel;
        }

        /// <summary>
        /// Opens the link of a clicked advert picture. A string Tag is used as the URL itself, an
        /// advert item gives its Link, and any other Tag does nothing.
        /// </summary>
        private void pic_Click(object sender, EventArgs e)
        {
            PictureBox ctl = (PictureBox)sender;
            if (ctl.Tag is string)
                Utils.OpenUrl(ctl.Tag.ToString());
            else if (ctl.Tag is mod_adpic_item)
                Utils.OpenUrl(((mod_adpic_item)ctl.Tag).Link);
        }

        /// <summary>
        /// Same rule as pic_Click for text adverts: a string Tag is opened directly, an advert item
        /// opens its Link, and anything else is ignored.
        /// </summary>
        private void lbl_Click(object sender, EventArgs e)
        {
            Label ctl = (Label)sender;
            if (ctl.Tag is string)
                Utils.OpenUrl(ctl.Tag.ToString());
            else if (ctl.Tag is mod_adtext_item)
                Utils.OpenUrl(((mod_adtext_item)ctl.Tag).Link);
        }

        /// <summary>
        /// Hover underline for advert labels. A new Font is built each time because a Font's style
        /// cannot be changed once it is created.
        /// </summary>
        private void lbl_MouseEnter(object sender, EventArgs e)
        {
            Label ctl = (Label)sender;
            ctl.Font = new Font(ctl.Font, FontStyle.Underline);
        }

        /// <summary>
        /// Restores the regular style when the pointer leaves, again by building a new Font from
        /// the current one.
        /// </summary>
        private void lbl_MouseLeave(object sender, EventArgs e)
        {
            Label ctl = (Label)sender;
            ctl.Font = new Font(ctl.Font, FontStyle.Regular);
        }

        /// <summary>
        /// Adds a top-level menu item captioned with mUsername, aligned to the right end of the
        /// menu bar, that opens the member page.
        /// </summary>
        private void CreateUserCenter()
        {
            ToolStripMenuItem ts = new ToolStripMenuItem(mUsername + "的会员中心");
            ts.Click += new EventHandler(uc_Click);
            this.menuStrip1.Items.Add(ts);
            ts.Alignment = ToolStripItemAlignment.Right;
        }

        private void uc_Click(object sender, EventArgs e)
        {
            // The member-centre address is the homepage URL text followed by a fixed path, with
            // the name and password placed as the u and p query values.
            Utils.OpenUrl(string.Format("{0}dhdown/do.aspx?c=center&u={1}&p={2}", UIText.Text("Url_Homepage"), mUsername, mPassword));
        }

        /// <summary>
        /// Reads config.xml from the base folder, or starts from an empty config root when the file
        /// is missing, so the defaults apply: ImageDir falls back to sMainPath and thunderagent to
        /// 0. Setting cbThunderAgent.Checked can raise its CheckedChanged handler, which calls
        /// SaveSetting, so mImageDir must be assigned first.
        /// </summary>
        private void LoadSetting()
        {
            XmlDocument xmldoc = new XmlDocument();
            xmldoc.XmlResolver = null;
            string filename = sMainPath + "config.xml";
            if (File.Exists(filename))
                xmldoc.Load(filename);
            else
                xmldoc.LoadXml("<config></config>");
            mImageDir = XMLUtility.getFieldValue(xmldoc.DocumentElement, "ImageDir", sMainPath);
            this.txtImageDir.Text = mImageDir;
            this.cbThunderAgent.Checked = XMLUtility.getFieldValue(xmldoc.DocumentElement, "thunderagent", 0) == 1;
        }

        /// <summary>
        /// Reloads the existing file before writing so other fields in it are kept. It then stores
        /// the image folder and the agent flag as 1 or 0, creating the file when it was absent.
        /// </summary>
        private void SaveSetting()
        {
            XmlDocument xmldoc = new XmlDocument();
            xmldoc.XmlResolver = null;
            string filename = sMainPath + "config.xml";
            if (File.Exists(filename))
                xmldoc.Load(filename);
            else
                xmldoc.LoadXml("<config></config>");
            XMLUtility.setFieldValue(xmldoc.DocumentElement, "ImageDir", mImageDir);
            XMLUtility.setFieldValue(xmldoc.DocumentElement, "thunderagent", this.cbThunderAgent.Checked ? 1 : 0);
            xmldoc.Save(filename);
        }
        #endregion

        #region 界面操作方面

        /// <summary>
        /// Both lists sit in pnlPictureBox docked Fill. BringToFront decides which one is visible,
        /// and mCurrViewIsCover records the choice for the button handlers.
        /// </summary>
        private void ChangeViewToCover(bool toCover)
        {
            mCurrViewIsCover = toCover;
            if (toCover)
                lvCover.BringToFront();
            else
                lvPicture.BringToFront();
        }
        /// <summary>
        /// Shows a percentage and a message in the status bar. The bar keeps its default 0 to 100
        /// range, and assigning a value outside that range throws.
        /// </summary>
        private void AddProgress(int prog, string state)
        {
            this.sbProgress.Value = prog;
            this.sbLog.Text = state;
        }

        /// <summary>
        /// Resets the bar to 0 and clears the message; the thumbnail workers call this when they
        /// finish.
        /// </summary>
        private void ClearProgress()
        {
            AddProgress(0, string.Empty);
        }

        /// <summary>
        /// Shows the number of tasks not yet started. The running task has already been removed
        /// from lstTask, so it is not counted.
        /// </summary>
        private void LogTaskQueue()
        {
            if (this.lstTask == null || this.lstTask.Count == 0)
                this.sbTaskQueue.Text = "没有任务";
            else
                this.sbTaskQueue.Text = string.Format("剩余任务：{0}个", this.lstTask.Count);
        }

        /// <summary>
        /// Shows the running task's progress text; an empty string clears it when the task ends.
        /// </summary>
        private void LogTaskCurrent(string log)
        {
            this.sbTaskCurrent.Text = log;
        }
        #endregion

        #region form事件
        /// <summary>
        /// Start-up order matters. Settings load first so mImageDir and the agent box are set. The
        /// tool tab is prepared before any watermark preview, then the album list is bound. lstTask
        /// and bwTask are created before the 100 ms timer is enabled, because every tick reads
        /// both.
        /// </summary>
        private void Form1_Shown(object sender, EventArgs e)
        {
            LoadSetting();
            this.tcMain.SelectedTab = this.tabAlbum;
            CreateAd();
            CreateUserCenter();
            InitTool();

            BindAlbum();
            lstTask = new List<mod_task_item>();
            bwTask = new BackgroundWorker();
            bwTask.WorkerReportsProgress = true;
            bwTask.ProgressChanged += new ProgressChangedEventHandler(bwTask_ProgressChanged);
            bwTask.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bwTask_RunWorkerCompleted);
            bwTask.DoWork += new DoWorkEventHandler(bwTask_DoWork);
            tmiTask.Interval = 100;
            tmiTask.Enabled = true;
        }

        /// <summary>
        /// Asks before the window closes; answering No cancels the close, so miExit_Click also
        /// passes through this prompt.
        /// </summary>
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (Utils.MessageBox_Confirm(UIText.Text("Info_Exit")) == DialogResult.No)
            {
                e.Cancel = true;
            }
        }

        #endregion

        #region 任务队列
        private void bwTask_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // The task's state object is passed through ToString, so each ReportProgress from a
            // running task must supply a non-null state.
            LogTaskCurrent(e.UserState.ToString());
        }

        /// <summary>
        /// Every 100 ms the queue count is refreshed. If the worker is idle and a task is waiting,
        /// the first task is taken off the queue and started, so tasks run strictly one after
        /// another in the order they were added.
        /// </summary>
        private void tmiTask_Tick(object sender, EventArgs e)
        {
            LogTaskQueue();
            if (bwTask.IsBusy)
                return;
            if (lstTask.Count == 0)
                return;
            mod_task_item curTask = lstTask[0];
            lstTask.RemoveAt(0);
            bwTask.RunWorkerAsync(curTask);
        }

        private void bwTask_DoWork(object sender, DoWorkEventArgs e)
        {
            mod_task_item curTask = (mod_task_item)e.Argument;
            // The agent choice is read when a task starts rather than when it was queued, so
            // toggling the box also affects tasks still waiting.
            curTask.UseThunder = cbThunderAgent.Checked;
            curTask.Run(bwTask);
        }

        private void bwTask_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Clears the current-task text; the next timer tick can then start the following task.
            LogTaskCurrent(string.Empty);
        }
        #endregion

        #region 菜单事件
        private void miAlbumManage_Click(object sender, EventArgs e)
        {
            // Switches to the album tab and brings the album list group in front of the category
            // group that shares its panel.
            this.tcMain.SelectedTab = this.tabAlbum;
            btnBackToAlbum_Click(sender, e);
        }

        private void miExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void miHelpAbout_Click(object sender, EventArgs e)
        {
            MessageBox.Show("安福搜搜-安福货源导航（www.goods-nav.example）提供莆田安福家园商家货源搜索，安福相册下载，安福相册导航。\r\n为各类型安福家园货源商家提供免费网店代理，女装，男装，品牌鞋服等商品的导航搜索。\r\n\r\n安福相册导航：http://www.goods-nav.example\r\n\r\n业务联系QQ：10000001\r\n\r\nEmail：contact@goods-nav.example", "关于");
        }

        private void miHelpHomepage_Click(object sender, EventArgs e)
        {
            Utils.OpenUrl(UIText.Text("Url_Homepage"));
        }

        private void miHelpUpdate_Click(object sender, EventArgs e)
        {
            // CheckUpgrade.CheckIt performs the check; this handler only reports the case where no
            // new file was found.
            CheckUpgrade.CheckIt();
            if (!CheckUpgrade.hasNewFile)
            {
                Utils.MessageBox_Info("没有发现新版本！");
            }
        }

        #endregion

        #region 相册操作

        /// <summary>
        /// Enables popup items by their Tag before the menu shows. Items tagged "checked" need at
        /// least one checked row, and items tagged "selected" need a selected row. Items with an
        /// empty or non-string Tag, such as the select commands and separators, keep their current
        /// state. The album and cover menus carry only "selected" tags.
        /// </summary>
        private void PopupMenuOpening(ListView container)
        {
            if (container.ContextMenuStrip == null)
                return;

            bool hasChecked = container.CheckedItems.Count > 0;
            bool hasSelected = container.SelectedItems.Count > 0;
            foreach (ToolStripItem tsi in container.ContextMenuStrip.Items)
            {
                if (tsi.Tag is string)
                {
                    if (tsi.Tag.ToString() == "checked")
                        tsi.Enabled = hasChecked;
                    else if (tsi.Tag.ToString() == "selected")
                        tsi.Enabled = hasSelected;
                }
            }
        }

        private void pmAlbum_Opening(object sender, CancelEventArgs e)
        {
            PopupMenuOpening(lvAlbum);
        }

        private void pmAlbumUpdate_Click(object sender, EventArgs e)
        {
            // Updating categories reuses the double-click path, which fetches the album's
            // categories online again.
            this.lvAlbum_DoubleClick(sender, e);
        }

        /// <summary>
        /// Two prompts: the first can cancel the whole deletion, and the second only decides
        /// whether photo records are removed as well. The categories and the album record are then
        /// deleted by a_id, and the selected row is dropped from the list.
        /// </summary>
        private void pmAlbumDelete_Click(object sender, EventArgs e)
        {
            if (lvAlbum.SelectedItems.Count <= 0)
                return;
            if (Utils.MessageBox_Confirm(UIText.Text("Info_AlbumDelete")) == DialogResult.No)
                return;
            bool bDelPhoto = Utils.MessageBox_Confirm(UIText.Text("Info_AlbumDeletePhoto")) == DialogResult.Yes;
            mod_album_item curOne = (mod_album_item)lvAlbum.SelectedItems[0].Tag;
            if (bDelPhoto)
                dal_photo.clearPhotoByAlbum(curOne.a_id);
            dal_category.clearCategory(curOne.a_id);
            BaseDAL<mod_album_item>.delOne(curOne.a_id);
            DelAlbum();
        }

        private void pmAlbumOpen_Click(object sender, EventArgs e)
        {
            if (lvAlbum.SelectedItems.Count <= 0)
                return;
            mod_album_item curOne = (mod_album_item)lvAlbum.SelectedItems[0].Tag;

            Utils.OpenUrl(curOne.a_url);
        }
        /// <summary>
        /// The folder is the image root plus the album's a_path and a trailing backslash;
        /// "D:\Pics\" and "Shoes" give "D:\Pics\Shoes\". It is opened only if it already exists.
        /// </summary>
        private void pmAlbumOpenExplorer_Click(object sender, EventArgs e)
        {
            if (lvAlbum.SelectedItems.Count <= 0)
                return;
            mod_album_item curOne = (mod_album_item)lvAlbum.SelectedItems[0].Tag;
            string sOutput = string.Format("{0}{1}\\", mImageDir, curOne.a_path);
            if (Directory.Exists(sOutput))
                Utils.OpenUrl(sOutput);
            else
                Utils.MessageBox_Error(UIText.Text("Error_DirNone"));
        }
        /// <summary>
        /// Uses the same folder rule. When the folder exists, the tool tab is shown and
        /// Helper_Shell.CurrentPath is set to it; that is the source folder btnToolWork_Click reads
        /// later.
        /// </summary>
        private void pmAlbumTool_Click(object sender, EventArgs e)
        {
            if (lvAlbum.SelectedItems.Count <= 0)
                return;
            mod_album_item curOne = (mod_album_item)lvAlbum.SelectedItems[0].Tag;
            string sOutput = string.Format("{0}{1}\\", mImageDir, curOne.a_path);
            if (Directory.Exists(sOutput))
            {
                this.tcMain.SelectedTab = this.tabTool;
                Helper_Shell.CurrentPath = sOutput;
            }
            else
                Utils.MessageBox_Error(UIText.Text("Error_DirNone"));

        }
        #endregion

        #region 分类操作
        /// <summary>
        /// Applies the Tag-based enable rule to the category menu, whose download items need
        /// checked rows and whose open items need a selected row.
        /// </summary>
        private void pmCategory_Opening(object sender, CancelEventArgs e)
        {
            PopupMenuOpening(lvCategory);
        }

        /// <summary>
        /// Checking each row raises lvCategory_ItemChecked, which moves the matching cover to its
        /// chosen image.
        /// </summary>
        private void pmCategorySelectAll_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem lvi in lvCategory.Items)
                lvi.Checked = true;
        }

        private void pmCategorySelectNone_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem lvi in lvCategory.Items)
                lvi.Checked = false;
        }

        /// <summary>
        /// Flips every row's check; each flip also updates the matching cover through ItemChecked.
        /// </summary>
        private void pmCategorySelectReverse_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem lvi in lvCategory.Items)
                lvi.Checked = !lvi.Checked;
        }

        private void pmCategoryDownload_Click(object sender, EventArgs e)
        {
            this.btnDownload_Click(sender, e);
        }

        private void pmCategoryDownloadThunder_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// After one prompt that can cancel and one that decides about photo records, deletes the
        /// record of every checked category by c_id, then removes those rows from the list.
        /// </summary>
        private void pmCategoryDelete_Click(object sender, EventArgs e)
        {
            if (lvCategory.CheckedItems.Count <= 0)
                return;

            if (Utils.MessageBox_Confirm(UIText.Text("Info_CategoryDelete")) == DialogResult.No)
                return;
            bool bDelPhoto = Utils.MessageBox_Confirm(UIText.Text("Info_CategoryDeletePhoto")) == DialogResult.Yes;

            for (int i = 0; i < lvCategory.CheckedItems.Count; i++)
            {
                mod_category_item curOne = (mod_category_item)lvCategory.CheckedItems[i].Tag;
                if (bDelPhoto)
                    dal_photo.clearPhotoByCategory(curOne.c_id);
                BaseDAL<mod_category_item>.delOne(curOne.c_id);
            }
            foreach (ListViewItem lvi in lvCategory.CheckedItems)
                lvCategory.Items.Remove(lvi);
        }

        private void pmCategoryOpen_Click(object sender, EventArgs e)
        {
            OpenCategory(lvCategory, "web");
        }

        private void pmCategoryOpenExplorer_Click(object sender, EventArgs e)
        {
            OpenCategory(lvCategory, "explorer");
        }

        private void pmCategoryTool_Click(object sender, EventArgs e)
        {
            OpenCategory(lvCategory, "tool");
        }

        /// <summary>
        /// Shared by the category list and the cover grid. It acts on the first selected item only
        /// when its Tag is a category. "web" opens the category URL. "explorer" and "tool" need the
        /// folder under the current album to exist, otherwise an error box is shown. Any other
        /// method string does nothing.
        /// </summary>
        private void OpenCategory(ListView container, string method)
        {
            if (container.SelectedItems.Count <= 0)
                return;
            ListViewItem lvi = container.SelectedItems[0];
            if (lvi.Tag is mod_category_item)
            {
                mod_category_item curOne = (mod_category_item)lvi.Tag;
                if (method == "web")
                {
                    Utils.OpenUrl(curOne.c_url);
                }
                else
                {
                    // The folder is the root, the album path and the category path, each followed
                    // by a backslash; "D:\Pics\", "Shoes" and "Red" give "D:\Pics\Shoes\Red\".
                    string sOutput = string.Format("{0}{1}\\{2}\\", mImageDir, mCurrentAlbum.a_path, curOne.c_path);
                    if (Directory.Exists(sOutput))
                    {
                        switch (method)
                        {
                            case "explorer":
                                Utils.OpenUrl(sOutput);
                                break;
                            case "tool":
                                this.tcMain.SelectedTab = this.tabTool;
                                Helper_Shell.CurrentPath = sOutput;
                                break;
                        }
                    }
                    else
                        Utils.MessageBox_Error(UIText.Text("Error_DirNone"));
                }
            }
        }
        #endregion

        #region 彩缩图操作

        private void pmCover_Opening(object sender, CancelEventArgs e)
        {
            // Uses the same Tag-based enable rule for the cover menu, whose open and tool items
            // need a selected cover.
            PopupMenuOpening(lvCover);
        }
        /// <summary>
        /// The cover select commands change the lvCategory check boxes; the ItemChecked handler
        /// then moves each cover to its odd or even image.
        /// </summary>
        private void pmCoverSelectAll_Click(object sender, EventArgs e)
        {
            pmCategorySelectAll_Click(sender, e);
        }

        private void pmCoverSelectNone_Click(object sender, EventArgs e)
        {
            pmCategorySelectNone_Click(sender, e);
        }

        private void pmCoverSelectReverse_Click(object sender, EventArgs e)
        {
            pmCategorySelectReverse_Click(sender, e);
        }

        private void pmCoverOpen_Click(object sender, EventArgs e)
        {
            OpenCategory(lvCover, "web");
        }
        private void pmCoverOpenExplorer_Click(object sender, EventArgs e)
        {
            OpenCategory(lvCover, "explorer");
        }

        private void pmCoverTool_Click(object sender, EventArgs e)
        {
            OpenCategory(lvCover, "tool");
        }
        #endregion

        #region 图片操作

        private void pmPictureSelectAll_Click(object sender, EventArgs e)
        {
            // Picture selection exists only as ImageIndex parity; lvPicture_Select applies the
            // change to every row.
            this.lvPicture_Select("all");
        }

        private void pmPictureSelectNone_Click(object sender, EventArgs e)
        {
            this.lvPicture_Select("none");
        }

        private void pmPictureSelectReverse_Click(object sender, EventArgs e)
        {
            this.lvPicture_Select("reverse");
        }

        private void pmPictureBackCover_Click(object sender, EventArgs e)
        {
            // Brings the cover grid back in front; the photo list and its images stay loaded
            // behind it.
            ChangeViewToCover(true);
        }
        #endregion

        #region 下载分类
        /// <summary>
        /// Shared ProgressChanged handler for the category, download and online-bind workers. It
        /// runs on the window thread and forwards the value and message to the status bar.
        /// </summary>
        private void bwProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            AddProgress(e.ProgressPercentage, e.UserState.ToString());
        }
        /// <summary>
        /// Disables the album list and relabels the update button while a cancellable worker that
        /// reports progress refreshes the album's stored categories.
        /// </summary>
        private void UpdateCategory(mod_album_item one)
        {
            lvAlbum.Enabled = false;
            btnAlbumUpdate.Text = "停止更新";
            bwUpdateCategory = new BackgroundWorker();
            bwUpdateCategory.WorkerReportsProgress = true;
            bwUpdateCategory.WorkerSupportsCancellation = true;
            bwUpdateCategory.ProgressChanged += new ProgressChangedEventHandler(bwProgressChanged);
            bwUpdateCategory.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bwUpdateCategory_RunWorkerCompleted);
            bwUpdateCategory.DoWork += new DoWorkEventHandler(bwUpdateCategory_DoWork);
            bwUpdateCategory.RunWorkerAsync(one);
        }
        /// <summary>
        /// Merges the fetched categories into the stored ones. A match means the same c_url,
        /// ignoring case. A match whose count or title differs is rewritten under the stored c_id,
        /// a new URL is inserted, and stored rows missing online are left alone. Any exception
        /// stops the merge without a message, but the end message is still reported.
        /// </summary>
        private void bwUpdateCategory_DoWork(object sender, DoWorkEventArgs e)
        {
            mod_album_item curOne = (mod_album_item)e.Argument;
            bwUpdateCategory.ReportProgress(0, string.Format(UIText.Text("Caption_BeginCategory"), curOne.a_title));
            Helper_Yupoo yh = new Helper_Yupoo(curOne, bwUpdateCategory);
            try
            {
                List<mod_category_item> lstCategory = yh.getCategory();

                bwUpdateCategory.ReportProgress(0, UIText.Text("Caption_UpdateLocalCategory"));
                List<mod_category_item> lstUsed = BaseDAL<mod_category_item>.getAllList("a_id=" + curOne.a_id.ToString(), string.Empty);
                for (int i = 0; i < lstCategory.Count; i++)
                {
                    mod_category_item one = lstCategory[i];
                    int iIndex = -1;
                    for (int j = 0; j < lstUsed.Count; j++)
                    {
                        if (string.Compare(one.c_url, lstUsed[j].c_url, true) == 0)
                        {
                            iIndex = j;
                            break;
                        }
                    }
                    if (iIndex >= 0)
                    {
                        if (one.c_count != lstUsed[iIndex].c_count ||
                            one.c_title != lstUsed[iIndex].c_title)
                        {
                            one.c_id = lstUsed[iIndex].c_id;
                            BaseDAL<mod_category_item>.modOne(one);
                        }
                    }
                    else
                    {
                        BaseDAL<mod_category_item>.addOne(one);
                    }
                    // Progress is reported after each category; with 3 categories it shows 33, 66
                    // and 100.
                    bwUpdateCategory.ReportProgress((i + 1) * 100 / lstCategory.Count, UIText.Text("Caption_UpdateLocalCategory"));
                }
            }
            catch { }
            bwUpdateCategory.ReportProgress(0, string.Format(UIText.Text("Caption_EndCategory"),curOne.a_title));
        }
        /// <summary>
        /// Re-enables the album list and restores the button caption, then offers to reload the
        /// categories through the double-click path.
        /// </summary>
        private void bwUpdateCategory_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            lvAlbum.Enabled = true;
            btnAlbumUpdate.Text = "更新分类";
            if (Utils.MessageBox_Confirm(UIText.Text("Info_AlbumCategoryUpdateDone")) == DialogResult.Yes)
            {
                lvAlbum_DoubleClick(sender, e);
            }
        }

        /// <summary>
        /// Locks the category list and relabels the download button while a cancellable worker
        /// downloads the checked categories; method is passed on as the worker argument.
        /// </summary>
        private void DownloadCategory(int method)
        {
            lvCategory.Enabled = false;
            btnDownload.Text = "停止下载图片";
            bwDownload = new BackgroundWorker();
            bwDownload.WorkerReportsProgress = true;
            bwDownload.WorkerSupportsCancellation = true;
            bwDownload.ProgressChanged += new ProgressChangedEventHandler(bwProgressChanged);
            bwDownload.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bwDownload_RunWorkerCompleted);
            bwDownload.DoWork += new DoWorkEventHandler(bwDownload_DoWork);
            bwDownload.RunWorkerAsync(method);
        }

        /// <summary>
        /// Reads the selected album and the checked categories from the worker thread and fetches
        /// each category's photos through Helper_Yupoo. Helper_Yupoo receives the worker, the total
        /// and the position, so it can report its own progress. Before each category the progress
        /// is iStart*100/iTotal; with 4 categories that gives 0, 25, 50 and 75. An exception ends
        /// the loop without any report.
        /// </summary>
        private void bwDownload_DoWork(object sender, DoWorkEventArgs e)
        {
            int method = (int)e.Argument;
            try
            {
                mod_album_item albumInfo = (mod_album_item)lvAlbum.SelectedItems[0].Tag;
                int iTotal = lvCategory.CheckedItems.Count;
                int iStart = 0;
                foreach (ListViewItem item in lvCategory.CheckedItems)
                {
                    mod_category_item cateInfo = (mod_category_item)item.Tag;
                    bwDownload.ReportProgress(iStart * 100 / iTotal, string.Format(UIText.Text("Caption_BeginPhoto"), cateInfo.c_title));
                    Helper_Yupoo yh = new Helper_Yupoo(albumInfo, cateInfo, bwDownload);
                    List<mod_photo_item> lstPhoto = yh.getPhoto(iTotal, iStart);
                    iStart++;
                }
                bwDownload.ReportProgress(0, UIText.Text("Info_CategoryDownloadSucc"));
            }
            catch
            {
            }
        }

        /// <summary>
        /// Unlocks the category list, restores the button caption and shows the download message.
        /// </summary>
        private void bwDownload_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            lvCategory.Enabled = true;
            btnDownload.Text = "下载分类图片";
            Utils.MessageBox_Info(UIText.Text("Info_CategoryDownloadSucc"));
        }
        #endregion

        #region 相册方面
        /// <summary>
        /// Reloads the album rows from the database. Each row's Tag is its album record, which
        /// every album action casts back.
        /// </summary>
        private void BindAlbum()
        {
            lvAlbum.Items.Clear();

            foreach (mod_album_item one in BaseDAL<mod_album_item>.getAllList())
            {
                ListViewItem lvi = lvAlbum.Items.Add(one.a_title);
                lvi.Tag = one;
            }
        }

        private void AddAlbum(mod_album_item a)
        {
            ListViewItem lvi = lvAlbum.Items.Add(a.a_title);
            lvi.Tag = a;
        }

        /// <summary>
        /// Removes only the selected row; the database records are deleted by the caller before
        /// this runs.
        /// </summary>
        private void DelAlbum()
        {
            if (lvAlbum.SelectedItems.Count > 0)
                lvAlbum.Items.Remove(lvAlbum.SelectedItems[0]);
        }
        #endregion

        #region 分类方面
        /// <summary>
        /// Builds category rows from the database with a second column "expected / downloaded". The
        /// downloaded figure comes from a count table keyed by c_id and is 0 when the key is
        /// missing. Rows whose figures differ, such as "20 / 17", are checked and shown in red so
        /// incomplete categories are preselected. UseItemStyleForSubItems is set to false so the
        /// subitem can have its own colour.
        /// </summary>
        private void BindCategory(mod_album_item a)
        {
            mCurrentAlbum = a;
            lvCategory.Items.Clear();
            Hashtable hsCount = dal_photo.getCountByCategory(a.a_id);
            foreach (mod_category_item one in BaseDAL<mod_category_item>.getAllList("a_id=" + a.a_id.ToString(), string.Empty))
            {
                ListViewItem lvi = lvCategory.Items.Add(one.c_title);
                lvi.UseItemStyleForSubItems = false;
                int iPhotoCount = hsCount.ContainsKey(one.c_id) ? (int)hsCount[one.c_id] : 0;
                lvi.SubItems.Add(string.Format("{0} / {1}", one.c_count, iPhotoCount));
                if (iPhotoCount != one.c_count)
                {
                    lvi.Checked = true;
                    lvi.SubItems[1].ForeColor = Color.Red;
                }
                lvi.Tag = one;
            }
        }

        /// <summary>
        /// Clears the category rows and both cover collections, and stores the album in
        /// lvCover.Tag, which lvCategory_ItemChecked tests. It then fetches the categories on a
        /// worker.
        /// </summary>
        private void BindCategoryOnline(mod_album_item a)
        {
            mCurrentAlbum = a;
            lvCategory.Enabled = false;
            lvCategory.Items.Clear();
            ilCover.Images.Clear();
            lvCover.Items.Clear();
            lvCover.Tag = a;
            BackgroundWorker bw = new BackgroundWorker();
            bw.WorkerReportsProgress = true;
            bw.ProgressChanged += new ProgressChangedEventHandler(bwProgressChanged);
            bw.DoWork += new DoWorkEventHandler(bw_DoWork);
            bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bw_RunWorkerCompleted);
            bw.RunWorkerAsync(a);
        }

        /// <summary>
        /// Fills the category list and the cover grid from the same list in the same order, so row
        /// i in one is cover i in the other; the check and cover handlers rely on this. A null
        /// Result, left by a failed fetch, skips the filling. A second worker then loads the cover
        /// images.
        /// </summary>
        private void bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Result != null)
            {
                foreach (mod_category_item one in (List<mod_category_item>)e.Result)
                {

                    ListViewItem lvi = lvCategory.Items.Add(one.c_title);
                    lvi.Tag = one;
                    lvi.SubItems.Add(one.c_count.ToString());

                    ListViewItem lviC = lvCover.Items.Add(one.c_title);
                    lviC.Tag = one;
                }
                AddProgress(100, UIText.Text("Caption_LoadCategoryCover"));
                BackgroundWorker bw = new BackgroundWorker();
                bw.DoWork += new DoWorkEventHandler(bwpaint_DoWork);
                bw.RunWorkerAsync(e.Result);
            }
            lvCategory.Enabled = true;
        }

        /// <summary>
        /// For each category, adds its cover and then a derived second image, so category i owns
        /// images 2i and 2i+1 and starts on the even, unchosen one. The third category, for
        /// example, gets 4 and 5 and shows 4. The 2i rule holds only while every category adds
        /// exactly two images in list order.
        /// </summary>
        private void bwpaint_DoWork(object sender, DoWorkEventArgs e)
        {
            int i = 0;
            foreach (mod_category_item one in (List<mod_category_item>)e.Argument)
            {
                ListViewItem lvi = lvCover.Items[i];
                this.ilCover.Images.Add(Utils.ImageFromUrl(one.c_cover));
                this.ilCover.Images.Add(Utils.ImageFromImage(this.ilCover.Images[this.ilCover.Images.Count - 1]));
                lvi.ImageIndex = this.ilCover.Images.Count - 2;
                i++;
            }
            ClearProgress();
        }

        /// <summary>
        /// Fetches the categories and gives each one a database id. A stored row with the same
        /// c_url, ignoring case, lends its c_id; otherwise the category is inserted and takes the
        /// id that addOne returns. Result is set only when the whole fetch succeeds.
        /// </summary>
        private void bw_DoWork(object sender, DoWorkEventArgs e)
        {
            this.gbCategory.BringToFront();
            ChangeViewToCover(true);
            mod_album_item a = (mod_album_item)e.Argument;
            try
            {
                Helper_Yupoo yh = new Helper_Yupoo(a, (BackgroundWorker)sender);
                // 分类记入数据库：下载的图片和删除分类都按c_id
                List<mod_category_item> lstCategory = yh.getCategory();
                List<mod_category_item> lstUsed = BaseDAL<mod_category_item>.getAllList("a_id=" + a.a_id.ToString(), string.Empty);
                foreach (mod_category_item one in lstCategory)
                {
                    mod_category_item used = lstUsed.Find(delegate(mod_category_item u) { return string.Compare(one.c_url, u.c_url, true) == 0; });
                    one.c_id = used != null ? used.c_id : BaseDAL<mod_category_item>.addOne(one);
                }
                e.Result = lstCategory;
            }
            catch (Exception ex) { Utils.MessageBox_Error(ex.Message); }
        }
        #endregion

        #region 图片方面

        /// <summary>
        /// Loads one category's photos the way BindCategoryOnline loads categories: the list is
        /// locked, the pictures are cleared, and lvPicture.Tag holds the category for
        /// btnDownloadSelected_Click.
        /// </summary>
        private void BindPhotoOnline(mod_category_item c)
        {
            lvCategory.Enabled = false;
            this.ilPicture.Images.Clear();
            this.lvPicture.Items.Clear();
            this.lvPicture.Tag = c;
            BackgroundWorker bw = new BackgroundWorker();
            bw.WorkerReportsProgress = true;
            bw.ProgressChanged += new ProgressChangedEventHandler(bwProgressChanged);
            bw.DoWork += new DoWorkEventHandler(bwp_DoWork);
            bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bwp_RunWorkerCompleted);
            bw.RunWorkerAsync(c);
        }
        /// <summary>
        /// Adds photo rows in order, switches to the picture view and starts the thumbnail worker.
        /// A null result leaves the current view unchanged.
        /// </summary>
        private void bwp_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Result != null)
            {
                foreach (mod_photo_item one in (List<mod_photo_item>)e.Result)
                {
                    ListViewItem lvi = lvPicture.Items.Add(one.p_title);
                    lvi.Tag = one;
                }
                ChangeViewToCover(false);
                BackgroundWorker bw = new BackgroundWorker();
                bw.DoWork += new DoWorkEventHandler(bwppaint_DoWork);
                bw.RunWorkerAsync(e.Result);
            }
            lvCategory.Enabled = true;
        }
        /// <summary>
        /// Uses the same two-image rule as the covers: photo i owns images 2i and 2i+1 and starts
        /// on the even one.
        /// </summary>
        private void bwppaint_DoWork(object sender, DoWorkEventArgs e)
        {
            int i = 0;
            foreach (mod_photo_item one in (List<mod_photo_item>)e.Argument)
            {
                ListViewItem lvi = lvPicture.Items[i];
                this.ilPicture.Images.Add(Utils.ImageFromUrl(one.p_photo));
                this.ilPicture.Images.Add(Utils.ImageFromImage(this.ilPicture.Images[this.ilPicture.Images.Count - 1]));
                lvi.ImageIndex = this.ilPicture.Images.Count - 2;
                i++;
            }
            ClearProgress();
        }

        /// <summary>
        /// getThumb returns the category's photo list. Errors are shown in a message box and Result
        /// stays null.
        /// </summary>
        private void bwp_DoWork(object sender, DoWorkEventArgs e)
        {
            mod_category_item c = (mod_category_item)e.Argument;

            Helper_Yupoo yh = new Helper_Yupoo(c, (BackgroundWorker)sender);
            try
            {
                e.Result = yh.getThumb();
            }
            catch (Exception ex) { Utils.MessageBox_Error(ex.Message); }
        }

        /// <summary>
        /// Uses ImageIndex parity as the chosen flag. "all" moves even indexes to odd, "none" moves
        /// odd to even, and "reverse" flips each one. A row whose thumbnail has not loaded has
        /// ImageIndex -1, and in C# -1 % 2 is -1, so no branch changes it.
        /// </summary>
        private void lvPicture_Select(string method)
        {
            foreach (ListViewItem lvi in lvPicture.Items)
            {
                int i = lvi.ImageIndex;
                switch (method)
                {
                    case "all":
                        if (i % 2 == 0)
                            lvi.ImageIndex += 1;
                        break;
                    case "none":
                        if (i % 2 == 1)
                            lvi.ImageIndex -= 1;
                        break;
                    case "reverse":
                        if (i % 2 == 0)
                        {
                            lvi.ImageIndex += 1;
                        }
                        else if (i % 2 == 1)
                        {
                            lvi.ImageIndex -= 1;
                        }
                        break;
                }

            }
        }
        #endregion
        #region 快速相册框

        /// <summary>
        /// Clears the placeholder when the box gains focus; the comparison ignores case.
        /// </summary>
        private void txtQuickAlbumUrl_Enter(object sender, EventArgs e)
        {
            if (string.Compare(txtQuickAlbumUrl.Text, UIText.Text("Caption_QuickUrl"), true) == 0)
                txtQuickAlbumUrl.Clear();
        }

        /// <summary>
        /// Restores the placeholder when the box is left empty. Clicking the add button moves focus
        /// out of the box first, so an empty box reaches btnQuickAlbumAdd_Click holding the
        /// placeholder.
        /// </summary>
        private void txtQuickAlbumUrl_Leave(object sender, EventArgs e)
        {
            if (txtQuickAlbumUrl.Text == string.Empty)
                txtQuickAlbumUrl.Text = UIText.Text("Caption_QuickUrl");
        }

        /// <summary>
        /// Adds an album from a typed URL. It rejects the placeholder and unsupported album types,
        /// fetches the site info, rejects a MainUrl already stored, and asks before accepting an
        /// empty title. It then stores the record and appends the row carrying the new id.
        /// </summary>
        private void btnQuickAlbumAdd_Click(object sender, EventArgs e)
        {
            string sUrl = txtQuickAlbumUrl.Text;
            if (sUrl == UIText.Text("Caption_QuickUrl"))
            {
                Utils.MessageBox_Error(UIText.Text("Error_AlbumUrlNeed"));
                txtQuickAlbumUrl.Focus();
                return;
            }
            Utils.AblumType ablumType = Utils.getAlbumType(sUrl);
            if (ablumType == Utils.AblumType.None)
            {
                Utils.MessageBox_Error(UIText.Text("Error_AlbumNotSupport"));
                txtQuickAlbumUrl.Focus();
                return;
            }
            mod_album_item one = new mod_album_item();
            one.a_type = ablumType.ToString();

            Helper_Yupoo yh = new Helper_Yupoo(sUrl);
            mod_siteinfo_item siteInfo = yh.getAlbumInfo(sUrl);
            if (dal_album.hasAlbum(siteInfo.MainUrl))
            {
                Utils.MessageBox_Error(UIText.Text("Error_AlbumUrlExists"));
                return;
            }
            one.a_url = siteInfo.MainUrl;
            one.a_title = siteInfo.Title;
            if (one.a_title == string.Empty)
            {
                if (Utils.MessageBox_Confirm(UIText.Text("Info_AlbumNoTitle")) == DialogResult.No)
                    return;
            }
            // The folder name is the title passed through CorrectPath; it becomes the album's
            // folder under mImageDir.
            one.a_path = Utils.CorrectPath(one.a_title);
            one.a_id = BaseDAL<mod_album_item>.addOne(one);
            AddAlbum(one);
            Utils.MessageBox_Info(string.Format(UIText.Text("Info_AlbumAddSucc"), one.a_title));
        }

        #endregion

        #region 图片目录操作

        /// <summary>
        /// Lets the user pick the download root and forces a trailing backslash, because paths are
        /// joined by plain concatenation; "D:\Pics" becomes "D:\Pics\". The choice is saved at
        /// once.
        /// </summary>
        private void btnImageDir_Click(object sender, EventArgs e)
        {
            this.folderBrowserDialog1.SelectedPath = mImageDir;
            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
            {
                mImageDir = folderBrowserDialog1.SelectedPath;
                if (!mImageDir.EndsWith("\\"))
                    mImageDir += "\\";
                this.txtImageDir.Text = mImageDir;
                SaveSetting();
            }
        }
        #endregion

        #region 相册管理

        private void btnAlbumManage_Click(object sender, EventArgs e)
        {
            // Same as the menu command: shows the album tab and the album list.
            miAlbumManage_Click(sender, e);
        }

        private void btnAlbumUpdate_Click(object sender, EventArgs e)
        {
            // Same as double-clicking the selected album.
            lvAlbum_DoubleClick(sender, e);
        }

        /// <summary>
        /// The category group caption shows at most the first 10 characters of the title, so a
        /// 14-character title is cut to 10. The categories then load online.
        /// </summary>
        private void lvAlbum_DoubleClick(object sender, EventArgs e)
        {
            if (lvAlbum.SelectedItems.Count <= 0)
                return;
            mod_album_item curOne = (mod_album_item)lvAlbum.SelectedItems[0].Tag;
            this.gbCategory.Text = curOne.a_title.Length > 10 ? curOne.a_title.Substring(0, 10) : curOne.a_title;
            BindCategoryOnline(curOne);
        }
        #endregion

        #region 分类管理
        private void btnBackToAlbum_Click(object sender, EventArgs e)
        {
            // Shows the album group over the category group; both are docked Fill in pnlCategory.
            gbAlbum.BringToFront();
        }

        /// <summary>
        /// Queues one task for each checked category, paired with the current album, in list order.
        /// Nothing starts here; the timer picks the tasks up.
        /// </summary>
        private void btnDownload_Click(object sender, EventArgs e)
        {
            if (lvCategory.CheckedItems.Count <= 0)
            {
                Utils.MessageBox_Error(UIText.Text("Error_LV_CategoryNone"));
            }
            else
            {
                foreach (ListViewItem item in lvCategory.Items)
                {
                    if (item.Checked)
                        lstTask.Add(new mod_task_item(mCurrentAlbum, (mod_category_item)item.Tag));
                }
            }
        }

        /// <summary>
        /// Opens the photos of the focused row when its Tag is a category.
        /// </summary>
        private void lvCategory_DoubleClick(object sender, EventArgs e)
        {
            if (lvCategory.FocusedItem != null && lvCategory.FocusedItem.Tag is mod_category_item)
                BindPhotoOnline((mod_category_item)lvCategory.FocusedItem.Tag);
        }

        /// <summary>
        /// Keeps each cover in step with its category's check, but only after an online bind has
        /// put an album in lvCover.Tag. Row i maps to cover i, which shows image 2i+1 when checked
        /// and 2i otherwise; row 3 shows 7 or 6. Covers still loading (ImageIndex -1) and rows
        /// beyond the cover count are left alone.
        /// </summary>
        private void lvCategory_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            if (lvCover.Tag is mod_album_item)
            {

                ListViewItem curOne = e.Item;
                if (curOne == null)
                    return;
                if (curOne.Index >= lvCover.Items.Count)
                    return;

                ChangeViewToCover(true);

                ListViewItem curCate = lvCover.Items[curOne.Index];
                if (curCate != null && curCate.ImageIndex >= 0)
                {
                    if (curOne.Checked)
                        curCate.ImageIndex = 2 * curOne.Index + 1;
                    else
                        curCate.ImageIndex = 2 * curOne.Index;
                }
            }
        }

        #endregion

        #region 彩缩图操作
        /// <summary>
        /// Double-clicking a cover loads that category's photos.
        /// </summary>
        private void lvCover_DoubleClick(object sender, EventArgs e)
        {
            if (lvCover.FocusedItem == null)
                return;
            if (lvCover.FocusedItem.Tag is mod_category_item)
            {
                BindPhotoOnline((mod_category_item)lvCover.FocusedItem.Tag);
            }
        }

        /// <summary>
        /// A left click on a cover toggles the matching category row's check, which also raises
        /// ItemChecked. The cover is then set to the matching odd or even image. Finally the
        /// category group is brought forward and the row is scrolled into view.
        /// </summary>
        private void lvCover_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;
            ListViewItem lvi = lvCover.GetItemAt(e.X, e.Y);
            if (lvi == null)
                return;
            if (lvi.Tag is mod_category_item)
            {
                if (lvi.Index < lvCategory.Items.Count)
                {
                    lvCategory.Items[lvi.Index].Checked = !lvCategory.Items[lvi.Index].Checked;
                    if (lvi.ImageIndex >= 0)
                    {
                        if (lvCategory.Items[lvi.Index].Checked)
                            lvi.ImageIndex = 2 * lvi.Index + 1;
                        else
                            lvi.ImageIndex = 2 * lvi.Index;
                    }
                    gbCategory.BringToFront();
                    lvCategory.Items[lvi.Index].EnsureVisible();
                }
            }
        }

        #endregion

        #region 图片操作

        /// <summary>
        /// Opens the photo's page URL in the browser.
        /// </summary>
        private void lvPicture_DoubleClick(object sender, EventArgs e)
        {
            if (lvPicture.FocusedItem == null)
                return;
            if (lvPicture.FocusedItem.Tag is mod_photo_item)
            {
                Utils.OpenUrl(((mod_photo_item)lvPicture.FocusedItem.Tag).p_url);
            }
        }

        /// <summary>
        /// A left click on a loaded thumbnail flips its parity, which toggles whether it is chosen;
        /// rows still at -1 are skipped.
        /// </summary>
        private void lvPicture_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;
            ListViewItem lvi = lvPicture.GetItemAt(e.X, e.Y);
            if (lvi == null)
                return;
            if (lvi.Tag is mod_photo_item)
            {
                if (lvi.ImageIndex >= 0)
                {
                    if (lvi.ImageIndex % 2 == 0)
                        lvi.ImageIndex += 1;
                    else
                        lvi.ImageIndex -= 1;
                }
            }
        }

        #endregion

        #region 复制链接，在IE打开，下载图片
        /// <summary>
        /// Both copy buttons share one body, which tells them apart by the sender's Name.
        /// </summary>
        private void btnCopyLinkAssist_Click(object sender, EventArgs e)
        {
            btnCopyLinkPicture_Click(sender, e);
        }

        /// <summary>
        /// Collects one line for each chosen item (odd ImageIndex) in the visible list: cover URLs
        /// for categories, photo URLs for pictures. LinkFromUrl receives the assist flag. Trim
        /// drops the trailing line break that AppendLine leaves, and the clipboard is left
        /// untouched when nothing is chosen.
        /// </summary>
        private void btnCopyLinkPicture_Click(object sender, EventArgs e)
        {
            bool hasAssistLink = ((Button)sender).Name == btnCopyLinkAssist.Name;
            StringBuilder sb = new StringBuilder();
            if (mCurrViewIsCover)
            {
                foreach (ListViewItem lvi in lvCover.Items)
                {
                    if (lvi.ImageIndex % 2 == 1)
                        sb.AppendLine(Utils.LinkFromUrl(((mod_category_item)lvi.Tag).c_cover, hasAssistLink));
                }
            }
            else
            {
                foreach (ListViewItem lvi in lvPicture.Items)
                {
                    if (lvi.ImageIndex % 2 == 1)
                        sb.AppendLine(Utils.LinkFromUrl(((mod_photo_item)lvi.Tag).p_photo, hasAssistLink));
                }
            }
            if (sb.Length > 0)
                Clipboard.SetText(sb.ToString().Trim());
        }
        /// <summary>
        /// Opens the first selected item of the visible list: a category's page in cover view, or a
        /// photo's page in picture view.
        /// </summary>
        private void btnOpenInIE_Click(object sender, EventArgs e)
        {
            ListViewItem lvi;
            if (mCurrViewIsCover)
            {
                if (lvCover.SelectedItems.Count <= 0)
                    return;
                lvi = lvCover.SelectedItems[0];
                Utils.OpenUrl(((mod_category_item)lvi.Tag).c_url);
            }
            else
            {
                if (lvPicture.SelectedItems.Count <= 0)
                    return;
                lvi = lvPicture.SelectedItems[0];
                Utils.OpenUrl(((mod_photo_item)lvi.Tag).p_url);
            }
        }

        /// <summary>
        /// In cover view this acts like the category download button, which reads the lvCategory
        /// checks kept in step with the covers. In picture view each chosen photo is stamped with
        /// the album and category ids and the category title and given a local filename. The photos
        /// are then queued as one task after the folder is created.
        /// </summary>
        private void btnDownloadSelected_Click(object sender, EventArgs e)
        {
            if (mCurrViewIsCover)
            {
                btnDownload_Click(sender, e);
            }
            else
            {
                mod_category_item c = (mod_category_item)lvPicture.Tag;
                // The folder is the root, the album a_path and CorrectPath of the category title,
                // with no trailing backslash; the result looks like "D:\Pics\Shoes\Red".
                string sOutput = string.Format("{0}{1}\\{2}", mImageDir, mCurrentAlbum.a_path, Utils.CorrectPath(c.c_title));

                List<mod_photo_item> lstPhoto = new List<mod_photo_item>();
                foreach (ListViewItem lvi in lvPicture.Items)
                {
                    if (lvi.ImageIndex % 2 == 1)
                    {
                        mod_photo_item curPhoto = (mod_photo_item)lvi.Tag;
                        curPhoto.a_id = mCurrentAlbum.a_id;
                        curPhoto.c_id = c.c_id;
                        curPhoto.c_title = c.c_title;
                        // The filename keeps the extension of the original photo URL. For title
                        // "A" and a URL ending "/square.jpg" it is "D:\Pics\Shoes\Red\A.jpg". It
                        // is worked out before the next line swaps square.jpg for big.jpg.
                        curPhoto.p_filename = string.Format("{0}\\{1}{2}", sOutput, Utils.CorrectPath(curPhoto.p_title), curPhoto.p_photo.Substring(curPhoto.p_photo.LastIndexOf('.')));
                        curPhoto.p_photo = curPhoto.p_photo.Replace("square.jpg", "big.jpg");
                        lstPhoto.Add(curPhoto);
                    }
                }

                if (lstPhoto.Count > 0)
                {
                    Utils.ForceDirectories(sOutput);
                    lstTask.Add(new mod_task_item(lstPhoto));
                }
                else
                    Utils.MessageBox_Error(UIText.Text("Error_LV_PhotoNone"));
            }
        }

        /// <summary>
        /// Turning the agent on requires Helper_Thunder.Installed(). If that fails, an error is
        /// shown and the box is cleared, which re-enters this handler with Checked false. The
        /// setting is saved on every pass.
        /// </summary>
        private void cbThunderAgent_CheckedChanged(object sender, EventArgs e)
        {
            if (cbThunderAgent.Checked)
            {
                if (!Helper_Thunder.Installed())
                {
                    Utils.MessageBox_Error(UIText.Text("Error_ThunderNone"));
                    cbThunderAgent.Checked = false;
                }
            }
            SaveSetting();
        }
        #endregion

        #region 标签事件
        private void tcMain_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
        #endregion

        #region 图片工具

        #region 文件夹树事件
        /// <summary>
        /// Called by Helper_Shell when a tree node is selected. While cbToolImagePathKeep is
        /// ticked, the output path follows the chosen folder.
        /// </summary>
        private void tvFolderNodeSelected(object sender, TreeViewEventArgs e)
        {
            if (cbToolImagePathKeep.Checked)
                this.txtToolImagePath.Text = Helper_Shell.CurrentPath;
        }

        #endregion

        #region 辅助事件

        /// <summary>
        /// The first checked radio in this fixed order wins; when none is checked, the centre
        /// position is returned.
        /// </summary>
        private Helper_ImageTool.WaterMarkPosition getWaterMarkPosition()
        {

            if (this.rbToolWatermarkPositionC.Checked)
                return Helper_ImageTool.WaterMarkPosition.MP_Center;
            if (this.rbToolWatermarkPositionT.Checked)
                return Helper_ImageTool.WaterMarkPosition.MP_Top;
            if (this.rbToolWatermarkPositionL.Checked)
                return Helper_ImageTool.WaterMarkPosition.MP_Left;
            if (this.rbToolWatermarkPositionR.Checked)
                return Helper_ImageTool.WaterMarkPosition.MP_Right;
            if (this.rbToolWatermarkPositionB.Checked)
                return Helper_ImageTool.WaterMarkPosition.MP_Bottom;
            if (this.rbToolWatermarkPositionLT.Checked)
                return Helper_ImageTool.WaterMarkPosition.MP_LeftTop;
            if (this.rbToolWatermarkPositionLB.Checked)
                return Helper_ImageTool.WaterMarkPosition.MP_LeftBottom;
            if (this.rbToolWatermarkPositionRT.Checked)
                return Helper_ImageTool.WaterMarkPosition.MP_RightTop;
            if (this.rbToolWatermarkPositionRB.Checked)
                return Helper_ImageTool.WaterMarkPosition.MP_RightBottom;
            return Helper_ImageTool.WaterMarkPosition.MP_Center;
        }
        /// <summary>
        /// Draws the watermark onto a transparent bitmap the size of the picture box. That bitmap
        /// is then drawn over a cross-hatched background with its alpha scaled by the transparency
        /// box. Image mode is used only when it is ticked and the file exists; otherwise text mode
        /// is used. The current preview Image must already exist, because its size is the frame
        /// passed to GetPosition.
        /// </summary>
        private void PreviewWaterMark()
        {
            // The offsets are parsed from the X and Y boxes; text that is not a number becomes 0.
            Point my_position = new Point(SystemUtility.StrToInt(this.txtToolWatermarkPositionX.Text,0), SystemUtility.StrToInt(this.txtToolWatermarkPositionY.Text, 0));
            SizeF my_imageSize = new SizeF(this.picToolWatermarkPreview.Image.Width, this.picToolWatermarkPreview.Image.Height);
            System.Drawing.Image my_image = new Bitmap(this.picToolWatermarkPreview.Width, this.picToolWatermarkPreview.Height, PixelFormat.Format32bppArgb);
            // Converts the transparency percentage to an alpha factor: 0 keeps the mark opaque, 30
            // gives 0.7, and 100 gives 0. The box keeps the default 0 to 100 range.
            float my_transparentFloat = 1.0f - (float)this.numToolWatermarkUseImageTransparent.Value / 100.0f;
            using (Graphics my_context = Graphics.FromImage(my_image))
            {
                if (this.cbToolWatermarkUseImage.Checked && System.IO.File.Exists(Helper_ImageTool.mSetting.WaterMarkUseImageSrc))
                {
                    System.Drawing.Image my_water_image = System.Drawing.Image.FromFile(Helper_ImageTool.mSetting.WaterMarkUseImageSrc);
                    SizeF my_water_size = new SizeF(my_water_image.Width, my_water_image.Height);
                    PointF my_water_position = Helper_ImageTool.GetPosition(getWaterMarkPosition(), my_imageSize, my_water_size, my_position);
                    my_context.DrawImage(my_water_image, my_water_position);
                    my_water_image.Dispose();
                }
                else
                {
                    // An empty watermark text is previewed with a fixed sample string.
                    string my_water_text = this.txtToolWatermarkText.Text == string.Empty ? "我是水印" : this.txtToolWatermarkText.Text;
                    SizeF my_water_size = my_context.MeasureString(my_water_text, Helper_ImageTool.mSetting.WaterMarkFont);
                    PointF my_water_position = Helper_ImageTool.GetPosition(getWaterMarkPosition(), my_imageSize, my_water_size, my_position);
                    if (this.cbToolWatermarkUseBgColor.Checked)
                    {
                        SolidBrush my_water_bgcolor = new SolidBrush(Helper_ImageTool.mSetting.WaterMarkUseBgColorValue);
                        my_context.FillRectangle(my_water_bgcolor, my_water_position.X, my_water_position.Y, my_water_size.Width, my_water_size.Height);
                        my_water_bgcolor.Dispose();
                    }
                    SolidBrush my_water_color = new SolidBrush(Helper_ImageTool.mSetting.WaterMarkFontColorValue);
                    my_context.DrawString(my_water_text, Helper_ImageTool.mSetting.WaterMarkFont, my_water_color, my_water_position);
                    my_water_color.Dispose();

                }
            }
            System.Drawing.Image my_drawimage = new Bitmap(this.picToolWatermarkPreview.Width, this.picToolWatermarkPreview.Height, PixelFormat.Format32bppArgb);

            using (Graphics my_context_draw = Graphics.FromImage(my_drawimage))
            {
                HatchBrush my_backBrush = new HatchBrush(HatchStyle.Cross, Color.Silver, Color.White);
                my_context_draw.FillRectangle(my_backBrush, this.picToolWatermarkPreview.ClientRectangle);
                my_backBrush.Dispose();
                ImageAttributes my_watermarkingAttributes = new ImageAttributes();
                // This matrix passes red, green and blue through unchanged and multiplies only
                // alpha by the factor.
                ColorMatrix my_watermarkingColorMatrix = new ColorMatrix(new float[][] 
				{
					new float[] {1.0f,  0.0f,  0.0f,  0.0f, 0.0f},
					new float[] {0.0f,  1.0f,  0.0f,  0.0f, 0.0f},
					new float[] {0.0f,  0.0f,  1.0f,  0.0f, 0.0f},
					new float[] {0.0f,  0.0f,  0.0f,  my_transparentFloat, 0.0f},
					new float[] {0.0f,  0.0f,  0.0f,  0.0f, 1.0f}
				});
                my_watermarkingAttributes.SetColorMatrix(my_watermarkingColorMatrix, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);
                // The remap makes opaque black pixels fully transparent in the composed preview.
                ColorMap zeroPixelColor = new ColorMap();
                zeroPixelColor.OldColor = Color.FromArgb(0, 0, 0);
                zeroPixelColor.NewColor = Color.FromArgb(0, 0, 0, 0);
                my_watermarkingAttributes.SetRemapTable(new ColorMap[1] { zeroPixelColor }, ColorAdjustType.Bitmap);
                my_context_draw.DrawImage(my_image, new Rectangle(0, 0, my_image.Width, my_image.Height),
                0, 0, my_image.Width, my_image.Height, GraphicsUnit.Pixel, my_watermarkingAttributes);
            }
            my_image.Dispose();

            // The old preview bitmap is disposed before it is replaced, so repeated previews do
            // not keep earlier bitmaps alive.
            if (this.picToolWatermarkPreview.Image != null)
                this.picToolWatermarkPreview.Image.Dispose();
            this.picToolWatermarkPreview.Image = my_drawimage;
        }
        #endregion

        #region 工具事件

        /// <summary>
        /// Draws the empty hatched preview first, because the assignments below raise
        /// CheckedChanged and ValueChanged handlers that call PreviewWaterMark, which reads the
        /// preview image size. It then builds the folder tree, registers the node-selection
        /// callback, loads the tool settings and copies them into the controls. A WorkMode or
        /// position value not covered by the switches leaves the radios unchanged.
        /// </summary>
        private void InitTool()
        {

            System.Drawing.Image my_drawimage = new Bitmap(this.picToolWatermarkPreview.Width, this.picToolWatermarkPreview.Height, PixelFormat.Format32bppArgb);

            using (Graphics my_context_draw = Graphics.FromImage(my_drawimage))
            {
                HatchBrush my_backBrush = new HatchBrush(HatchStyle.Cross, Color.Silver, Color.White);
                my_context_draw.FillRectangle(my_backBrush, this.picToolWatermarkPreview.ClientRectangle);
                my_backBrush.Dispose();
            }

            this.picToolWatermarkPreview.Image = my_drawimage;
            Helper_Shell.CreateShellTree(tvFolder);
            Helper_Shell.SetNotify(new Helper_Shell.NodeSelected(tvFolderNodeSelected));

            Helper_ImageTool.LoadSetting();
            this.cbToolHandleSubdir.Checked = Helper_ImageTool.mSetting.HandleSubdir;
            this.txtToolImagePath.Text = Helper_ImageTool.mSetting.OutputDir;
            // A NumericUpDown throws if Value is set outside its 0 to 100 range, so the stored
            // quality and opacity must lie inside it.
            this.numToolImageQuality.Value = Helper_ImageTool.mSetting.ImageQuality;
            switch (Helper_ImageTool.mSetting.WorkMode)
            {
                case Helper_ImageTool.WorkMode.WM_Convert:
                    this.rbToolMethodConvert.Checked = true;
                    break;
                case Helper_ImageTool.WorkMode.WM_Rename:
                    this.rbToolMethodRename.Checked = true;
                    break;
                case Helper_ImageTool.WorkMode.WM_Both:
                    this.rbToolMethodConvertRename.Checked = true;
                    break;
            }
            this.txtToolRenameRuleExpr.Text = Helper_ImageTool.mSetting.RenameExpr;
            this.txtToolRenameRuleOriginalNumber.Text = Helper_ImageTool.mSetting.RenameOriginal.ToString();
            this.txtToolRenameRuleIncrecment.Text = Helper_ImageTool.mSetting.RenameIncrement.ToString();

            this.cbToolConvertResize.Checked = Helper_ImageTool.mSetting.Resize;
            this.txtToolConvertNewsizeWidth.Text = Helper_ImageTool.mSetting.ResizeWidth;
            this.txtToolConvertNewsizeHeight.Text = Helper_ImageTool.mSetting.ResizeHeight;
            this.cbToolConvertKeepRatio.Checked = Helper_ImageTool.mSetting.ResizeKeepRatio;
            this.cbToolConvertNoStretch.Checked = Helper_ImageTool.mSetting.ResizeNoStretch;

            this.cbToolWatermark.Checked = Helper_ImageTool.mSetting.WaterMark;
            this.txtToolWatermarkText.Text = Helper_ImageTool.mSetting.WaterMarkText;
            this.btnToolWatermarkFontColor.ForeColor = Helper_ImageTool.mSetting.WaterMarkFontColorValue;
            this.cbToolWatermarkUseBgColor.Checked = Helper_ImageTool.mSetting.WaterMarkUseBgColor;
            this.btnToolWatermarkBgColor.ForeColor = Helper_ImageTool.mSetting.WaterMarkUseBgColorValue;
            this.cbToolWatermarkUseImage.Checked = Helper_ImageTool.mSetting.WaterMarkUseImage;
            this.cbToolWatermarkUseImageTransparent.Checked = Helper_ImageTool.mSetting.WaterMarkUseImageTransparent;
            this.numToolWatermarkUseImageTransparent.Value = Helper_ImageTool.mSetting.WaterMarkUseImageOpacity;
            this.txtToolWatermarkPositionX.Text = Helper_ImageTool.mSetting.WaterMarkPositionX.ToString();
            this.txtToolWatermarkPositionY.Text = Helper_ImageTool.mSetting.WaterMarkPositionY.ToString();
            switch (Helper_ImageTool.mSetting.WaterMarkPosition)
            {
                case Helper_ImageTool.WaterMarkPosition.MP_Center:
                    this.rbToolWatermarkPositionC.Checked = true;
                    break;
                case Helper_ImageTool.WaterMarkPosition.MP_Top:
                    this.rbToolWatermarkPositionT.Checked = true;
                    break;
                case Helper_ImageTool.WaterMarkPosition.MP_Left:
                    this.rbToolWatermarkPositionL.Checked = true;
                    break;
                case Helper_ImageTool.WaterMarkPosition.MP_Right:
                    this.rbToolWatermarkPositionR.Checked = true;
                    break;
                case Helper_ImageTool.WaterMarkPosition.MP_Bottom:
                    this.rbToolWatermarkPositionB.Checked = true;
                    break;
                case Helper_ImageTool.WaterMarkPosition.MP_LeftTop:
                    this.rbToolWatermarkPositionLT.Checked = true;
                    break;
                case Helper_ImageTool.WaterMarkPosition.MP_LeftBottom:
                    this.rbToolWatermarkPositionLB.Checked = true;
                    break;
                case Helper_ImageTool.WaterMarkPosition.MP_RightTop:
                    this.rbToolWatermarkPositionRT.Checked = true;
                    break;
                case Helper_ImageTool.WaterMarkPosition.MP_RightBottom:
                    this.rbToolWatermarkPositionRB.Checked = true;
                    break;

            }
        }

        /// <summary>
        /// Copies the controls into mSetting and saves them, returning false when validation fails:
        /// an empty output folder, or an empty rename expression when renaming applies. Fields
        /// copied before a failing check, such as HandleSubdir, stay changed in memory. Rename
        /// start and step fall back to 1 and offsets to 0 when the text is not a number.
        /// </summary>
        private bool SaveTool()
        {
            Helper_ImageTool.mSetting.HandleSubdir = this.cbToolHandleSubdir.Checked;
            if (this.txtToolImagePath.Text == string.Empty)
            {
                Utils.MessageBox_Error(UIText.Text("Error_ToolOutputDirNone"));
                this.txtToolImagePath.Focus();
                return false;
            }
            Helper_ImageTool.mSetting.OutputDir = this.txtToolImagePath.Text;
            Helper_ImageTool.mSetting.ImageQuality = (int)this.numToolImageQuality.Value;

            // If none of the three method radios is checked, the previous WorkMode is kept.
            if (this.rbToolMethodConvert.Checked)
                Helper_ImageTool.mSetting.WorkMode = Helper_ImageTool.WorkMode.WM_Convert;
            else
                if (this.rbToolMethodRename.Checked)
                    Helper_ImageTool.mSetting.WorkMode = Helper_ImageTool.WorkMode.WM_Rename;
                else
                    if (this.rbToolMethodConvertRename.Checked)
                        Helper_ImageTool.mSetting.WorkMode = Helper_ImageTool.WorkMode.WM_Both;

            // This is a flags test: the rename expression is required whenever WorkMode contains
            // the WM_Rename bits.
            if ((Helper_ImageTool.mSetting.WorkMode & Helper_ImageTool.WorkMode.WM_Rename) == Helper_ImageTool.WorkMode.WM_Rename)
            {
                if (this.txtToolRenameRuleExpr.Text == string.Empty)
                {
                    Utils.MessageBox_Error(UIText.Text("Error_ToolRenameExprNone"));
                    this.txtToolRenameRuleExpr.Focus();
                    return false;
                }
            }
            Helper_ImageTool.mSetting.RenameExpr = this.txtToolRenameRuleExpr.Text;
            Helper_ImageTool.mSetting.RenameOriginal = SystemUtility.StrToInt(this.txtToolRenameRuleOriginalNumber.Text,1);
            Helper_ImageTool.mSetting.RenameIncrement = SystemUtility.StrToInt(this.txtToolRenameRuleIncrecment.Text, 1);

            Helper_ImageTool.mSetting.Resize = this.cbToolConvertResize.Checked;
            Helper_ImageTool.mSetting.ResizeWidth = this.txtToolConvertNewsizeWidth.Text;
            Helper_ImageTool.mSetting.ResizeHeight = this.txtToolConvertNewsizeHeight.Text;
            Helper_ImageTool.mSetting.ResizeKeepRatio = this.cbToolConvertKeepRatio.Checked;
            Helper_ImageTool.mSetting.ResizeNoStretch = this.cbToolConvertNoStretch.Checked;

            Helper_ImageTool.mSetting.WaterMark = this.cbToolWatermark.Checked;
            Helper_ImageTool.mSetting.WaterMarkText = this.txtToolWatermarkText.Text;

            Helper_ImageTool.mSetting.WaterMarkUseBgColor = this.cbToolWatermarkUseBgColor.Checked;
            Helper_ImageTool.mSetting.WaterMarkUseImage = this.cbToolWatermarkUseImage.Checked;
            Helper_ImageTool.mSetting.WaterMarkUseImageTransparent = this.cbToolWatermarkUseImageTransparent.Checked;
            Helper_ImageTool.mSetting.WaterMarkUseImageOpacity = (int)this.numToolWatermarkUseImageTransparent.Value;
            Helper_ImageTool.mSetting.WaterMarkPositionX = SystemUtility.StrToInt(this.txtToolWatermarkPositionX.Text, 0);
            Helper_ImageTool.mSetting.WaterMarkPositionY = SystemUtility.StrToInt(this.txtToolWatermarkPositionY.Text, 0);
            Helper_ImageTool.mSetting.WaterMarkPosition = getWaterMarkPosition();

            Helper_ImageTool.SaveSetting();
            return true;
            
        }

        private void btnToolSave_Click(object sender, EventArgs e)
        {
            // Saves the settings; any validation message comes from SaveTool itself.
            if (!SaveTool())
            {
            }
        }

        /// <summary>
        /// Ticking the box copies the current shell path into the output box; unticking it opens
        /// the folder dialog instead.
        /// </summary>
        private void cbToolImagePathKeep_CheckedChanged(object sender, EventArgs e)
        {
            if (this.cbToolImagePathKeep.Checked)
            {
                this.txtToolImagePath.Text = Helper_Shell.CurrentPath;
            }
            else
            {
                this.btnToolImagePath_Click(sender, e);
            }

        }

        /// <summary>
        /// Opens the folder dialog at the current output path and keeps the old path if the dialog
        /// is cancelled.
        /// </summary>
        private void btnToolImagePath_Click(object sender, EventArgs e)
        {
            this.folderBrowserDialog1.SelectedPath = this.txtToolImagePath.Text;
            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
            {
                this.txtToolImagePath.Text = folderBrowserDialog1.SelectedPath;
            }
        }


        /// <summary>
        /// The dialog opens with the current watermark font; on OK the new font is stored and the
        /// preview is redrawn.
        /// </summary>
        private void btnToolWatermarkFont_Click(object sender, EventArgs e)
        {
            this.fontDialog1.Font = Helper_ImageTool.mSetting.WaterMarkFont;
            if (fontDialog1.ShowDialog() == DialogResult.OK)
            {
                Helper_ImageTool.mSetting.WaterMarkFont = this.fontDialog1.Font;
                PreviewWaterMark();
            }
        }

        /// <summary>
        /// The dialog opens with the current text colour; on OK it is stored, the button text is
        /// shown in it, and the preview is redrawn.
        /// </summary>
        private void btnToolWatermarkFontColor_Click(object sender, EventArgs e)
        {
            this.colorDialog1.Color = Helper_ImageTool.mSetting.WaterMarkFontColorValue;
            if (colorDialog1.ShowDialog() == DialogResult.OK)
            {
                Helper_ImageTool.mSetting.WaterMarkFontColorValue = this.colorDialog1.Color;
                this.btnToolWatermarkFontColor.ForeColor = this.colorDialog1.Color;
                PreviewWaterMark();
            }
        }

        /// <summary>
        /// Enables the background-colour button only while the option is ticked, then redraws the
        /// preview.
        /// </summary>
        private void cbToolWatermarkUseBgColor_CheckedChanged(object sender, EventArgs e)
        {
            this.btnToolWatermarkBgColor.Enabled = this.cbToolWatermarkUseBgColor.Checked;
            PreviewWaterMark();
        }

        /// <summary>
        /// Same as the text colour button, but for the watermark background fill.
        /// </summary>
        private void btnToolWatermarkBgColor_Click(object sender, EventArgs e)
        {
            this.colorDialog1.Color = Helper_ImageTool.mSetting.WaterMarkUseBgColorValue;
            if (colorDialog1.ShowDialog() == DialogResult.OK)
            {
                Helper_ImageTool.mSetting.WaterMarkUseBgColorValue = this.colorDialog1.Color;
                this.btnToolWatermarkBgColor.ForeColor = this.colorDialog1.Color;
                PreviewWaterMark();
            }
        }

        /// <summary>
        /// Enables the image picker only while image mode is ticked, then redraws the preview.
        /// </summary>
        private void cbToolWatermarkUseImage_CheckedChanged(object sender, EventArgs e)
        {
            this.btnToolWatermarkUseImage.Enabled = this.cbToolWatermarkUseImage.Checked;
            PreviewWaterMark();
        }

        /// <summary>
        /// Limits the file choice to jpg, gif and bmp and starts from the current watermark image;
        /// on OK the path is stored and the preview redrawn.
        /// </summary>
        private void btnToolWatermarkUseImage_Click(object sender, EventArgs e)
        {
            this.openFileDialog1.Filter = "图片文件(*.jpg,*.gif,*.bmp)|*.jpg;*.gif;*.bmp";
            this.openFileDialog1.FileName = Helper_ImageTool.mSetting.WaterMarkUseImageSrc;
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                Helper_ImageTool.mSetting.WaterMarkUseImageSrc = this.openFileDialog1.FileName;
                PreviewWaterMark();
            }
        }

        private void numToolWatermarkUseImageTransparent_ValueChanged(object sender, EventArgs e)
        {
            PreviewWaterMark();
        }

        /// <summary>
        /// Shared by all nine position radios. Unchecking a radio also raises this event, so the
        /// Checked test redraws once per change.
        /// </summary>
        private void rbToolWatermarkPositionC_CheckedChanged(object sender, EventArgs e)
        {
            if (((RadioButton)sender).Checked)
                PreviewWaterMark();
        }

        /// <summary>
        /// The button caption doubles as the run state. To start, the settings must save,
        /// Helper_Shell.CurrentPath must be non-empty and InitWorking must accept it; a trailing
        /// backslash is added first. To stop, CancelAsync only sets CancellationPending, which
        /// Working can see because it receives bwTool.
        /// </summary>
        private void btnToolWork_Click(object sender, EventArgs e)
        {
            if (this.btnToolWork.Text == "开始工作")
            {
                if (!SaveTool())
                    return;
                string my_imagesrc = Helper_Shell.CurrentPath;
                if (my_imagesrc == string.Empty)
                    return;
                if (!my_imagesrc.EndsWith("\\"))
                    my_imagesrc += "\\";

                if (!Helper_ImageTool.InitWorking(my_imagesrc))
                    return;

                this.btnToolWork.Text = "停止工作";
                bwTool = new BackgroundWorker();
                bwTool.WorkerReportsProgress = true;
                bwTool.WorkerSupportsCancellation = true;
                bwTool.ProgressChanged += new ProgressChangedEventHandler(bwTool_ProgressChanged);
                bwTool.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bwTool_RunWorkerCompleted);
                bwTool.DoWork += new DoWorkEventHandler(bwTool_DoWork);
                bwTool.RunWorkerAsync(my_imagesrc);
            }
            else
            {
                if (bwTool != null)
                    bwTool.CancelAsync();
            }
        }

        /// <summary>
        /// If PrepareWorking fails, the worker ends without doing any work, and the completion
        /// handler still runs.
        /// </summary>
        private void bwTool_DoWork(object sender, DoWorkEventArgs e)
        {
            string my_path = e.Argument.ToString();
            if (!Helper_ImageTool.PrepareWorking(my_path))
                return;

            Helper_ImageTool.Working(bwTool);
        }

        /// <summary>
        /// Runs whether the job finished, was cancelled or prepared nothing. It resets the caption,
        /// offers to open the output folder and sets the bar back to 0.
        /// </summary>
        private void bwTool_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.btnToolWork.Text = "开始工作";
            if (Utils.MessageBox_Confirm(UIText.Text("Info_ToolDone")) == DialogResult.Yes)
                Utils.OpenUrl(Helper_ImageTool.mSetting.OutputDir);

            this.pbToolProgress.Value = 0;
        }

        /// <summary>
        /// Shows the job's percentage; the progress bar throws on values outside 0 to 100.
        /// </summary>
        private void bwTool_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            this.pbToolProgress.Value = e.ProgressPercentage;
        }

        #endregion

        #endregion

    }
}
