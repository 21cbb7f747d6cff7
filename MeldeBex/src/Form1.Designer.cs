namespace MeldeBex
{
    partial class Form1
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.miAlbum = new System.Windows.Forms.ToolStripMenuItem();
            this.miAlbumManage = new System.Windows.Forms.ToolStripMenuItem();
            this.miExit = new System.Windows.Forms.ToolStripMenuItem();
            this.miHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.miHelpHomepage = new System.Windows.Forms.ToolStripMenuItem();
            this.miHelpAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.miHelpUpdate = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlQuickBar = new System.Windows.Forms.Panel();
            this.btnQuickAlbumAdd = new System.Windows.Forms.Button();
            this.txtQuickAlbumUrl = new System.Windows.Forms.TextBox();
            this.pnlCategory = new System.Windows.Forms.Panel();
            this.gbAlbum = new System.Windows.Forms.GroupBox();
            this.lvAlbum = new System.Windows.Forms.ListView();
            this.chAlbumTitle = new System.Windows.Forms.ColumnHeader();
            this.pmAlbum = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.pmAlbumUpdate = new System.Windows.Forms.ToolStripMenuItem();
            this.pmAlbumDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.pmAlbumOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.pmAlbumOpenExplorer = new System.Windows.Forms.ToolStripMenuItem();
            this.pmAlbumTool = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlAlbumButtonArea = new System.Windows.Forms.Panel();
            this.btnImageDir = new System.Windows.Forms.Button();
            this.txtImageDir = new System.Windows.Forms.TextBox();
            this.btnAlbumUpdate = new System.Windows.Forms.Button();
            this.btnAlbumManage = new System.Windows.Forms.Button();
            this.gbCategory = new System.Windows.Forms.GroupBox();
            this.lvCategory = new System.Windows.Forms.ListView();
            this.chCateTitle = new System.Windows.Forms.ColumnHeader();
            this.chCateCount = new System.Windows.Forms.ColumnHeader();
            this.pmCategory = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.pmCategorySelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.pmCategorySelectNone = new System.Windows.Forms.ToolStripMenuItem();
            this.pmCategorySelectReverse = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.pmCategoryDownload = new System.Windows.Forms.ToolStripMenuItem();
            this.pmCategoryDownloadThunder = new System.Windows.Forms.ToolStripMenuItem();
            this.pmCategoryDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.pmCategoryOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.pmCategoryOpenExplorer = new System.Windows.Forms.ToolStripMenuItem();
            this.pmCategoryTool = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlCategoryButtonArea = new System.Windows.Forms.Panel();
            this.btnBackToAlbum = new System.Windows.Forms.Button();
            this.btnDownload = new System.Windows.Forms.Button();
            this.pnlAd = new System.Windows.Forms.Panel();
            this.pnlPictureBox = new System.Windows.Forms.Panel();
            this.lvCover = new System.Windows.Forms.ListView();
            this.pmCover = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.pmCoverSelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.pmCoverSelectNone = new System.Windows.Forms.ToolStripMenuItem();
            this.pmCoverSelectReverse = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.pmCoverOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.pmCoverOpenExplorer = new System.Windows.Forms.ToolStripMenuItem();
            this.pmCoverTool = new System.Windows.Forms.ToolStripMenuItem();
            this.ilCover = new System.Windows.Forms.ImageList(this.components);
            this.lvPicture = new System.Windows.Forms.ListView();
            this.pmPicture = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.pmPictureSelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.pmPictureSelectNone = new System.Windows.Forms.ToolStripMenuItem();
            this.pmPictureSelectReverse = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.pmPictureBackCover = new System.Windows.Forms.ToolStripMenuItem();
            this.ilPicture = new System.Windows.Forms.ImageList(this.components);
            this.pnlPictureButtonArea = new System.Windows.Forms.Panel();
            this.cbThunderAgent = new System.Windows.Forms.CheckBox();
            this.btnDownloadSelected = new System.Windows.Forms.Button();
            this.btnOpenInIE = new System.Windows.Forms.Button();
            this.btnCopyLinkPicture = new System.Windows.Forms.Button();
            this.btnCopyLinkAssist = new System.Windows.Forms.Button();
            this.statusBar = new System.Windows.Forms.StatusStrip();
            this.sbProgress = new System.Windows.Forms.ToolStripProgressBar();
            this.sbLog = new System.Windows.Forms.ToolStripStatusLabel();
            this.sbTaskCurrent = new System.Windows.Forms.ToolStripStatusLabel();
            this.sbTaskQueue = new System.Windows.Forms.ToolStripStatusLabel();
            this.tcMain = new System.Windows.Forms.TabControl();
            this.tabNav = new System.Windows.Forms.TabPage();
            this.webNav = new System.Windows.Forms.WebBrowser();
            this.tabAlbum = new System.Windows.Forms.TabPage();
            this.tabTool = new System.Windows.Forms.TabPage();
            this.btnToolWork = new System.Windows.Forms.Button();
            this.btnToolSave = new System.Windows.Forms.Button();
            this.gbToolWatermark = new System.Windows.Forms.GroupBox();
            this.lblToolImageQuality = new System.Windows.Forms.Label();
            this.numToolImageQuality = new System.Windows.Forms.NumericUpDown();
            this.btnToolWatermarkFontColor = new System.Windows.Forms.Button();
            this.picToolWatermarkPreview = new System.Windows.Forms.PictureBox();
            this.numToolWatermarkUseImageTransparent = new System.Windows.Forms.NumericUpDown();
            this.lblToolWatermarkUseImageTransparent = new System.Windows.Forms.Label();
            this.lblToolWatermarkPositionY = new System.Windows.Forms.Label();
            this.lblToolWatermarkPositionX = new System.Windows.Forms.Label();
            this.txtToolWatermarkPositionY = new System.Windows.Forms.TextBox();
            this.txtToolWatermarkPositionX = new System.Windows.Forms.TextBox();
            this.rbToolWatermarkPositionRB = new System.Windows.Forms.RadioButton();
            this.rbToolWatermarkPositionR = new System.Windows.Forms.RadioButton();
            this.rbToolWatermarkPositionRT = new System.Windows.Forms.RadioButton();
            this.rbToolWatermarkPositionB = new System.Windows.Forms.RadioButton();
            this.rbToolWatermarkPositionC = new System.Windows.Forms.RadioButton();
            this.rbToolWatermarkPositionT = new System.Windows.Forms.RadioButton();
            this.rbToolWatermarkPositionLB = new System.Windows.Forms.RadioButton();
            this.rbToolWatermarkPositionL = new System.Windows.Forms.RadioButton();
            this.rbToolWatermarkPositionLT = new System.Windows.Forms.RadioButton();
            this.lblToolWatermarkPotision = new System.Windows.Forms.Label();
            this.cbToolWatermarkUseImageTransparent = new System.Windows.Forms.CheckBox();
            this.btnToolWatermarkUseImage = new System.Windows.Forms.Button();
            this.btnToolWatermarkBgColor = new System.Windows.Forms.Button();
            this.cbToolWatermarkUseImage = new System.Windows.Forms.CheckBox();
            this.cbToolWatermarkUseBgColor = new System.Windows.Forms.CheckBox();
            this.btnToolWatermarkFont = new System.Windows.Forms.Button();
            this.txtToolWatermarkText = new System.Windows.Forms.TextBox();
            this.lblToolWatermarkText = new System.Windows.Forms.Label();
            this.cbToolWatermark = new System.Windows.Forms.CheckBox();
            this.gbToolProgress = new System.Windows.Forms.GroupBox();
            this.pbToolProgress = new System.Windows.Forms.ProgressBar();
            this.gbToolConvertRule = new System.Windows.Forms.GroupBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.cbToolConvertNoStretch = new System.Windows.Forms.CheckBox();
            this.cbToolConvertKeepRatio = new System.Windows.Forms.CheckBox();
            this.txtToolConvertNewsizeHeight = new System.Windows.Forms.TextBox();
            this.txtToolConvertNewsizeWidth = new System.Windows.Forms.TextBox();
            this.lblToolConvertNewsize = new System.Windows.Forms.Label();
            this.lblToolConvertResize = new System.Windows.Forms.Label();
            this.cbToolConvertResize = new System.Windows.Forms.CheckBox();
            this.lblToolConvertRule = new System.Windows.Forms.Label();
            this.gbToolRenameRule = new System.Windows.Forms.GroupBox();
            this.lblToolRenameRuleIncrecment = new System.Windows.Forms.Label();
            this.txtToolRenameRuleIncrecment = new System.Windows.Forms.TextBox();
            this.txtToolRenameRuleOriginalNumber = new System.Windows.Forms.TextBox();
            this.lblToolRenameRuleOriginalNumber = new System.Windows.Forms.Label();
            this.txtToolRenameRuleExpr = new System.Windows.Forms.TextBox();
            this.lblToolRenameRuleExpr = new System.Windows.Forms.Label();
            this.lblToolRenameRule = new System.Windows.Forms.Label();
            this.gbToolMethod = new System.Windows.Forms.GroupBox();
            this.rbToolMethodConvertRename = new System.Windows.Forms.RadioButton();
            this.rbToolMethodRename = new System.Windows.Forms.RadioButton();
            this.rbToolMethodConvert = new System.Windows.Forms.RadioButton();
            this.gbToolDir = new System.Windows.Forms.GroupBox();
            this.cbToolImagePathKeep = new System.Windows.Forms.CheckBox();
            this.lblToolImagePath = new System.Windows.Forms.Label();
            this.btnToolImagePath = new System.Windows.Forms.Button();
            this.txtToolImagePath = new System.Windows.Forms.TextBox();
            this.cbToolHandleSubdir = new System.Windows.Forms.CheckBox();
            this.tvFolder = new System.Windows.Forms.TreeView();
            this.ilFolder = new System.Windows.Forms.ImageList(this.components);
            this.tabTaobao = new System.Windows.Forms.TabPage();
            this.webTaobao = new System.Windows.Forms.WebBrowser();
            this.tmiTask = new System.Windows.Forms.Timer(this.components);
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            this.fontDialog1 = new System.Windows.Forms.FontDialog();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.menuStrip1.SuspendLayout();
            this.pnlQuickBar.SuspendLayout();
            this.pnlCategory.SuspendLayout();
            this.gbAlbum.SuspendLayout();
            this.pmAlbum.SuspendLayout();
            this.pnlAlbumButtonArea.SuspendLayout();
            this.gbCategory.SuspendLayout();
            this.pmCategory.SuspendLayout();
            this.pnlCategoryButtonArea.SuspendLayout();
            this.pnlPictureBox.SuspendLayout();
            this.pmCover.SuspendLayout();
            this.pmPicture.SuspendLayout();
            this.pnlPictureButtonArea.SuspendLayout();
            this.statusBar.SuspendLayout();
            this.tcMain.SuspendLayout();
            this.tabNav.SuspendLayout();
            this.tabAlbum.SuspendLayout();
            this.tabTool.SuspendLayout();
            this.gbToolWatermark.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numToolImageQuality)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picToolWatermarkPreview)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numToolWatermarkUseImageTransparent)).BeginInit();
            this.gbToolProgress.SuspendLayout();
            this.gbToolConvertRule.SuspendLayout();
            this.panel1.SuspendLayout();
            this.gbToolRenameRule.SuspendLayout();
            this.gbToolMethod.SuspendLayout();
            this.gbToolDir.SuspendLayout();
            this.tabTaobao.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miAlbum,
            this.miHelp});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1018, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // miAlbum
            // 
            this.miAlbum.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miAlbumManage,
            this.miExit});
            this.miAlbum.Name = "miAlbum";
            this.miAlbum.Size = new System.Drawing.Size(41, 20);
            this.miAlbum.Text = "相册";
            // 
            // miAlbumManage
            // 
            this.miAlbumManage.Name = "miAlbumManage";
            this.miAlbumManage.Size = new System.Drawing.Size(118, 22);
            this.miAlbumManage.Text = "管理相册";
            this.miAlbumManage.Click += new System.EventHandler(this.miAlbumManage_Click);
            // 
            // miExit
            // 
            this.miExit.Name = "miExit";
            this.miExit.Size = new System.Drawing.Size(118, 22);
            this.miExit.Text = "退出程序";
            this.miExit.Click += new System.EventHandler(this.miExit_Click);
            // 
            // miHelp
            // 
            this.miHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miHelpHomepage,
            this.miHelpAbout,
            this.miHelpUpdate});
            this.miHelp.Name = "miHelp";
            this.miHelp.Size = new System.Drawing.Size(41, 20);
            this.miHelp.Text = "帮助";
            // 
            // miHelpHomepage
            // 
            this.miHelpHomepage.Name = "miHelpHomepage";
            this.miHelpHomepage.Size = new System.Drawing.Size(142, 22);
            this.miHelpHomepage.Text = "访问安福货源";
            this.miHelpHomepage.Click += new System.EventHandler(this.miHelpHomepage_Click);
            // 
            // miHelpAbout
            // 
            this.miHelpAbout.Name = "miHelpAbout";
            this.miHelpAbout.Size = new System.Drawing.Size(142, 22);
            this.miHelpAbout.Text = "关于下载工具";
            this.miHelpAbout.Click += new System.EventHandler(this.miHelpAbout_Click);
            // 
            // miHelpUpdate
            // 
            this.miHelpUpdate.Name = "miHelpUpdate";
            this.miHelpUpdate.Size = new System.Drawing.Size(142, 22);
            this.miHelpUpdate.Text = "检查最新版本";
            this.miHelpUpdate.Click += new System.EventHandler(this.miHelpUpdate_Click);
            // 
            // pnlQuickBar
            // 
            this.pnlQuickBar.Controls.Add(this.btnQuickAlbumAdd);
            this.pnlQuickBar.Controls.Add(this.txtQuickAlbumUrl);
            this.pnlQuickBar.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlQuickBar.Location = new System.Drawing.Point(3, 3);
            this.pnlQuickBar.Name = "pnlQuickBar";
            this.pnlQuickBar.Size = new System.Drawing.Size(1004, 37);
            this.pnlQuickBar.TabIndex = 0;
            // 
            // btnQuickAlbumAdd
            // 
            this.btnQuickAlbumAdd.Location = new System.Drawing.Point(209, 8);
            this.btnQuickAlbumAdd.Name = "btnQuickAlbumAdd";
            this.btnQuickAlbumAdd.Size = new System.Drawing.Size(75, 23);
            this.btnQuickAlbumAdd.TabIndex = 2;
            this.btnQuickAlbumAdd.Text = "增加相册";
            this.btnQuickAlbumAdd.UseVisualStyleBackColor = true;
            this.btnQuickAlbumAdd.Click += new System.EventHandler(this.btnQuickAlbumAdd_Click);
            // 
            // txtQuickAlbumUrl
            // 
            this.txtQuickAlbumUrl.Location = new System.Drawing.Point(3, 10);
            this.txtQuickAlbumUrl.Name = "txtQuickAlbumUrl";
            this.txtQuickAlbumUrl.Size = new System.Drawing.Size(200, 21);
            this.txtQuickAlbumUrl.TabIndex = 1;
            this.txtQuickAlbumUrl.Text = "输入地址，快速增加相册";
            this.txtQuickAlbumUrl.Leave += new System.EventHandler(this.txtQuickAlbumUrl_Leave);
            this.txtQuickAlbumUrl.Enter += new System.EventHandler(this.txtQuickAlbumUrl_Enter);
            // 
            // pnlCategory
            // 
            this.pnlCategory.Controls.Add(this.gbAlbum);
            this.pnlCategory.Controls.Add(this.gbCategory);
            this.pnlCategory.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlCategory.Location = new System.Drawing.Point(3, 40);
            this.pnlCategory.Name = "pnlCategory";
            this.pnlCategory.Size = new System.Drawing.Size(206, 511);
            this.pnlCategory.TabIndex = 2;
            // 
            // gbAlbum
            // 
            this.gbAlbum.Controls.Add(this.lvAlbum);
            this.gbAlbum.Controls.Add(this.pnlAlbumButtonArea);
            this.gbAlbum.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbAlbum.Location = new System.Drawing.Point(0, 0);
            this.gbAlbum.Name = "gbAlbum";
            this.gbAlbum.Size = new System.Drawing.Size(206, 511);
            this.gbAlbum.TabIndex = 0;
            this.gbAlbum.TabStop = false;
            this.gbAlbum.Text = "相册列表";
            // 
            // lvAlbum
            // 
            this.lvAlbum.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chAlbumTitle});
            this.lvAlbum.ContextMenuStrip = this.pmAlbum;
            this.lvAlbum.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvAlbum.FullRowSelect = true;
            this.lvAlbum.GridLines = true;
            this.lvAlbum.HideSelection = false;
            this.lvAlbum.Location = new System.Drawing.Point(3, 40);
            this.lvAlbum.MultiSelect = false;
            this.lvAlbum.Name = "lvAlbum";
            this.lvAlbum.Size = new System.Drawing.Size(200, 468);
            this.lvAlbum.TabIndex = 0;
            this.lvAlbum.UseCompatibleStateImageBehavior = false;
            this.lvAlbum.View = System.Windows.Forms.View.Details;
            this.lvAlbum.DoubleClick += new System.EventHandler(this.lvAlbum_DoubleClick);
            // 
            // chAlbumTitle
            // 
            this.chAlbumTitle.Text = "相册名称(双击查看分类)";
            this.chAlbumTitle.Width = 180;
            // 
            // pmAlbum
            // 
            this.pmAlbum.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.pmAlbumUpdate,
            this.pmAlbumDelete,
            this.pmAlbumOpen,
            this.pmAlbumOpenExplorer,
            this.pmAlbumTool});
            this.pmAlbum.Name = "contextMenuStrip1";
            this.pmAlbum.Size = new System.Drawing.Size(143, 114);
            this.pmAlbum.Opening += new System.ComponentModel.CancelEventHandler(this.pmAlbum_Opening);
            // 
            // pmAlbumUpdate
            // 
            this.pmAlbumUpdate.Name = "pmAlbumUpdate";
            this.pmAlbumUpdate.Size = new System.Drawing.Size(142, 22);
            this.pmAlbumUpdate.Tag = "selected";
            this.pmAlbumUpdate.Text = "更新相册分类";
            this.pmAlbumUpdate.Click += new System.EventHandler(this.pmAlbumUpdate_Click);
            // 
            // pmAlbumDelete
            // 
            this.pmAlbumDelete.Name = "pmAlbumDelete";
            this.pmAlbumDelete.Size = new System.Drawing.Size(142, 22);
            this.pmAlbumDelete.Tag = "selected";
            this.pmAlbumDelete.Text = "删除该相册";
            this.pmAlbumDelete.Click += new System.EventHandler(this.pmAlbumDelete_Click);
            // 
            // pmAlbumOpen
            // 
            this.pmAlbumOpen.Name = "pmAlbumOpen";
            this.pmAlbumOpen.Size = new System.Drawing.Size(142, 22);
            this.pmAlbumOpen.Tag = "selected";
            this.pmAlbumOpen.Text = "浏览器中打开";
            this.pmAlbumOpen.Click += new System.EventHandler(this.pmAlbumOpen_Click);
            // 
            // pmAlbumOpenExplorer
            // 
            this.pmAlbumOpenExplorer.Name = "pmAlbumOpenExplorer";
            this.pmAlbumOpenExplorer.Size = new System.Drawing.Size(142, 22);
            this.pmAlbumOpenExplorer.Tag = "selected";
            this.pmAlbumOpenExplorer.Text = "打开下载目录";
            this.pmAlbumOpenExplorer.Click += new System.EventHandler(this.pmAlbumOpenExplorer_Click);
            // 
            // pmAlbumTool
            // 
            this.pmAlbumTool.Name = "pmAlbumTool";
            this.pmAlbumTool.Size = new System.Drawing.Size(142, 22);
            this.pmAlbumTool.Tag = "selected";
            this.pmAlbumTool.Text = "处理下载图片";
            this.pmAlbumTool.Click += new System.EventHandler(this.pmAlbumTool_Click);
            // 
            // pnlAlbumButtonArea
            // 
            this.pnlAlbumButtonArea.Controls.Add(this.btnImageDir);
            this.pnlAlbumButtonArea.Controls.Add(this.txtImageDir);
            this.pnlAlbumButtonArea.Controls.Add(this.btnAlbumUpdate);
            this.pnlAlbumButtonArea.Controls.Add(this.btnAlbumManage);
            this.pnlAlbumButtonArea.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlAlbumButtonArea.Location = new System.Drawing.Point(3, 17);
            this.pnlAlbumButtonArea.Name = "pnlAlbumButtonArea";
            this.pnlAlbumButtonArea.Size = new System.Drawing.Size(200, 23);
            this.pnlAlbumButtonArea.TabIndex = 1;
            // 
            // btnImageDir
            // 
            this.btnImageDir.Location = new System.Drawing.Point(160, 0);
            this.btnImageDir.Name = "btnImageDir";
            this.btnImageDir.Size = new System.Drawing.Size(40, 23);
            this.btnImageDir.TabIndex = 5;
            this.btnImageDir.Text = "路径";
            this.btnImageDir.UseVisualStyleBackColor = true;
            this.btnImageDir.Click += new System.EventHandler(this.btnImageDir_Click);
            // 
            // txtImageDir
            // 
            this.txtImageDir.BackColor = System.Drawing.SystemColors.Window;
            this.txtImageDir.Location = new System.Drawing.Point(0, 0);
            this.txtImageDir.Name = "txtImageDir";
            this.txtImageDir.ReadOnly = true;
            this.txtImageDir.Size = new System.Drawing.Size(154, 21);
            this.txtImageDir.TabIndex = 3;
            // 
            // btnAlbumUpdate
            // 
            this.btnAlbumUpdate.Location = new System.Drawing.Point(100, 0);
            this.btnAlbumUpdate.Name = "btnAlbumUpdate";
            this.btnAlbumUpdate.Size = new System.Drawing.Size(100, 23);
            this.btnAlbumUpdate.TabIndex = 1;
            this.btnAlbumUpdate.Text = "更新分类";
            this.btnAlbumUpdate.UseVisualStyleBackColor = true;
            this.btnAlbumUpdate.Visible = false;
            // 
            // btnAlbumManage
            // 
            this.btnAlbumManage.Location = new System.Drawing.Point(0, 0);
            this.btnAlbumManage.Name = "btnAlbumManage";
            this.btnAlbumManage.Size = new System.Drawing.Size(100, 23);
            this.btnAlbumManage.TabIndex = 0;
            this.btnAlbumManage.Text = "管理相册";
            this.btnAlbumManage.UseVisualStyleBackColor = true;
            this.btnAlbumManage.Visible = false;
            // 
            // gbCategory
            // 
            this.gbCategory.Controls.Add(this.lvCategory);
            this.gbCategory.Controls.Add(this.pnlCategoryButtonArea);
            this.gbCategory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbCategory.Location = new System.Drawing.Point(0, 0);
            this.gbCategory.Name = "gbCategory";
            this.gbCategory.Size = new System.Drawing.Size(206, 511);
            this.gbCategory.TabIndex = 1;
            this.gbCategory.TabStop = false;
            this.gbCategory.Text = "分类列表";
            // 
            // lvCategory
            // 
            this.lvCategory.CheckBoxes = true;
            this.lvCategory.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chCateTitle,
            this.chCateCount});
            this.lvCategory.ContextMenuStrip = this.pmCategory;
            this.lvCategory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvCategory.FullRowSelect = true;
            this.lvCategory.GridLines = true;
            this.lvCategory.HideSelection = false;
            this.lvCategory.Location = new System.Drawing.Point(3, 40);
            this.lvCategory.Name = "lvCategory";
            this.lvCategory.Size = new System.Drawing.Size(200, 468);
            this.lvCategory.TabIndex = 1;
            this.lvCategory.UseCompatibleStateImageBehavior = false;
            this.lvCategory.View = System.Windows.Forms.View.Details;
            this.lvCategory.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.lvCategory_ItemChecked);
            this.lvCategory.DoubleClick += new System.EventHandler(this.lvCategory_DoubleClick);
            // 
            // chCateTitle
            // 
            this.chCateTitle.Text = "分类名称(双击打开)";
            this.chCateTitle.Width = 120;
            // 
            // chCateCount
            // 
            this.chCateCount.Text = "图片数量";
            // 
            // pmCategory
            // 
            this.pmCategory.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.pmCategorySelectAll,
            this.pmCategorySelectNone,
            this.pmCategorySelectReverse,
            this.toolStripMenuItem1,
            this.pmCategoryDownload,
            this.pmCategoryDownloadThunder,
            this.pmCategoryDelete,
            this.pmCategoryOpen,
            this.pmCategoryOpenExplorer,
            this.pmCategoryTool});
            this.pmCategory.Name = "contextMenuStrip2";
            this.pmCategory.Size = new System.Drawing.Size(143, 208);
            this.pmCategory.Opening += new System.ComponentModel.CancelEventHandler(this.pmCategory_Opening);
            // 
            // pmCategorySelectAll
            // 
            this.pmCategorySelectAll.Name = "pmCategorySelectAll";
            this.pmCategorySelectAll.Size = new System.Drawing.Size(142, 22);
            this.pmCategorySelectAll.Tag = "";
            this.pmCategorySelectAll.Text = "全部选择";
            this.pmCategorySelectAll.Click += new System.EventHandler(this.pmCategorySelectAll_Click);
            // 
            // pmCategorySelectNone
            // 
            this.pmCategorySelectNone.Name = "pmCategorySelectNone";
            this.pmCategorySelectNone.Size = new System.Drawing.Size(142, 22);
            this.pmCategorySelectNone.Tag = "";
            this.pmCategorySelectNone.Text = "取消全部选择";
            this.pmCategorySelectNone.Click += new System.EventHandler(this.pmCategorySelectNone_Click);
            // 
            // pmCategorySelectReverse
            // 
            this.pmCategorySelectReverse.Name = "pmCategorySelectReverse";
            this.pmCategorySelectReverse.Size = new System.Drawing.Size(142, 22);
            this.pmCategorySelectReverse.Tag = "";
            this.pmCategorySelectReverse.Text = "反向选择";
            this.pmCategorySelectReverse.Click += new System.EventHandler(this.pmCategorySelectReverse_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(139, 6);
            // 
            // pmCategoryDownload
            // 
            this.pmCategoryDownload.Name = "pmCategoryDownload";
            this.pmCategoryDownload.Size = new System.Drawing.Size(142, 22);
            this.pmCategoryDownload.Tag = "checked";
            this.pmCategoryDownload.Text = "下载选择分类";
            this.pmCategoryDownload.Click += new System.EventHandler(this.pmCategoryDownload_Click);
            // 
            // pmCategoryDownloadThunder
            // 
            this.pmCategoryDownloadThunder.Name = "pmCategoryDownloadThunder";
            this.pmCategoryDownloadThunder.Size = new System.Drawing.Size(142, 22);
            this.pmCategoryDownloadThunder.Tag = "checked";
            this.pmCategoryDownloadThunder.Text = "迅雷下载分类";
            this.pmCategoryDownloadThunder.Visible = false;
            this.pmCategoryDownloadThunder.Click += new System.EventHandler(this.pmCategoryDownloadThunder_Click);
            // 
            // pmCategoryDelete
            // 
            this.pmCategoryDelete.Name = "pmCategoryDelete";
            this.pmCategoryDelete.Size = new System.Drawing.Size(142, 22);
            this.pmCategoryDelete.Tag = "checked";
            this.pmCategoryDelete.Text = "删除选择分类";
            this.pmCategoryDelete.Visible = false;
            this.pmCategoryDelete.Click += new System.EventHandler(this.pmCategoryDelete_Click);
            // 
            // pmCategoryOpen
            // 
            this.pmCategoryOpen.Name = "pmCategoryOpen";
            this.pmCategoryOpen.Size = new System.Drawing.Size(142, 22);
            this.pmCategoryOpen.Tag = "selected";
            this.pmCategoryOpen.Text = "浏览器中打开";
            this.pmCategoryOpen.Click += new System.EventHandler(this.pmCategoryOpen_Click);
            // 
            // pmCategoryOpenExplorer
            // 
            this.pmCategoryOpenExplorer.Name = "pmCategoryOpenExplorer";
            this.pmCategoryOpenExplorer.Size = new System.Drawing.Size(142, 22);
            this.pmCategoryOpenExplorer.Tag = "selected";
            this.pmCategoryOpenExplorer.Text = "打开下载目录";
            this.pmCategoryOpenExplorer.Click += new System.EventHandler(this.pmCategoryOpenExplorer_Click);
            // 
            // pmCategoryTool
            // 
            this.pmCategoryTool.Name = "pmCategoryTool";
            this.pmCategoryTool.Size = new System.Drawing.Size(142, 22);
            this.pmCategoryTool.Tag = "selected";
            this.pmCategoryTool.Text = "处理下载图片";
            this.pmCategoryTool.Click += new System.EventHandler(this.pmCategoryTool_Click);
            // 
            // pnlCategoryButtonArea
            // 
            this.pnlCategoryButtonArea.Controls.Add(this.btnBackToAlbum);
            this.pnlCategoryButtonArea.Controls.Add(this.btnDownload);
            this.pnlCategoryButtonArea.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlCategoryButtonArea.Location = new System.Drawing.Point(3, 17);
            this.pnlCategoryButtonArea.Name = "pnlCategoryButtonArea";
            this.pnlCategoryButtonArea.Size = new System.Drawing.Size(200, 23);
            this.pnlCategoryButtonArea.TabIndex = 3;
            // 
            // btnBackToAlbum
            // 
            this.btnBackToAlbum.Location = new System.Drawing.Point(0, 0);
            this.btnBackToAlbum.Name = "btnBackToAlbum";
            this.btnBackToAlbum.Size = new System.Drawing.Size(100, 23);
            this.btnBackToAlbum.TabIndex = 0;
            this.btnBackToAlbum.Text = "返回相册列表";
            this.btnBackToAlbum.UseVisualStyleBackColor = true;
            this.btnBackToAlbum.Click += new System.EventHandler(this.btnBackToAlbum_Click);
            // 
            // btnDownload
            // 
            this.btnDownload.Location = new System.Drawing.Point(100, 0);
            this.btnDownload.Name = "btnDownload";
            this.btnDownload.Size = new System.Drawing.Size(100, 23);
            this.btnDownload.TabIndex = 2;
            this.btnDownload.Text = "下载分类图片";
            this.btnDownload.UseVisualStyleBackColor = true;
            this.btnDownload.Click += new System.EventHandler(this.btnDownload_Click);
            // 
            // pnlAd
            // 
            this.pnlAd.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlAd.Location = new System.Drawing.Point(822, 40);
            this.pnlAd.Name = "pnlAd";
            this.pnlAd.Size = new System.Drawing.Size(185, 511);
            this.pnlAd.TabIndex = 1;
            // 
            // pnlPictureBox
            // 
            this.pnlPictureBox.Controls.Add(this.lvCover);
            this.pnlPictureBox.Controls.Add(this.lvPicture);
            this.pnlPictureBox.Controls.Add(this.pnlPictureButtonArea);
            this.pnlPictureBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPictureBox.Location = new System.Drawing.Point(209, 40);
            this.pnlPictureBox.Name = "pnlPictureBox";
            this.pnlPictureBox.Size = new System.Drawing.Size(613, 511);
            this.pnlPictureBox.TabIndex = 4;
            // 
            // lvCover
            // 
            this.lvCover.ContextMenuStrip = this.pmCover;
            this.lvCover.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvCover.HideSelection = false;
            this.lvCover.LargeImageList = this.ilCover;
            this.lvCover.Location = new System.Drawing.Point(0, 0);
            this.lvCover.MultiSelect = false;
            this.lvCover.Name = "lvCover";
            this.lvCover.Size = new System.Drawing.Size(613, 488);
            this.lvCover.TabIndex = 2;
            this.lvCover.UseCompatibleStateImageBehavior = false;
            this.lvCover.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lvCover_MouseClick);
            this.lvCover.DoubleClick += new System.EventHandler(this.lvCover_DoubleClick);
            // 
            // pmCover
            // 
            this.pmCover.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.pmCoverSelectAll,
            this.pmCoverSelectNone,
            this.pmCoverSelectReverse,
            this.toolStripMenuItem3,
            this.pmCoverOpen,
            this.pmCoverOpenExplorer,
            this.pmCoverTool});
            this.pmCover.Name = "pmCover";
            this.pmCover.Size = new System.Drawing.Size(143, 142);
            this.pmCover.Opening += new System.ComponentModel.CancelEventHandler(this.pmCover_Opening);
            // 
            // pmCoverSelectAll
            // 
            this.pmCoverSelectAll.Name = "pmCoverSelectAll";
            this.pmCoverSelectAll.Size = new System.Drawing.Size(142, 22);
            this.pmCoverSelectAll.Text = "全部选择";
            this.pmCoverSelectAll.Click += new System.EventHandler(this.pmCoverSelectAll_Click);
            // 
            // pmCoverSelectNone
            // 
            this.pmCoverSelectNone.Name = "pmCoverSelectNone";
            this.pmCoverSelectNone.Size = new System.Drawing.Size(142, 22);
            this.pmCoverSelectNone.Text = "取消全部选择";
            this.pmCoverSelectNone.Click += new System.EventHandler(this.pmCoverSelectNone_Click);
            // 
            // pmCoverSelectReverse
            // 
            this.pmCoverSelectReverse.Name = "pmCoverSelectReverse";
            this.pmCoverSelectReverse.Size = new System.Drawing.Size(142, 22);
            this.pmCoverSelectReverse.Text = "反向选择";
            this.pmCoverSelectReverse.Click += new System.EventHandler(this.pmCoverSelectReverse_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(139, 6);
            // 
            // pmCoverOpen
            // 
            this.pmCoverOpen.Name = "pmCoverOpen";
            this.pmCoverOpen.Size = new System.Drawing.Size(142, 22);
            this.pmCoverOpen.Tag = "selected";
            this.pmCoverOpen.Text = "浏览器中打开";
            this.pmCoverOpen.Click += new System.EventHandler(this.pmCoverOpen_Click);
            // 
            // pmCoverOpenExplorer
            // 
            this.pmCoverOpenExplorer.Name = "pmCoverOpenExplorer";
            this.pmCoverOpenExplorer.Size = new System.Drawing.Size(142, 22);
            this.pmCoverOpenExplorer.Tag = "selected";
            this.pmCoverOpenExplorer.Text = "打开下载目录";
            this.pmCoverOpenExplorer.Click += new System.EventHandler(this.pmCoverOpenExplorer_Click);
            // 
            // pmCoverTool
            // 
            this.pmCoverTool.Name = "pmCoverTool";
            this.pmCoverTool.Size = new System.Drawing.Size(142, 22);
            this.pmCoverTool.Tag = "selected";
            this.pmCoverTool.Text = "处理下载图片";
            this.pmCoverTool.Click += new System.EventHandler(this.pmCoverTool_Click);
            // 
            // ilCover
            // 
            this.ilCover.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
            this.ilCover.ImageSize = new System.Drawing.Size(75, 75);
            this.ilCover.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // lvPicture
            // 
            this.lvPicture.BackColor = System.Drawing.SystemColors.Info;
            this.lvPicture.ContextMenuStrip = this.pmPicture;
            this.lvPicture.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvPicture.HideSelection = false;
            this.lvPicture.LargeImageList = this.ilPicture;
            this.lvPicture.Location = new System.Drawing.Point(0, 0);
            this.lvPicture.MultiSelect = false;
            this.lvPicture.Name = "lvPicture";
            this.lvPicture.Size = new System.Drawing.Size(613, 488);
            this.lvPicture.TabIndex = 0;
            this.lvPicture.UseCompatibleStateImageBehavior = false;
            this.lvPicture.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lvPicture_MouseClick);
            this.lvPicture.DoubleClick += new System.EventHandler(this.lvPicture_DoubleClick);
            // 
            // pmPicture
            // 
            this.pmPicture.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.pmPictureSelectAll,
            this.pmPictureSelectNone,
            this.pmPictureSelectReverse,
            this.toolStripMenuItem2,
            this.pmPictureBackCover});
            this.pmPicture.Name = "pmPicture";
            this.pmPicture.Size = new System.Drawing.Size(143, 98);
            // 
            // pmPictureSelectAll
            // 
            this.pmPictureSelectAll.Name = "pmPictureSelectAll";
            this.pmPictureSelectAll.Size = new System.Drawing.Size(142, 22);
            this.pmPictureSelectAll.Text = "全部选择";
            this.pmPictureSelectAll.Click += new System.EventHandler(this.pmPictureSelectAll_Click);
            // 
            // pmPictureSelectNone
            // 
            this.pmPictureSelectNone.Name = "pmPictureSelectNone";
            this.pmPictureSelectNone.Size = new System.Drawing.Size(142, 22);
            this.pmPictureSelectNone.Text = "取消全部选择";
            this.pmPictureSelectNone.Click += new System.EventHandler(this.pmPictureSelectNone_Click);
            // 
            // pmPictureSelectReverse
            // 
            this.pmPictureSelectReverse.Name = "pmPictureSelectReverse";
            this.pmPictureSelectReverse.Size = new System.Drawing.Size(142, 22);
            this.pmPictureSelectReverse.Text = "反向选择";
            this.pmPictureSelectReverse.Click += new System.EventHandler(this.pmPictureSelectReverse_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(139, 6);
            // 
            // pmPictureBackCover
            // 
            this.pmPictureBackCover.Name = "pmPictureBackCover";
            this.pmPictureBackCover.Size = new System.Drawing.Size(142, 22);
            this.pmPictureBackCover.Text = "返回分类列表";
            this.pmPictureBackCover.Click += new System.EventHandler(this.pmPictureBackCover_Click);
            // 
            // ilPicture
            // 
            this.ilPicture.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
            this.ilPicture.ImageSize = new System.Drawing.Size(75, 75);
            this.ilPicture.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // pnlPictureButtonArea
            // 
            this.pnlPictureButtonArea.Controls.Add(this.cbThunderAgent);
            this.pnlPictureButtonArea.Controls.Add(this.btnDownloadSelected);
            this.pnlPictureButtonArea.Controls.Add(this.btnOpenInIE);
            this.pnlPictureButtonArea.Controls.Add(this.btnCopyLinkPicture);
            this.pnlPictureButtonArea.Controls.Add(this.btnCopyLinkAssist);
            this.pnlPictureButtonArea.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlPictureButtonArea.Location = new System.Drawing.Point(0, 488);
            this.pnlPictureButtonArea.Name = "pnlPictureButtonArea";
            this.pnlPictureButtonArea.Size = new System.Drawing.Size(613, 23);
            this.pnlPictureButtonArea.TabIndex = 1;
            // 
            // cbThunderAgent
            // 
            this.cbThunderAgent.Location = new System.Drawing.Point(400, 4);
            this.cbThunderAgent.Name = "cbThunderAgent";
            this.cbThunderAgent.Size = new System.Drawing.Size(100, 16);
            this.cbThunderAgent.TabIndex = 3;
            this.cbThunderAgent.Text = "使用迅雷下载";
            this.cbThunderAgent.UseVisualStyleBackColor = true;
            this.cbThunderAgent.Visible = false;
            this.cbThunderAgent.CheckedChanged += new System.EventHandler(this.cbThunderAgent_CheckedChanged);
            // 
            // btnDownloadSelected
            // 
            this.btnDownloadSelected.Location = new System.Drawing.Point(300, 0);
            this.btnDownloadSelected.Name = "btnDownloadSelected";
            this.btnDownloadSelected.Size = new System.Drawing.Size(100, 23);
            this.btnDownloadSelected.TabIndex = 3;
            this.btnDownloadSelected.Text = "下载选中项目";
            this.btnDownloadSelected.UseVisualStyleBackColor = true;
            this.btnDownloadSelected.Click += new System.EventHandler(this.btnDownloadSelected_Click);
            // 
            // btnOpenInIE
            // 
            this.btnOpenInIE.Location = new System.Drawing.Point(200, 0);
            this.btnOpenInIE.Name = "btnOpenInIE";
            this.btnOpenInIE.Size = new System.Drawing.Size(100, 23);
            this.btnOpenInIE.TabIndex = 2;
            this.btnOpenInIE.Text = "浏览器中打开";
            this.btnOpenInIE.UseVisualStyleBackColor = true;
            this.btnOpenInIE.Click += new System.EventHandler(this.btnOpenInIE_Click);
            // 
            // btnCopyLinkPicture
            // 
            this.btnCopyLinkPicture.Location = new System.Drawing.Point(100, 0);
            this.btnCopyLinkPicture.Name = "btnCopyLinkPicture";
            this.btnCopyLinkPicture.Size = new System.Drawing.Size(100, 23);
            this.btnCopyLinkPicture.TabIndex = 1;
            this.btnCopyLinkPicture.Text = "复制图片链接";
            this.btnCopyLinkPicture.UseVisualStyleBackColor = true;
            this.btnCopyLinkPicture.Click += new System.EventHandler(this.btnCopyLinkPicture_Click);
            // 
            // btnCopyLinkAssist
            // 
            this.btnCopyLinkAssist.Location = new System.Drawing.Point(0, 0);
            this.btnCopyLinkAssist.Name = "btnCopyLinkAssist";
            this.btnCopyLinkAssist.Size = new System.Drawing.Size(100, 23);
            this.btnCopyLinkAssist.TabIndex = 0;
            this.btnCopyLinkAssist.Text = "复制辅助链接";
            this.btnCopyLinkAssist.UseVisualStyleBackColor = true;
            this.btnCopyLinkAssist.Click += new System.EventHandler(this.btnCopyLinkAssist_Click);
            // 
            // statusBar
            // 
            this.statusBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sbProgress,
            this.sbLog,
            this.sbTaskCurrent,
            this.sbTaskQueue});
            this.statusBar.Location = new System.Drawing.Point(0, 603);
            this.statusBar.Name = "statusBar";
            this.statusBar.Size = new System.Drawing.Size(1018, 22);
            this.statusBar.SizingGrip = false;
            this.statusBar.TabIndex = 0;
            this.statusBar.Text = "statusStrip1";
            // 
            // sbProgress
            // 
            this.sbProgress.Name = "sbProgress";
            this.sbProgress.Size = new System.Drawing.Size(240, 16);
            this.sbProgress.Step = 1;
            // 
            // sbLog
            // 
            this.sbLog.AutoSize = false;
            this.sbLog.Name = "sbLog";
            this.sbLog.Size = new System.Drawing.Size(461, 17);
            this.sbLog.Spring = true;
            this.sbLog.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // sbTaskCurrent
            // 
            this.sbTaskCurrent.AutoSize = false;
            this.sbTaskCurrent.Name = "sbTaskCurrent";
            this.sbTaskCurrent.Size = new System.Drawing.Size(200, 17);
            this.sbTaskCurrent.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // sbTaskQueue
            // 
            this.sbTaskQueue.AutoSize = false;
            this.sbTaskQueue.Name = "sbTaskQueue";
            this.sbTaskQueue.Size = new System.Drawing.Size(100, 17);
            this.sbTaskQueue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tcMain
            // 
            this.tcMain.Controls.Add(this.tabNav);
            this.tcMain.Controls.Add(this.tabAlbum);
            this.tcMain.Controls.Add(this.tabTool);
            this.tcMain.Controls.Add(this.tabTaobao);
            this.tcMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcMain.Location = new System.Drawing.Point(0, 24);
            this.tcMain.Name = "tcMain";
            this.tcMain.SelectedIndex = 0;
            this.tcMain.Size = new System.Drawing.Size(1018, 579);
            this.tcMain.TabIndex = 5;
            this.tcMain.SelectedIndexChanged += new System.EventHandler(this.tcMain_SelectedIndexChanged);
            // 
            // tabNav
            // 
            this.tabNav.Controls.Add(this.webNav);
            this.tabNav.Location = new System.Drawing.Point(4, 21);
            this.tabNav.Name = "tabNav";
            this.tabNav.Padding = new System.Windows.Forms.Padding(3);
            this.tabNav.Size = new System.Drawing.Size(1010, 554);
            this.tabNav.TabIndex = 2;
            this.tabNav.Text = "安福导航";
            this.tabNav.UseVisualStyleBackColor = true;
            // 
            // webNav
            // 
            this.webNav.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webNav.Location = new System.Drawing.Point(3, 3);
            this.webNav.MinimumSize = new System.Drawing.Size(20, 20);
            this.webNav.Name = "webNav";
            this.webNav.Size = new System.Drawing.Size(1004, 548);
            this.webNav.TabIndex = 0;
            // 
            // tabAlbum
            // 
            this.tabAlbum.Controls.Add(this.pnlPictureBox);
            this.tabAlbum.Controls.Add(this.pnlAd);
            this.tabAlbum.Controls.Add(this.pnlCategory);
            this.tabAlbum.Controls.Add(this.pnlQuickBar);
            this.tabAlbum.Location = new System.Drawing.Point(4, 21);
            this.tabAlbum.Name = "tabAlbum";
            this.tabAlbum.Padding = new System.Windows.Forms.Padding(3);
            this.tabAlbum.Size = new System.Drawing.Size(1010, 554);
            this.tabAlbum.TabIndex = 0;
            this.tabAlbum.Text = "相册下载";
            this.tabAlbum.UseVisualStyleBackColor = true;
            // 
            // tabTool
            // 
            this.tabTool.Controls.Add(this.btnToolWork);
            this.tabTool.Controls.Add(this.btnToolSave);
            this.tabTool.Controls.Add(this.gbToolWatermark);
            this.tabTool.Controls.Add(this.gbToolProgress);
            this.tabTool.Controls.Add(this.gbToolConvertRule);
            this.tabTool.Controls.Add(this.gbToolRenameRule);
            this.tabTool.Controls.Add(this.gbToolMethod);
            this.tabTool.Controls.Add(this.gbToolDir);
            this.tabTool.Location = new System.Drawing.Point(4, 21);
            this.tabTool.Name = "tabTool";
            this.tabTool.Size = new System.Drawing.Size(1010, 554);
            this.tabTool.TabIndex = 3;
            this.tabTool.Text = "图片工具";
            this.tabTool.UseVisualStyleBackColor = true;
            // 
            // btnToolWork
            // 
            this.btnToolWork.Location = new System.Drawing.Point(394, 440);
            this.btnToolWork.Name = "btnToolWork";
            this.btnToolWork.Size = new System.Drawing.Size(100, 100);
            this.btnToolWork.TabIndex = 8;
            this.btnToolWork.Text = "开始工作";
            this.btnToolWork.UseVisualStyleBackColor = true;
            this.btnToolWork.Click += new System.EventHandler(this.btnToolWork_Click);
            // 
            // btnToolSave
            // 
            this.btnToolSave.Location = new System.Drawing.Point(254, 440);
            this.btnToolSave.Name = "btnToolSave";
            this.btnToolSave.Size = new System.Drawing.Size(100, 100);
            this.btnToolSave.TabIndex = 7;
            this.btnToolSave.Text = "保存设置";
            this.btnToolSave.UseVisualStyleBackColor = true;
            this.btnToolSave.Click += new System.EventHandler(this.btnToolSave_Click);
            // 
            // gbToolWatermark
            // 
            this.gbToolWatermark.Controls.Add(this.lblToolImageQuality);
            this.gbToolWatermark.Controls.Add(this.numToolImageQuality);
            this.gbToolWatermark.Controls.Add(this.btnToolWatermarkFontColor);
            this.gbToolWatermark.Controls.Add(this.picToolWatermarkPreview);
            this.gbToolWatermark.Controls.Add(this.numToolWatermarkUseImageTransparent);
            this.gbToolWatermark.Controls.Add(this.lblToolWatermarkUseImageTransparent);
            this.gbToolWatermark.Controls.Add(this.lblToolWatermarkPositionY);
            this.gbToolWatermark.Controls.Add(this.lblToolWatermarkPositionX);
            this.gbToolWatermark.Controls.Add(this.txtToolWatermarkPositionY);
            this.gbToolWatermark.Controls.Add(this.txtToolWatermarkPositionX);
            this.gbToolWatermark.Controls.Add(this.rbToolWatermarkPositionRB);
            this.gbToolWatermark.Controls.Add(this.rbToolWatermarkPositionR);
            this.gbToolWatermark.Controls.Add(this.rbToolWatermarkPositionRT);
            this.gbToolWatermark.Controls.Add(this.rbToolWatermarkPositionB);
            this.gbToolWatermark.Controls.Add(this.rbToolWatermarkPositionC);
            this.gbToolWatermark.Controls.Add(this.rbToolWatermarkPositionT);
            this.gbToolWatermark.Controls.Add(this.rbToolWatermarkPositionLB);
            this.gbToolWatermark.Controls.Add(this.rbToolWatermarkPositionL);
            this.gbToolWatermark.Controls.Add(this.rbToolWatermarkPositionLT);
            this.gbToolWatermark.Controls.Add(this.lblToolWatermarkPotision);
            this.gbToolWatermark.Controls.Add(this.cbToolWatermarkUseImageTransparent);
            this.gbToolWatermark.Controls.Add(this.btnToolWatermarkUseImage);
            this.gbToolWatermark.Controls.Add(this.btnToolWatermarkBgColor);
            this.gbToolWatermark.Controls.Add(this.cbToolWatermarkUseImage);
            this.gbToolWatermark.Controls.Add(this.cbToolWatermarkUseBgColor);
            this.gbToolWatermark.Controls.Add(this.btnToolWatermarkFont);
            this.gbToolWatermark.Controls.Add(this.txtToolWatermarkText);
            this.gbToolWatermark.Controls.Add(this.lblToolWatermarkText);
            this.gbToolWatermark.Controls.Add(this.cbToolWatermark);
            this.gbToolWatermark.Location = new System.Drawing.Point(500, 3);
            this.gbToolWatermark.Name = "gbToolWatermark";
            this.gbToolWatermark.Size = new System.Drawing.Size(502, 537);
            this.gbToolWatermark.TabIndex = 6;
            this.gbToolWatermark.TabStop = false;
            // 
            // lblToolImageQuality
            // 
            this.lblToolImageQuality.AutoSize = true;
            this.lblToolImageQuality.Location = new System.Drawing.Point(345, 133);
            this.lblToolImageQuality.Name = "lblToolImageQuality";
            this.lblToolImageQuality.Size = new System.Drawing.Size(65, 12);
            this.lblToolImageQuality.TabIndex = 35;
            this.lblToolImageQuality.Text = "图片质量：";
            // 
            // numToolImageQuality
            // 
            this.numToolImageQuality.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numToolImageQuality.Location = new System.Drawing.Point(416, 129);
            this.numToolImageQuality.Name = "numToolImageQuality";
            this.numToolImageQuality.Size = new System.Drawing.Size(65, 21);
            this.numToolImageQuality.TabIndex = 34;
            // 
            // btnToolWatermarkFontColor
            // 
            this.btnToolWatermarkFontColor.Location = new System.Drawing.Point(203, 71);
            this.btnToolWatermarkFontColor.Name = "btnToolWatermarkFontColor";
            this.btnToolWatermarkFontColor.Size = new System.Drawing.Size(40, 23);
            this.btnToolWatermarkFontColor.TabIndex = 33;
            this.btnToolWatermarkFontColor.Text = "颜色";
            this.btnToolWatermarkFontColor.UseVisualStyleBackColor = true;
            this.btnToolWatermarkFontColor.Click += new System.EventHandler(this.btnToolWatermarkFontColor_Click);
            // 
            // picToolWatermarkPreview
            // 
            this.picToolWatermarkPreview.Location = new System.Drawing.Point(8, 156);
            this.picToolWatermarkPreview.Name = "picToolWatermarkPreview";
            this.picToolWatermarkPreview.Size = new System.Drawing.Size(488, 375);
            this.picToolWatermarkPreview.TabIndex = 32;
            this.picToolWatermarkPreview.TabStop = false;
            // 
            // numToolWatermarkUseImageTransparent
            // 
            this.numToolWatermarkUseImageTransparent.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numToolWatermarkUseImageTransparent.Location = new System.Drawing.Point(178, 129);
            this.numToolWatermarkUseImageTransparent.Name = "numToolWatermarkUseImageTransparent";
            this.numToolWatermarkUseImageTransparent.Size = new System.Drawing.Size(65, 21);
            this.numToolWatermarkUseImageTransparent.TabIndex = 31;
            this.numToolWatermarkUseImageTransparent.ValueChanged += new System.EventHandler(this.numToolWatermarkUseImageTransparent_ValueChanged);
            // 
            // lblToolWatermarkUseImageTransparent
            // 
            this.lblToolWatermarkUseImageTransparent.AutoSize = true;
            this.lblToolWatermarkUseImageTransparent.Location = new System.Drawing.Point(119, 133);
            this.lblToolWatermarkUseImageTransparent.Name = "lblToolWatermarkUseImageTransparent";
            this.lblToolWatermarkUseImageTransparent.Size = new System.Drawing.Size(53, 12);
            this.lblToolWatermarkUseImageTransparent.TabIndex = 30;
            this.lblToolWatermarkUseImageTransparent.Text = "透明度：";
            // 
            // lblToolWatermarkPositionY
            // 
            this.lblToolWatermarkPositionY.AutoSize = true;
            this.lblToolWatermarkPositionY.Location = new System.Drawing.Point(381, 64);
            this.lblToolWatermarkPositionY.Name = "lblToolWatermarkPositionY";
            this.lblToolWatermarkPositionY.Size = new System.Drawing.Size(53, 12);
            this.lblToolWatermarkPositionY.TabIndex = 29;
            this.lblToolWatermarkPositionY.Text = "Y - 偏移";
            // 
            // lblToolWatermarkPositionX
            // 
            this.lblToolWatermarkPositionX.AutoSize = true;
            this.lblToolWatermarkPositionX.Location = new System.Drawing.Point(380, 20);
            this.lblToolWatermarkPositionX.Name = "lblToolWatermarkPositionX";
            this.lblToolWatermarkPositionX.Size = new System.Drawing.Size(53, 12);
            this.lblToolWatermarkPositionX.TabIndex = 28;
            this.lblToolWatermarkPositionX.Text = "X - 偏移";
            // 
            // txtToolWatermarkPositionY
            // 
            this.txtToolWatermarkPositionY.Location = new System.Drawing.Point(381, 79);
            this.txtToolWatermarkPositionY.Name = "txtToolWatermarkPositionY";
            this.txtToolWatermarkPositionY.Size = new System.Drawing.Size(100, 21);
            this.txtToolWatermarkPositionY.TabIndex = 27;
            // 
            // txtToolWatermarkPositionX
            // 
            this.txtToolWatermarkPositionX.Location = new System.Drawing.Point(381, 35);
            this.txtToolWatermarkPositionX.Name = "txtToolWatermarkPositionX";
            this.txtToolWatermarkPositionX.Size = new System.Drawing.Size(100, 21);
            this.txtToolWatermarkPositionX.TabIndex = 26;
            // 
            // rbToolWatermarkPositionRB
            // 
            this.rbToolWatermarkPositionRB.AutoSize = true;
            this.rbToolWatermarkPositionRB.Location = new System.Drawing.Point(340, 86);
            this.rbToolWatermarkPositionRB.Name = "rbToolWatermarkPositionRB";
            this.rbToolWatermarkPositionRB.Size = new System.Drawing.Size(35, 16);
            this.rbToolWatermarkPositionRB.TabIndex = 25;
            this.rbToolWatermarkPositionRB.TabStop = true;
            this.rbToolWatermarkPositionRB.Text = "↘";
            this.rbToolWatermarkPositionRB.UseVisualStyleBackColor = true;
            this.rbToolWatermarkPositionRB.CheckedChanged += new System.EventHandler(this.rbToolWatermarkPositionC_CheckedChanged);
            // 
            // rbToolWatermarkPositionR
            // 
            this.rbToolWatermarkPositionR.AutoSize = true;
            this.rbToolWatermarkPositionR.Location = new System.Drawing.Point(340, 64);
            this.rbToolWatermarkPositionR.Name = "rbToolWatermarkPositionR";
            this.rbToolWatermarkPositionR.Size = new System.Drawing.Size(35, 16);
            this.rbToolWatermarkPositionR.TabIndex = 24;
            this.rbToolWatermarkPositionR.TabStop = true;
            this.rbToolWatermarkPositionR.Text = "→";
            this.rbToolWatermarkPositionR.UseVisualStyleBackColor = true;
            this.rbToolWatermarkPositionR.CheckedChanged += new System.EventHandler(this.rbToolWatermarkPositionC_CheckedChanged);
            // 
            // rbToolWatermarkPositionRT
            // 
            this.rbToolWatermarkPositionRT.AutoSize = true;
            this.rbToolWatermarkPositionRT.Location = new System.Drawing.Point(340, 42);
            this.rbToolWatermarkPositionRT.Name = "rbToolWatermarkPositionRT";
            this.rbToolWatermarkPositionRT.Size = new System.Drawing.Size(35, 16);
            this.rbToolWatermarkPositionRT.TabIndex = 23;
            this.rbToolWatermarkPositionRT.TabStop = true;
            this.rbToolWatermarkPositionRT.Text = "↗";
            this.rbToolWatermarkPositionRT.UseVisualStyleBackColor = true;
            this.rbToolWatermarkPositionRT.CheckedChanged += new System.EventHandler(this.rbToolWatermarkPositionC_CheckedChanged);
            // 
            // rbToolWatermarkPositionB
            // 
            this.rbToolWatermarkPositionB.AutoSize = true;
            this.rbToolWatermarkPositionB.Location = new System.Drawing.Point(299, 86);
            this.rbToolWatermarkPositionB.Name = "rbToolWatermarkPositionB";
            this.rbToolWatermarkPositionB.Size = new System.Drawing.Size(35, 16);
            this.rbToolWatermarkPositionB.TabIndex = 22;
            this.rbToolWatermarkPositionB.TabStop = true;
            this.rbToolWatermarkPositionB.Text = "↓";
            this.rbToolWatermarkPositionB.UseVisualStyleBackColor = true;
            this.rbToolWatermarkPositionB.CheckedChanged += new System.EventHandler(this.rbToolWatermarkPositionC_CheckedChanged);
            // 
            // rbToolWatermarkPositionC
            // 
            this.rbToolWatermarkPositionC.AutoSize = true;
            this.rbToolWatermarkPositionC.Location = new System.Drawing.Point(299, 64);
            this.rbToolWatermarkPositionC.Name = "rbToolWatermarkPositionC";
            this.rbToolWatermarkPositionC.Size = new System.Drawing.Size(35, 16);
            this.rbToolWatermarkPositionC.TabIndex = 21;
            this.rbToolWatermarkPositionC.TabStop = true;
            this.rbToolWatermarkPositionC.Text = "●";
            this.rbToolWatermarkPositionC.UseVisualStyleBackColor = true;
            this.rbToolWatermarkPositionC.CheckedChanged += new System.EventHandler(this.rbToolWatermarkPositionC_CheckedChanged);
            // 
            // rbToolWatermarkPositionT
            // 
            this.rbToolWatermarkPositionT.AutoSize = true;
            this.rbToolWatermarkPositionT.Location = new System.Drawing.Point(299, 42);
            this.rbToolWatermarkPositionT.Name = "rbToolWatermarkPositionT";
            this.rbToolWatermarkPositionT.Size = new System.Drawing.Size(35, 16);
            this.rbToolWatermarkPositionT.TabIndex = 20;
            this.rbToolWatermarkPositionT.TabStop = true;
            this.rbToolWatermarkPositionT.Text = "↑";
            this.rbToolWatermarkPositionT.UseVisualStyleBackColor = true;
            this.rbToolWatermarkPositionT.CheckedChanged += new System.EventHandler(this.rbToolWatermarkPositionC_CheckedChanged);
            // 
            // rbToolWatermarkPositionLB
            // 
            this.rbToolWatermarkPositionLB.AutoSize = true;
            this.rbToolWatermarkPositionLB.Location = new System.Drawing.Point(258, 86);
            this.rbToolWatermarkPositionLB.Name = "rbToolWatermarkPositionLB";
            this.rbToolWatermarkPositionLB.Size = new System.Drawing.Size(35, 16);
            this.rbToolWatermarkPositionLB.TabIndex = 19;
            this.rbToolWatermarkPositionLB.TabStop = true;
            this.rbToolWatermarkPositionLB.Text = "↙";
            this.rbToolWatermarkPositionLB.UseVisualStyleBackColor = true;
            this.rbToolWatermarkPositionLB.CheckedChanged += new System.EventHandler(this.rbToolWatermarkPositionC_CheckedChanged);
            // 
            // rbToolWatermarkPositionL
            // 
            this.rbToolWatermarkPositionL.AutoSize = true;
            this.rbToolWatermarkPositionL.Location = new System.Drawing.Point(258, 64);
            this.rbToolWatermarkPositionL.Name = "rbToolWatermarkPositionL";
            this.rbToolWatermarkPositionL.Size = new System.Drawing.Size(35, 16);
            this.rbToolWatermarkPositionL.TabIndex = 18;
            this.rbToolWatermarkPositionL.TabStop = true;
            this.rbToolWatermarkPositionL.Text = "←";
            this.rbToolWatermarkPositionL.UseVisualStyleBackColor = true;
            this.rbToolWatermarkPositionL.CheckedChanged += new System.EventHandler(this.rbToolWatermarkPositionC_CheckedChanged);
            // 
            // rbToolWatermarkPositionLT
            // 
            this.rbToolWatermarkPositionLT.AutoSize = true;
            this.rbToolWatermarkPositionLT.Location = new System.Drawing.Point(258, 42);
            this.rbToolWatermarkPositionLT.Name = "rbToolWatermarkPositionLT";
            this.rbToolWatermarkPositionLT.Size = new System.Drawing.Size(35, 16);
            this.rbToolWatermarkPositionLT.TabIndex = 17;
            this.rbToolWatermarkPositionLT.TabStop = true;
            this.rbToolWatermarkPositionLT.Text = "↖";
            this.rbToolWatermarkPositionLT.UseVisualStyleBackColor = true;
            this.rbToolWatermarkPositionLT.CheckedChanged += new System.EventHandler(this.rbToolWatermarkPositionC_CheckedChanged);
            // 
            // lblToolWatermarkPotision
            // 
            this.lblToolWatermarkPotision.AutoSize = true;
            this.lblToolWatermarkPotision.Location = new System.Drawing.Point(256, 20);
            this.lblToolWatermarkPotision.Name = "lblToolWatermarkPotision";
            this.lblToolWatermarkPotision.Size = new System.Drawing.Size(53, 12);
            this.lblToolWatermarkPotision.TabIndex = 16;
            this.lblToolWatermarkPotision.Text = "水印位置";
            // 
            // cbToolWatermarkUseImageTransparent
            // 
            this.cbToolWatermarkUseImageTransparent.AutoSize = true;
            this.cbToolWatermarkUseImageTransparent.Location = new System.Drawing.Point(119, 104);
            this.cbToolWatermarkUseImageTransparent.Name = "cbToolWatermarkUseImageTransparent";
            this.cbToolWatermarkUseImageTransparent.Size = new System.Drawing.Size(72, 16);
            this.cbToolWatermarkUseImageTransparent.TabIndex = 15;
            this.cbToolWatermarkUseImageTransparent.Text = "图片透明";
            this.cbToolWatermarkUseImageTransparent.UseVisualStyleBackColor = true;
            // 
            // btnToolWatermarkUseImage
            // 
            this.btnToolWatermarkUseImage.Enabled = false;
            this.btnToolWatermarkUseImage.Location = new System.Drawing.Point(203, 100);
            this.btnToolWatermarkUseImage.Name = "btnToolWatermarkUseImage";
            this.btnToolWatermarkUseImage.Size = new System.Drawing.Size(40, 23);
            this.btnToolWatermarkUseImage.TabIndex = 14;
            this.btnToolWatermarkUseImage.Text = "图片";
            this.btnToolWatermarkUseImage.UseVisualStyleBackColor = true;
            this.btnToolWatermarkUseImage.Click += new System.EventHandler(this.btnToolWatermarkUseImage_Click);
            // 
            // btnToolWatermarkBgColor
            // 
            this.btnToolWatermarkBgColor.Enabled = false;
            this.btnToolWatermarkBgColor.Location = new System.Drawing.Point(108, 71);
            this.btnToolWatermarkBgColor.Name = "btnToolWatermarkBgColor";
            this.btnToolWatermarkBgColor.Size = new System.Drawing.Size(40, 23);
            this.btnToolWatermarkBgColor.TabIndex = 13;
            this.btnToolWatermarkBgColor.Text = "颜色";
            this.btnToolWatermarkBgColor.UseVisualStyleBackColor = true;
            this.btnToolWatermarkBgColor.Click += new System.EventHandler(this.btnToolWatermarkBgColor_Click);
            // 
            // cbToolWatermarkUseImage
            // 
            this.cbToolWatermarkUseImage.AutoSize = true;
            this.cbToolWatermarkUseImage.Location = new System.Drawing.Point(6, 104);
            this.cbToolWatermarkUseImage.Name = "cbToolWatermarkUseImage";
            this.cbToolWatermarkUseImage.Size = new System.Drawing.Size(72, 16);
            this.cbToolWatermarkUseImage.TabIndex = 12;
            this.cbToolWatermarkUseImage.Text = "使用图片";
            this.cbToolWatermarkUseImage.UseVisualStyleBackColor = true;
            this.cbToolWatermarkUseImage.CheckedChanged += new System.EventHandler(this.cbToolWatermarkUseImage_CheckedChanged);
            // 
            // cbToolWatermarkUseBgColor
            // 
            this.cbToolWatermarkUseBgColor.AutoSize = true;
            this.cbToolWatermarkUseBgColor.Location = new System.Drawing.Point(6, 75);
            this.cbToolWatermarkUseBgColor.Name = "cbToolWatermarkUseBgColor";
            this.cbToolWatermarkUseBgColor.Size = new System.Drawing.Size(96, 16);
            this.cbToolWatermarkUseBgColor.TabIndex = 11;
            this.cbToolWatermarkUseBgColor.Text = "使用背景颜色";
            this.cbToolWatermarkUseBgColor.UseVisualStyleBackColor = true;
            this.cbToolWatermarkUseBgColor.CheckedChanged += new System.EventHandler(this.cbToolWatermarkUseBgColor_CheckedChanged);
            // 
            // btnToolWatermarkFont
            // 
            this.btnToolWatermarkFont.Location = new System.Drawing.Point(203, 42);
            this.btnToolWatermarkFont.Name = "btnToolWatermarkFont";
            this.btnToolWatermarkFont.Size = new System.Drawing.Size(40, 23);
            this.btnToolWatermarkFont.TabIndex = 10;
            this.btnToolWatermarkFont.Text = "字体";
            this.btnToolWatermarkFont.UseVisualStyleBackColor = true;
            this.btnToolWatermarkFont.Click += new System.EventHandler(this.btnToolWatermarkFont_Click);
            // 
            // txtToolWatermarkText
            // 
            this.txtToolWatermarkText.Location = new System.Drawing.Point(77, 44);
            this.txtToolWatermarkText.Name = "txtToolWatermarkText";
            this.txtToolWatermarkText.Size = new System.Drawing.Size(120, 21);
            this.txtToolWatermarkText.TabIndex = 9;
            // 
            // lblToolWatermarkText
            // 
            this.lblToolWatermarkText.AutoSize = true;
            this.lblToolWatermarkText.Location = new System.Drawing.Point(6, 47);
            this.lblToolWatermarkText.Name = "lblToolWatermarkText";
            this.lblToolWatermarkText.Size = new System.Drawing.Size(65, 12);
            this.lblToolWatermarkText.TabIndex = 8;
            this.lblToolWatermarkText.Text = "水印文字：";
            // 
            // cbToolWatermark
            // 
            this.cbToolWatermark.AutoSize = true;
            this.cbToolWatermark.Location = new System.Drawing.Point(0, 0);
            this.cbToolWatermark.Name = "cbToolWatermark";
            this.cbToolWatermark.Size = new System.Drawing.Size(96, 16);
            this.cbToolWatermark.TabIndex = 7;
            this.cbToolWatermark.Text = "给图片加水印";
            this.cbToolWatermark.UseVisualStyleBackColor = true;
            // 
            // gbToolProgress
            // 
            this.gbToolProgress.Controls.Add(this.pbToolProgress);
            this.gbToolProgress.Location = new System.Drawing.Point(254, 365);
            this.gbToolProgress.Name = "gbToolProgress";
            this.gbToolProgress.Size = new System.Drawing.Size(240, 69);
            this.gbToolProgress.TabIndex = 5;
            this.gbToolProgress.TabStop = false;
            this.gbToolProgress.Text = "工作进度";
            // 
            // pbToolProgress
            // 
            this.pbToolProgress.Location = new System.Drawing.Point(8, 30);
            this.pbToolProgress.Name = "pbToolProgress";
            this.pbToolProgress.Size = new System.Drawing.Size(226, 23);
            this.pbToolProgress.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.pbToolProgress.TabIndex = 0;
            // 
            // gbToolConvertRule
            // 
            this.gbToolConvertRule.Controls.Add(this.panel1);
            this.gbToolConvertRule.Controls.Add(this.cbToolConvertResize);
            this.gbToolConvertRule.Controls.Add(this.lblToolConvertRule);
            this.gbToolConvertRule.Location = new System.Drawing.Point(254, 163);
            this.gbToolConvertRule.Name = "gbToolConvertRule";
            this.gbToolConvertRule.Size = new System.Drawing.Size(240, 196);
            this.gbToolConvertRule.TabIndex = 4;
            this.gbToolConvertRule.TabStop = false;
            this.gbToolConvertRule.Text = "转换设置";
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.cbToolConvertNoStretch);
            this.panel1.Controls.Add(this.cbToolConvertKeepRatio);
            this.panel1.Controls.Add(this.txtToolConvertNewsizeHeight);
            this.panel1.Controls.Add(this.txtToolConvertNewsizeWidth);
            this.panel1.Controls.Add(this.lblToolConvertNewsize);
            this.panel1.Controls.Add(this.lblToolConvertResize);
            this.panel1.Location = new System.Drawing.Point(8, 69);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(226, 121);
            this.panel1.TabIndex = 2;
            // 
            // cbToolConvertNoStretch
            // 
            this.cbToolConvertNoStretch.AutoSize = true;
            this.cbToolConvertNoStretch.Location = new System.Drawing.Point(5, 85);
            this.cbToolConvertNoStretch.Name = "cbToolConvertNoStretch";
            this.cbToolConvertNoStretch.Size = new System.Drawing.Size(108, 16);
            this.cbToolConvertNoStretch.TabIndex = 5;
            this.cbToolConvertNoStretch.Text = "不拉伸小的图像";
            this.cbToolConvertNoStretch.UseVisualStyleBackColor = true;
            // 
            // cbToolConvertKeepRatio
            // 
            this.cbToolConvertKeepRatio.AutoSize = true;
            this.cbToolConvertKeepRatio.Location = new System.Drawing.Point(5, 63);
            this.cbToolConvertKeepRatio.Name = "cbToolConvertKeepRatio";
            this.cbToolConvertKeepRatio.Size = new System.Drawing.Size(120, 16);
            this.cbToolConvertKeepRatio.TabIndex = 4;
            this.cbToolConvertKeepRatio.Text = "保持图片外观比例";
            this.cbToolConvertKeepRatio.UseVisualStyleBackColor = true;
            // 
            // txtToolConvertNewsizeHeight
            // 
            this.txtToolConvertNewsizeHeight.Location = new System.Drawing.Point(164, 36);
            this.txtToolConvertNewsizeHeight.Name = "txtToolConvertNewsizeHeight";
            this.txtToolConvertNewsizeHeight.Size = new System.Drawing.Size(50, 21);
            this.txtToolConvertNewsizeHeight.TabIndex = 3;
            // 
            // txtToolConvertNewsizeWidth
            // 
            this.txtToolConvertNewsizeWidth.Location = new System.Drawing.Point(47, 36);
            this.txtToolConvertNewsizeWidth.Name = "txtToolConvertNewsizeWidth";
            this.txtToolConvertNewsizeWidth.Size = new System.Drawing.Size(50, 21);
            this.txtToolConvertNewsizeWidth.TabIndex = 2;
            // 
            // lblToolConvertNewsize
            // 
            this.lblToolConvertNewsize.AutoSize = true;
            this.lblToolConvertNewsize.Location = new System.Drawing.Point(3, 39);
            this.lblToolConvertNewsize.Name = "lblToolConvertNewsize";
            this.lblToolConvertNewsize.Size = new System.Drawing.Size(155, 12);
            this.lblToolConvertNewsize.TabIndex = 1;
            this.lblToolConvertNewsize.Text = "宽度：             高度：";
            // 
            // lblToolConvertResize
            // 
            this.lblToolConvertResize.AutoSize = true;
            this.lblToolConvertResize.Location = new System.Drawing.Point(3, 12);
            this.lblToolConvertResize.Name = "lblToolConvertResize";
            this.lblToolConvertResize.Size = new System.Drawing.Size(173, 12);
            this.lblToolConvertResize.TabIndex = 0;
            this.lblToolConvertResize.Text = "新的大小可以是数值或者百分比";
            // 
            // cbToolConvertResize
            // 
            this.cbToolConvertResize.AutoSize = true;
            this.cbToolConvertResize.Location = new System.Drawing.Point(8, 47);
            this.cbToolConvertResize.Name = "cbToolConvertResize";
            this.cbToolConvertResize.Size = new System.Drawing.Size(72, 16);
            this.cbToolConvertResize.TabIndex = 1;
            this.cbToolConvertResize.Text = "调整大小";
            this.cbToolConvertResize.UseVisualStyleBackColor = true;
            // 
            // lblToolConvertRule
            // 
            this.lblToolConvertRule.AutoSize = true;
            this.lblToolConvertRule.Location = new System.Drawing.Point(6, 20);
            this.lblToolConvertRule.Name = "lblToolConvertRule";
            this.lblToolConvertRule.Size = new System.Drawing.Size(173, 12);
            this.lblToolConvertRule.TabIndex = 0;
            this.lblToolConvertRule.Text = "仅支持bmp/jpg/gif到jpg的转换";
            // 
            // gbToolRenameRule
            // 
            this.gbToolRenameRule.Controls.Add(this.lblToolRenameRuleIncrecment);
            this.gbToolRenameRule.Controls.Add(this.txtToolRenameRuleIncrecment);
            this.gbToolRenameRule.Controls.Add(this.txtToolRenameRuleOriginalNumber);
            this.gbToolRenameRule.Controls.Add(this.lblToolRenameRuleOriginalNumber);
            this.gbToolRenameRule.Controls.Add(this.txtToolRenameRuleExpr);
            this.gbToolRenameRule.Controls.Add(this.lblToolRenameRuleExpr);
            this.gbToolRenameRule.Controls.Add(this.lblToolRenameRule);
            this.gbToolRenameRule.Location = new System.Drawing.Point(254, 3);
            this.gbToolRenameRule.Name = "gbToolRenameRule";
            this.gbToolRenameRule.Size = new System.Drawing.Size(240, 154);
            this.gbToolRenameRule.TabIndex = 3;
            this.gbToolRenameRule.TabStop = false;
            this.gbToolRenameRule.Text = "重命名设置";
            // 
            // lblToolRenameRuleIncrecment
            // 
            this.lblToolRenameRuleIncrecment.AutoSize = true;
            this.lblToolRenameRuleIncrecment.Location = new System.Drawing.Point(6, 117);
            this.lblToolRenameRuleIncrecment.Name = "lblToolRenameRuleIncrecment";
            this.lblToolRenameRuleIncrecment.Size = new System.Drawing.Size(77, 12);
            this.lblToolRenameRuleIncrecment.TabIndex = 6;
            this.lblToolRenameRuleIncrecment.Text = "计数增加量：";
            // 
            // txtToolRenameRuleIncrecment
            // 
            this.txtToolRenameRuleIncrecment.Location = new System.Drawing.Point(85, 114);
            this.txtToolRenameRuleIncrecment.Name = "txtToolRenameRuleIncrecment";
            this.txtToolRenameRuleIncrecment.Size = new System.Drawing.Size(149, 21);
            this.txtToolRenameRuleIncrecment.TabIndex = 5;
            // 
            // txtToolRenameRuleOriginalNumber
            // 
            this.txtToolRenameRuleOriginalNumber.Location = new System.Drawing.Point(85, 79);
            this.txtToolRenameRuleOriginalNumber.Name = "txtToolRenameRuleOriginalNumber";
            this.txtToolRenameRuleOriginalNumber.Size = new System.Drawing.Size(149, 21);
            this.txtToolRenameRuleOriginalNumber.TabIndex = 4;
            // 
            // lblToolRenameRuleOriginalNumber
            // 
            this.lblToolRenameRuleOriginalNumber.AutoSize = true;
            this.lblToolRenameRuleOriginalNumber.Location = new System.Drawing.Point(6, 82);
            this.lblToolRenameRuleOriginalNumber.Name = "lblToolRenameRuleOriginalNumber";
            this.lblToolRenameRuleOriginalNumber.Size = new System.Drawing.Size(77, 12);
            this.lblToolRenameRuleOriginalNumber.TabIndex = 3;
            this.lblToolRenameRuleOriginalNumber.Text = "计数起始值：";
            // 
            // txtToolRenameRuleExpr
            // 
            this.txtToolRenameRuleExpr.Location = new System.Drawing.Point(85, 44);
            this.txtToolRenameRuleExpr.Name = "txtToolRenameRuleExpr";
            this.txtToolRenameRuleExpr.Size = new System.Drawing.Size(149, 21);
            this.txtToolRenameRuleExpr.TabIndex = 2;
            // 
            // lblToolRenameRuleExpr
            // 
            this.lblToolRenameRuleExpr.AutoSize = true;
            this.lblToolRenameRuleExpr.Location = new System.Drawing.Point(6, 47);
            this.lblToolRenameRuleExpr.Name = "lblToolRenameRuleExpr";
            this.lblToolRenameRuleExpr.Size = new System.Drawing.Size(77, 12);
            this.lblToolRenameRuleExpr.TabIndex = 1;
            this.lblToolRenameRuleExpr.Text = "名称表达式：";
            // 
            // lblToolRenameRule
            // 
            this.lblToolRenameRule.AutoSize = true;
            this.lblToolRenameRule.Location = new System.Drawing.Point(6, 20);
            this.lblToolRenameRule.Name = "lblToolRenameRule";
            this.lblToolRenameRule.Size = new System.Drawing.Size(179, 12);
            this.lblToolRenameRule.TabIndex = 0;
            this.lblToolRenameRule.Text = "$-代表目录名   #-代表一位数字";
            // 
            // gbToolMethod
            // 
            this.gbToolMethod.Controls.Add(this.rbToolMethodConvertRename);
            this.gbToolMethod.Controls.Add(this.rbToolMethodRename);
            this.gbToolMethod.Controls.Add(this.rbToolMethodConvert);
            this.gbToolMethod.Location = new System.Drawing.Point(8, 440);
            this.gbToolMethod.Name = "gbToolMethod";
            this.gbToolMethod.Size = new System.Drawing.Size(240, 100);
            this.gbToolMethod.TabIndex = 2;
            this.gbToolMethod.TabStop = false;
            this.gbToolMethod.Text = "工作方式";
            // 
            // rbToolMethodConvertRename
            // 
            this.rbToolMethodConvertRename.AutoSize = true;
            this.rbToolMethodConvertRename.Location = new System.Drawing.Point(6, 64);
            this.rbToolMethodConvertRename.Name = "rbToolMethodConvertRename";
            this.rbToolMethodConvertRename.Size = new System.Drawing.Size(119, 16);
            this.rbToolMethodConvertRename.TabIndex = 3;
            this.rbToolMethodConvertRename.TabStop = true;
            this.rbToolMethodConvertRename.Text = "批量转换和重命名";
            this.rbToolMethodConvertRename.UseVisualStyleBackColor = true;
            // 
            // rbToolMethodRename
            // 
            this.rbToolMethodRename.AutoSize = true;
            this.rbToolMethodRename.Location = new System.Drawing.Point(6, 42);
            this.rbToolMethodRename.Name = "rbToolMethodRename";
            this.rbToolMethodRename.Size = new System.Drawing.Size(83, 16);
            this.rbToolMethodRename.TabIndex = 1;
            this.rbToolMethodRename.TabStop = true;
            this.rbToolMethodRename.Text = "批量重命名";
            this.rbToolMethodRename.UseVisualStyleBackColor = true;
            // 
            // rbToolMethodConvert
            // 
            this.rbToolMethodConvert.AutoSize = true;
            this.rbToolMethodConvert.Location = new System.Drawing.Point(6, 20);
            this.rbToolMethodConvert.Name = "rbToolMethodConvert";
            this.rbToolMethodConvert.Size = new System.Drawing.Size(71, 16);
            this.rbToolMethodConvert.TabIndex = 0;
            this.rbToolMethodConvert.TabStop = true;
            this.rbToolMethodConvert.Text = "批量转换";
            this.rbToolMethodConvert.UseVisualStyleBackColor = true;
            // 
            // gbToolDir
            // 
            this.gbToolDir.Controls.Add(this.cbToolImagePathKeep);
            this.gbToolDir.Controls.Add(this.lblToolImagePath);
            this.gbToolDir.Controls.Add(this.btnToolImagePath);
            this.gbToolDir.Controls.Add(this.txtToolImagePath);
            this.gbToolDir.Controls.Add(this.cbToolHandleSubdir);
            this.gbToolDir.Controls.Add(this.tvFolder);
            this.gbToolDir.Location = new System.Drawing.Point(8, 3);
            this.gbToolDir.Name = "gbToolDir";
            this.gbToolDir.Size = new System.Drawing.Size(240, 431);
            this.gbToolDir.TabIndex = 1;
            this.gbToolDir.TabStop = false;
            this.gbToolDir.Text = "选择目录";
            // 
            // cbToolImagePathKeep
            // 
            this.cbToolImagePathKeep.AutoSize = true;
            this.cbToolImagePathKeep.Location = new System.Drawing.Point(162, 370);
            this.cbToolImagePathKeep.Name = "cbToolImagePathKeep";
            this.cbToolImagePathKeep.Size = new System.Drawing.Size(72, 16);
            this.cbToolImagePathKeep.TabIndex = 7;
            this.cbToolImagePathKeep.Text = "目录同上";
            this.cbToolImagePathKeep.UseVisualStyleBackColor = true;
            this.cbToolImagePathKeep.CheckedChanged += new System.EventHandler(this.cbToolImagePathKeep_CheckedChanged);
            // 
            // lblToolImagePath
            // 
            this.lblToolImagePath.AutoSize = true;
            this.lblToolImagePath.Location = new System.Drawing.Point(6, 371);
            this.lblToolImagePath.Name = "lblToolImagePath";
            this.lblToolImagePath.Size = new System.Drawing.Size(77, 12);
            this.lblToolImagePath.TabIndex = 4;
            this.lblToolImagePath.Text = "图片保存目录";
            // 
            // btnToolImagePath
            // 
            this.btnToolImagePath.Location = new System.Drawing.Point(204, 392);
            this.btnToolImagePath.Name = "btnToolImagePath";
            this.btnToolImagePath.Size = new System.Drawing.Size(30, 23);
            this.btnToolImagePath.TabIndex = 3;
            this.btnToolImagePath.Text = "..";
            this.btnToolImagePath.UseVisualStyleBackColor = true;
            this.btnToolImagePath.Click += new System.EventHandler(this.btnToolImagePath_Click);
            // 
            // txtToolImagePath
            // 
            this.txtToolImagePath.BackColor = System.Drawing.SystemColors.Window;
            this.txtToolImagePath.Location = new System.Drawing.Point(6, 394);
            this.txtToolImagePath.Name = "txtToolImagePath";
            this.txtToolImagePath.ReadOnly = true;
            this.txtToolImagePath.Size = new System.Drawing.Size(192, 21);
            this.txtToolImagePath.TabIndex = 2;
            // 
            // cbToolHandleSubdir
            // 
            this.cbToolHandleSubdir.Location = new System.Drawing.Point(132, 0);
            this.cbToolHandleSubdir.Name = "cbToolHandleSubdir";
            this.cbToolHandleSubdir.Size = new System.Drawing.Size(108, 16);
            this.cbToolHandleSubdir.TabIndex = 1;
            this.cbToolHandleSubdir.Text = "同时处理子目录";
            this.cbToolHandleSubdir.UseVisualStyleBackColor = true;
            // 
            // tvFolder
            // 
            this.tvFolder.HideSelection = false;
            this.tvFolder.ImageIndex = 0;
            this.tvFolder.ImageList = this.ilFolder;
            this.tvFolder.Location = new System.Drawing.Point(6, 20);
            this.tvFolder.Name = "tvFolder";
            this.tvFolder.SelectedImageIndex = 0;
            this.tvFolder.Size = new System.Drawing.Size(228, 336);
            this.tvFolder.TabIndex = 0;
            // 
            // ilFolder
            // 
            this.ilFolder.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilFolder.ImageStream")));
            this.ilFolder.TransparentColor = System.Drawing.Color.Transparent;
            this.ilFolder.Images.SetKeyName(0, "MyComputer");
            this.ilFolder.Images.SetKeyName(1, "DriveUnknown");
            this.ilFolder.Images.SetKeyName(2, "DriveRemovable");
            this.ilFolder.Images.SetKeyName(3, "DriveFixed");
            this.ilFolder.Images.SetKeyName(4, "DriveNetwork");
            this.ilFolder.Images.SetKeyName(5, "DriveCDRom");
            this.ilFolder.Images.SetKeyName(6, "FolderClose");
            this.ilFolder.Images.SetKeyName(7, "FolderOpen");
            this.ilFolder.Images.SetKeyName(8, "Recycle");
            // 
            // tabTaobao
            // 
            this.tabTaobao.Controls.Add(this.webTaobao);
            this.tabTaobao.Location = new System.Drawing.Point(4, 21);
            this.tabTaobao.Name = "tabTaobao";
            this.tabTaobao.Size = new System.Drawing.Size(1010, 554);
            this.tabTaobao.TabIndex = 4;
            this.tabTaobao.Text = "淘宝信誉";
            this.tabTaobao.UseVisualStyleBackColor = true;
            // 
            // webTaobao
            // 
            this.webTaobao.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webTaobao.Location = new System.Drawing.Point(0, 0);
            this.webTaobao.MinimumSize = new System.Drawing.Size(20, 20);
            this.webTaobao.Name = "webTaobao";
            this.webTaobao.Size = new System.Drawing.Size(1010, 554);
            this.webTaobao.TabIndex = 0;
            // 
            // tmiTask
            // 
            this.tmiTask.Tick += new System.EventHandler(this.tmiTask_Tick);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1018, 625);
            this.Controls.Add(this.tcMain);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.statusBar);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.MaximizeBox = false;
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Form1";
            this.Shown += new System.EventHandler(this.Form1_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.pnlQuickBar.ResumeLayout(false);
            this.pnlQuickBar.PerformLayout();
            this.pnlCategory.ResumeLayout(false);
            this.gbAlbum.ResumeLayout(false);
            this.pmAlbum.ResumeLayout(false);
            this.pnlAlbumButtonArea.ResumeLayout(false);
            this.pnlAlbumButtonArea.PerformLayout();
            this.gbCategory.ResumeLayout(false);
            this.pmCategory.ResumeLayout(false);
            this.pnlCategoryButtonArea.ResumeLayout(false);
            this.pnlPictureBox.ResumeLayout(false);
            this.pmCover.ResumeLayout(false);
            this.pmPicture.ResumeLayout(false);
            this.pnlPictureButtonArea.ResumeLayout(false);
            this.statusBar.ResumeLayout(false);
            this.statusBar.PerformLayout();
            this.tcMain.ResumeLayout(false);
            this.tabNav.ResumeLayout(false);
            this.tabAlbum.ResumeLayout(false);
            this.tabTool.ResumeLayout(false);
            this.gbToolWatermark.ResumeLayout(false);
            this.gbToolWatermark.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numToolImageQuality)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picToolWatermarkPreview)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numToolWatermarkUseImageTransparent)).EndInit();
            this.gbToolProgress.ResumeLayout(false);
            this.gbToolConvertRule.ResumeLayout(false);
            this.gbToolConvertRule.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.gbToolRenameRule.ResumeLayout(false);
            this.gbToolRenameRule.PerformLayout();
            this.gbToolMethod.ResumeLayout(false);
            this.gbToolMethod.PerformLayout();
            this.gbToolDir.ResumeLayout(false);
            this.gbToolDir.PerformLayout();
            this.tabTaobao.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem miAlbum;
        private System.Windows.Forms.ToolStripMenuItem miAlbumManage;
        private System.Windows.Forms.ToolStripMenuItem miExit;
        private System.Windows.Forms.ToolStripMenuItem miHelp;
        private System.Windows.Forms.ToolStripMenuItem miHelpAbout;
        private System.Windows.Forms.ToolStripMenuItem miHelpHomepage;
        private System.Windows.Forms.ToolStripMenuItem miHelpUpdate;
        private System.Windows.Forms.Panel pnlQuickBar;
        private System.Windows.Forms.Button btnAlbumManage;
        private System.Windows.Forms.Panel pnlCategory;
        private System.Windows.Forms.Panel pnlAd;
        private System.Windows.Forms.Panel pnlPictureBox;
        private System.Windows.Forms.TextBox txtQuickAlbumUrl;
        private System.Windows.Forms.Button btnQuickAlbumAdd;
        private System.Windows.Forms.GroupBox gbAlbum;
        private System.Windows.Forms.ListView lvAlbum;
        private System.Windows.Forms.GroupBox gbCategory;
        private System.Windows.Forms.Button btnBackToAlbum;
        private System.Windows.Forms.ListView lvPicture;
        private System.Windows.Forms.ContextMenuStrip pmAlbum;
        private System.Windows.Forms.ContextMenuStrip pmCategory;
        private System.Windows.Forms.ListView lvCategory;
        private System.Windows.Forms.ColumnHeader chAlbumTitle;
        private System.Windows.Forms.ToolStripMenuItem pmAlbumUpdate;
        private System.Windows.Forms.ToolStripMenuItem pmAlbumDelete;
        private System.Windows.Forms.ToolStripMenuItem pmAlbumOpen;
        private System.Windows.Forms.StatusStrip statusBar;
        private System.Windows.Forms.ColumnHeader chCateTitle;
        private System.Windows.Forms.ColumnHeader chCateCount;
        private System.Windows.Forms.ToolStripStatusLabel sbLog;
        private System.Windows.Forms.ToolStripProgressBar sbProgress;
        private System.Windows.Forms.ToolStripMenuItem pmCategorySelectAll;
        private System.Windows.Forms.ToolStripMenuItem pmCategorySelectNone;
        private System.Windows.Forms.ToolStripMenuItem pmCategorySelectReverse;
        private System.Windows.Forms.Panel pnlAlbumButtonArea;
        private System.Windows.Forms.Button btnAlbumUpdate;
        private System.Windows.Forms.Panel pnlCategoryButtonArea;
        private System.Windows.Forms.Button btnDownload;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem pmCategoryDownload;
        private System.Windows.Forms.ToolStripMenuItem pmCategoryDelete;
        private System.Windows.Forms.ToolStripMenuItem pmCategoryOpen;
        private System.Windows.Forms.ToolStripMenuItem pmCategoryDownloadThunder;
        private System.Windows.Forms.ImageList ilPicture;
        private System.Windows.Forms.TabControl tcMain;
        private System.Windows.Forms.TabPage tabAlbum;
        private System.Windows.Forms.Panel pnlPictureButtonArea;
        private System.Windows.Forms.Button btnCopyLinkPicture;
        private System.Windows.Forms.Button btnCopyLinkAssist;
        private System.Windows.Forms.ContextMenuStrip pmPicture;
        private System.Windows.Forms.ToolStripMenuItem pmPictureSelectAll;
        private System.Windows.Forms.ToolStripMenuItem pmPictureSelectNone;
        private System.Windows.Forms.ToolStripMenuItem pmPictureSelectReverse;
        private System.Windows.Forms.Button btnOpenInIE;
        private System.Windows.Forms.Button btnDownloadSelected;
        private System.Windows.Forms.ToolStripStatusLabel sbTaskQueue;
        private System.Windows.Forms.Timer tmiTask;
        private System.Windows.Forms.ToolStripStatusLabel sbTaskCurrent;
        private System.Windows.Forms.ListView lvCover;
        private System.Windows.Forms.ImageList ilCover;
        private System.Windows.Forms.ContextMenuStrip pmCover;
        private System.Windows.Forms.ToolStripMenuItem pmCoverSelectAll;
        private System.Windows.Forms.ToolStripMenuItem pmCoverSelectNone;
        private System.Windows.Forms.ToolStripMenuItem pmCoverSelectReverse;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem pmPictureBackCover;
        private System.Windows.Forms.Button btnImageDir;
        private System.Windows.Forms.TextBox txtImageDir;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.TabPage tabNav;
        private System.Windows.Forms.WebBrowser webNav;
        private System.Windows.Forms.ToolStripMenuItem pmAlbumOpenExplorer;
        private System.Windows.Forms.ToolStripMenuItem pmCategoryOpenExplorer;
        private System.Windows.Forms.CheckBox cbThunderAgent;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem pmCoverOpen;
        private System.Windows.Forms.ToolStripMenuItem pmCoverOpenExplorer;
        private System.Windows.Forms.TabPage tabTool;
        private System.Windows.Forms.TreeView tvFolder;
        private System.Windows.Forms.ImageList ilFolder;
        private System.Windows.Forms.GroupBox gbToolDir;
        private System.Windows.Forms.GroupBox gbToolMethod;
        private System.Windows.Forms.RadioButton rbToolMethodConvertRename;
        private System.Windows.Forms.RadioButton rbToolMethodRename;
        private System.Windows.Forms.RadioButton rbToolMethodConvert;
        private System.Windows.Forms.CheckBox cbToolHandleSubdir;
        private System.Windows.Forms.GroupBox gbToolWatermark;
        private System.Windows.Forms.CheckBox cbToolWatermark;
        private System.Windows.Forms.GroupBox gbToolProgress;
        private System.Windows.Forms.GroupBox gbToolConvertRule;
        private System.Windows.Forms.GroupBox gbToolRenameRule;
        private System.Windows.Forms.TextBox txtToolRenameRuleOriginalNumber;
        private System.Windows.Forms.Label lblToolRenameRuleOriginalNumber;
        private System.Windows.Forms.TextBox txtToolRenameRuleExpr;
        private System.Windows.Forms.Label lblToolRenameRuleExpr;
        private System.Windows.Forms.Label lblToolRenameRule;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lblToolConvertResize;
        private System.Windows.Forms.CheckBox cbToolConvertResize;
        private System.Windows.Forms.Label lblToolConvertRule;
        private System.Windows.Forms.Label lblToolRenameRuleIncrecment;
        private System.Windows.Forms.TextBox txtToolRenameRuleIncrecment;
        private System.Windows.Forms.ProgressBar pbToolProgress;
        private System.Windows.Forms.CheckBox cbToolConvertNoStretch;
        private System.Windows.Forms.CheckBox cbToolConvertKeepRatio;
        private System.Windows.Forms.TextBox txtToolConvertNewsizeHeight;
        private System.Windows.Forms.TextBox txtToolConvertNewsizeWidth;
        private System.Windows.Forms.Label lblToolConvertNewsize;
        private System.Windows.Forms.Button btnToolWatermarkBgColor;
        private System.Windows.Forms.CheckBox cbToolWatermarkUseImage;
        private System.Windows.Forms.CheckBox cbToolWatermarkUseBgColor;
        private System.Windows.Forms.Button btnToolWatermarkFont;
        private System.Windows.Forms.TextBox txtToolWatermarkText;
        private System.Windows.Forms.Label lblToolWatermarkText;
        private System.Windows.Forms.RadioButton rbToolWatermarkPositionLT;
        private System.Windows.Forms.Label lblToolWatermarkPotision;
        private System.Windows.Forms.CheckBox cbToolWatermarkUseImageTransparent;
        private System.Windows.Forms.Button btnToolWatermarkUseImage;
        private System.Windows.Forms.RadioButton rbToolWatermarkPositionRB;
        private System.Windows.Forms.RadioButton rbToolWatermarkPositionR;
        private System.Windows.Forms.RadioButton rbToolWatermarkPositionRT;
        private System.Windows.Forms.RadioButton rbToolWatermarkPositionB;
        private System.Windows.Forms.RadioButton rbToolWatermarkPositionC;
        private System.Windows.Forms.RadioButton rbToolWatermarkPositionT;
        private System.Windows.Forms.RadioButton rbToolWatermarkPositionLB;
        private System.Windows.Forms.RadioButton rbToolWatermarkPositionL;
        private System.Windows.Forms.NumericUpDown numToolWatermarkUseImageTransparent;
        private System.Windows.Forms.Label lblToolWatermarkUseImageTransparent;
        private System.Windows.Forms.Label lblToolWatermarkPositionY;
        private System.Windows.Forms.Label lblToolWatermarkPositionX;
        private System.Windows.Forms.TextBox txtToolWatermarkPositionY;
        private System.Windows.Forms.TextBox txtToolWatermarkPositionX;
        private System.Windows.Forms.PictureBox picToolWatermarkPreview;
        private System.Windows.Forms.CheckBox cbToolImagePathKeep;
        private System.Windows.Forms.Label lblToolImagePath;
        private System.Windows.Forms.Button btnToolImagePath;
        private System.Windows.Forms.TextBox txtToolImagePath;
        private System.Windows.Forms.Button btnToolWork;
        private System.Windows.Forms.Button btnToolSave;
        private System.Windows.Forms.ColorDialog colorDialog1;
        private System.Windows.Forms.FontDialog fontDialog1;
        private System.Windows.Forms.Button btnToolWatermarkFontColor;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.TabPage tabTaobao;
        private System.Windows.Forms.WebBrowser webTaobao;
        private System.Windows.Forms.ToolStripMenuItem pmAlbumTool;
        private System.Windows.Forms.ToolStripMenuItem pmCategoryTool;
        private System.Windows.Forms.ToolStripMenuItem pmCoverTool;
        private System.Windows.Forms.Label lblToolImageQuality;
        private System.Windows.Forms.NumericUpDown numToolImageQuality;
    }
}
