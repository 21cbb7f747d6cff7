/*
 * Batch-processes image files folder by folder on a background worker. Depending on the mode it
 * renames them by a pattern, re-encodes them as JPEG with optional resizing and a text or image
 * watermark, or does both. All options live in one static mod_tool_setting_item, which LoadSetting
 * and SaveSetting move to and from an XML file as 0/1 flags, numbers, strings and ARGB colours. A
 * run calls InitWorking first, which resets the shared folder lists and derives the resize mode.
 * It then calls PrepareWorking on the root to fill those lists, and finally Working, which walks
 * each listed folder and calls HandleOnePic for every file. Working empties the lists and releases
 * the watermark image when it ends, so every run must repeat all three steps.
 */
using System;
using System.Xml;
using System.Text;
using System.Drawing;
using System.Drawing.Text;
using System.IO;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Threading;
using System.Windows.Forms;
using ClsLib.Utility;

namespace MeldeBex
{
    #region Mod Propertity

    /// <summary>
    /// Holds every option of the tool. Its defaults match the fallbacks LoadSetting uses when a key
    /// is absent from the XML file.
    /// </summary>
    public class mod_tool_setting_item
    {
        // Collection
        public bool HandleSubdir = false;

        /// <summary>
        /// Destination root for converted files. InitWorking appends a trailing backslash, so
        /// output paths are built by plain string concatenation.
        /// </summary>
        public string OutputDir = string.Empty;

        /// <summary>
        /// Passed to the JPEG encoder as its quality parameter in Working.
        /// </summary>
        public int ImageQuality = 90;

        // Rename
        public Helper_ImageTool.WorkMode WorkMode = Helper_ImageTool.WorkMode.WM_Both;

        /// <summary>
        /// Pattern for new names, expanded by CalRenameExpression. When it is empty, a file keeps
        /// its own title and only its extension becomes .jpg.
        /// </summary>
        public string RenameExpr = string.Empty;

        /// <summary>
        /// Number given to the first file of each folder. Working resets the counter to this value
        /// for every folder.
        /// </summary>
        public int RenameOriginal = 1;

        /// <summary>
        /// Step added to the counter after each listed file, whether or not HandleOnePic handled
        /// that file.
        /// </summary>
        public int RenameIncrement = 1;

        // Resize
        public bool Resize = false;

        /// <summary>
        /// Derived and never saved: InitWorking recomputes it from the two text fields at the start
        /// of each run.
        /// </summary>
        public Helper_ImageTool.ResizeMode ResizeMode = Helper_ImageTool.ResizeMode.RM_NoChange;

        /// <summary>
        /// Raw user text, either a pixel count or a number followed by '%'.
        /// </summary>
        public string ResizeWidth = string.Empty;

        /// <summary>
        /// Number parsed from ResizeWidth, read as pixels or as a percentage according to
        /// ResizeMode; 0 means unset.
        /// </summary>
        public int ResizeWidthValue = 0;

        public string ResizeHeight = string.Empty;

        public int ResizeHeightValue = 0;

        public bool ResizeKeepRatio = false;

        public bool ResizeNoStretch = false;

        // WaterMark
        public bool WaterMark = false;

        public string WaterMarkText = string.Empty;

        public Font WaterMarkFont;

        public Color WaterMarkFontColorValue;

        public bool WaterMarkUseBgColor = false;

        public Color WaterMarkUseBgColorValue;

        public bool WaterMarkUseImage = false;

        public bool WaterMarkUseImageTransparent = false;

        /// <summary>
        /// Transparency percentage for the whole watermark layer, text or image. 0 draws it fully
        /// opaque and 100 makes it invisible, through the alpha factor computed in HandleOnePic.
        /// </summary>
        public int WaterMarkUseImageOpacity = 0;

        public string WaterMarkUseImageSrc = string.Empty;

        public Helper_ImageTool.WaterMarkPosition WaterMarkPosition = Helper_ImageTool.WaterMarkPosition.MP_Center;

        /// <summary>
        /// Margins from the picture edges, used by GetPosition only on the sides an anchor touches;
        /// on a centred axis they are ignored.
        /// </summary>
        public int WaterMarkPositionX = 0;

        public int WaterMarkPositionY = 0;

        // Initialize
        public mod_tool_setting_item()
        {
            // Font
            WaterMarkFont = new Font("宋体", 12);

            // These colours match the ones LoadSetting falls back to when the keys are missing.
            WaterMarkFontColorValue = SystemColors.ControlText;

            WaterMarkUseBgColorValue = Color.Transparent;
        }
    };

    #endregion

    /// <summary>
    /// All working state is held in static fields shared by the methods below, so one run's folder
    /// lists, encoder settings and watermark image live here between calls.
    /// </summary>
    public class Helper_ImageTool
    {
        /// <summary>
        /// WM_Both is 3, the bitwise OR of the other two. The code compares whole values: WM_Rename
        /// only renames in place, while WM_Convert and WM_Both both write converted files, and only
        /// WM_Both applies the rename pattern to them.
        /// </summary>
        public enum WorkMode
        {
            // 转换
            WM_Convert = 1,
            // 改名
            WM_Rename = 2,
            // 二者皆有
            WM_Both = WM_Convert | WM_Rename,
        };

        public enum ResizeMode
        {
            // 没有改变
            RM_NoChange = 0,

            // 按值
            RM_ByValue = 1,

            // 按比例
            RM_ByPercent = 2,
        };

        /// <summary>
        /// Nine anchor points, resolved to a top-left corner by GetPosition.
        /// </summary>
        public enum WaterMarkPosition
        {
            // 居中
            MP_Center = 0,

            // 上居中
            MP_Top = 1,

            // 左居中
            MP_Left = 2,

            // 右居中
            MP_Right = 3,

            // 下居中
            MP_Bottom = 4,

            // 左上
            MP_LeftTop = 5,

            // 左下
            MP_LeftBottom = 6,

            // 右上
            MP_RightTop = 7,

            // 右下
            MP_RightBottom = 8,
        };

        #region Working Data

        // Global Mod
        private static string mConfigFilename = Form1.sMainPath + "ImageTool.xml";

        /// <summary>
        /// The one settings instance that every method here reads. LoadSetting overwrites its
        /// fields in place.
        /// </summary>
        public static mod_tool_setting_item mSetting = new mod_tool_setting_item();

        // Jpg ImageCodecInfo
        private static ImageCodecInfo jpegICI = null;

        // Working path
        private static List<string> mWorkingList = null;

        // Output path
        private static List<string> mOutputList = null;

        /// <summary>
        /// Folder passed to InitWorking. PrepareWorking cuts this prefix off each collected path to
        /// rebuild the same tree under OutputDir.
        /// </summary>
        private static string mRootPath = null;

        // Temporarily used
        private static Image bmpWaterMark = null;

        /// <summary>
        /// Quality parameter built once per run in Working and reused for every JPEG save in
        /// HandleOnePic.
        /// </summary>
        private static EncoderParameters encoderParams = null;

        #endregion

        #region file ext

        /// <summary>
        /// Every written or renamed file gets this extension, whatever its source format.
        /// </summary>
        private const string NEW_EXT = ".jpg";

        #endregion

        #region Setting

        // 读取
        public static void LoadSetting()
        {
            // A missing file is replaced by an empty root element, so every key below falls back
            // to its default.
            XmlDocument xDoc = new XmlDocument();
            if (!System.IO.File.Exists(mConfigFilename))
            {
                xDoc.LoadXml("<config></config>");
            }
            else
            {
                xDoc.Load(mConfigFilename);
            }
            XmlNode rootNode = xDoc.DocumentElement;

            // Collection
            mSetting.HandleSubdir = ClsLib.Utility.XMLUtility.getFieldValue(rootNode, "HandleSubdir", 0) == 1;

            mSetting.OutputDir = ClsLib.Utility.XMLUtility.getFieldValue(rootNode, "OutputDir", string.Empty);

            mSetting.ImageQuality = ClsLib.Utility.XMLUtility.getFieldValue(rootNode, "ImageQuality", 90);

            // Rename
            mSetting.WorkMode = (WorkMode)ClsLib.Utility.XMLUtility.getFieldValue(rootNode, "WorkMode", (int)WorkMode.WM_Both);

            mSetting.RenameExpr = ClsLib.Utility.XMLUtility.getFieldValue(rootNode, "RenameExpr", string.Empty);

            mSetting.RenameOriginal = ClsLib.Utility.XMLUtility.getFieldValue(rootNode, "RenameOrg", 1);

            mSetting.RenameIncrement = ClsLib.Utility.XMLUtility.getFieldValue(rootNode, "RenameInc",1);

            // Resize
            mSetting.Resize = ClsLib.Utility.XMLUtility.getFieldValue(rootNode, "Resize", 0) == 1;

            mSetting.ResizeWidth = ClsLib.Utility.XMLUtility.getFieldValue(rootNode, "ResizeWidth", string.Empty);

            mSetting.ResizeHeight = ClsLib.Utility.XMLUtility.getFieldValue(rootNode, "ResizeHeight", string.Empty);

            mSetting.ResizeKeepRatio = ClsLib.Utility.XMLUtility.getFieldValue(rootNode, "ResizeKeepRatio", 0) == 1;

            mSetting.ResizeNoStretch = ClsLib.Utility.XMLUtility.getFieldValue(rootNode, "ResizeNoStretch", 0) == 1;

            // WaterMark
            mSetting.WaterMark = ClsLib.Utility.XMLUtility.getFieldValue(rootNode, "WaterMark", 0) == 1;

            mSetting.WaterMarkText = ClsLib.Utility.XMLUtility.getFieldValue(rootNode, "WaterMarkText", string.Empty);

            // The font is kept as three separate keys (name, size and FontStyle flags as an int)
            // and rebuilt here.
            string fName = ClsLib.Utility.XMLUtility.getFieldValue(rootNode, "WaterMarkFontName", "宋体");
            float fSize = (float)ClsLib.Utility.XMLUtility.getFieldValue(rootNode, "WaterMarkFontSize", 12.0);
            int fStyle = ClsLib.Utility.XMLUtility.getFieldValue(rootNode, "WaterMarkFontStyle", 0);
            mSetting.WaterMarkFont = new Font(fName, fSize, (FontStyle)fStyle);

            // Colours round-trip as ARGB integers from Color.ToArgb. FromArgb returns an unnamed
            // colour even when the default was a system colour.
            mSetting.WaterMarkFontColorValue =
                Color.FromArgb(ClsLib.Utility.XMLUtility.getFieldValue(rootNode, "WaterMarkFontColor", SystemColors.ControlText.ToArgb()));

            mSetting.WaterMarkUseBgColor = ClsLib.Utility.XMLUtility.getFieldValue(rootNode, "WaterMarkUseBgColor", 0) == 1;

            mSetting.WaterMarkUseBgColorValue =
                Color.FromArgb(ClsLib.Utility.XMLUtility.getFieldValue(rootNode, "WaterMarkUseBgColorValue", Color.Transparent.ToArgb()));

            mSetting.WaterMarkUseImage = ClsLib.Utility.XMLUtility.getFieldValue(rootNode, "WaterMarkUseImage", 0) == 1;

            mSetting.WaterMarkUseImageTransparent = ClsLib.Utility.XMLUtility.getFieldValue(rootNode, "WaterMarkUseImageTransparent", 0) == 1;

            mSetting.WaterMarkUseImageOpacity = ClsLib.Utility.XMLUtility.getFieldValue(rootNode, "WaterMarkUseImageOpacity", 0);

            mSetting.WaterMarkUseImageSrc = ClsLib.Utility.XMLUtility.getFieldValue(rootNode, "WaterMarkUseImageSrc", string.Empty);

            mSetting.WaterMarkPosition =
                (WaterMarkPosition)ClsLib.Utility.XMLUtility.getFieldValue(rootNode, "WaterMarkPosition", (int)WaterMarkPosition.MP_Center);

            mSetting.WaterMarkPositionX = ClsLib.Utility.XMLUtility.getFieldValue(rootNode, "WaterMarkPositionX", 0);

            mSetting.WaterMarkPositionY = ClsLib.Utility.XMLUtility.getFieldValue(rootNode, "WaterMarkPositionY", 0);
        }

        // 保存
        public static void SaveSetting()
        {
            // Starts from the existing file when present instead of a fresh document, then sets
            // each key from mSetting.
            XmlDocument xDoc = new XmlDocument();
            if (!System.IO.File.Exists(mConfigFilename))
            {
                xDoc.LoadXml("<config></config>");
            }
            else
            {
                xDoc.Load(mConfigFilename);
            }
            XmlNode rootNode = xDoc.DocumentElement;

            // Collection
            ClsLib.Utility.XMLUtility.setFieldValue(rootNode, "HandleSubdir", mSetting.HandleSubdir ? 1 : 0);

            ClsLib.Utility.XMLUtility.setFieldValue(rootNode, "OutputDir", mSetting.OutputDir);

            ClsLib.Utility.XMLUtility.setFieldValue(rootNode, "ImageQuality", mSetting.ImageQuality);

            // Rename
            ClsLib.Utility.XMLUtility.setFieldValue(rootNode, "WorkMode", (int)mSetting.WorkMode);

            ClsLib.Utility.XMLUtility.setFieldValue(rootNode, "RenameExpr", mSetting.RenameExpr);

            ClsLib.Utility.XMLUtility.setFieldValue(rootNode, "RenameOrg", mSetting.RenameOriginal);

            ClsLib.Utility.XMLUtility.setFieldValue(rootNode, "RenameInc", mSetting.RenameIncrement);

            // Resize
            ClsLib.Utility.XMLUtility.setFieldValue(rootNode, "Resize", mSetting.Resize ? 1 : 0);

            // Width and height are saved as raw text, percent sign included. The parsed values and
            // ResizeMode are not saved, because InitWorking derives them.
            ClsLib.Utility.XMLUtility.setFieldValue(rootNode, "ResizeWidth", mSetting.ResizeWidth);

            ClsLib.Utility.XMLUtility.setFieldValue(rootNode, "ResizeHeight", mSetting.ResizeHeight);

            ClsLib.Utility.XMLUtility.setFieldValue(rootNode, "ResizeKeepRatio", mSetting.ResizeKeepRatio ? 1 : 0);

            ClsLib.Utility.XMLUtility.setFieldValue(rootNode, "ResizeNoStretch", mSetting.ResizeNoStretch ? 1 : 0);

            // WaterMark
            ClsLib.Utility.XMLUtility.setFieldValue(rootNode, "WaterMark", mSetting.WaterMark ? 1 : 0);

            ClsLib.Utility.XMLUtility.setFieldValue(rootNode, "WaterMarkText", mSetting.WaterMarkText);

            ClsLib.Utility.XMLUtility.setFieldValue(rootNode, "WaterMarkFontName", mSetting.WaterMarkFont.Name);

            ClsLib.Utility.XMLUtility.setFieldValue(rootNode, "WaterMarkFontSize", (double)mSetting.WaterMarkFont.Size);

            ClsLib.Utility.XMLUtility.setFieldValue(rootNode, "WaterMarkFontStyle", (int)mSetting.WaterMarkFont.Style);

            ClsLib.Utility.XMLUtility.setFieldValue(rootNode, "WaterMarkFontColor", mSetting.WaterMarkFontColorValue.ToArgb());

            ClsLib.Utility.XMLUtility.setFieldValue(rootNode, "WaterMarkUseBgColor", mSetting.WaterMarkUseBgColor ? 1 : 0);

            ClsLib.Utility.XMLUtility.setFieldValue(rootNode, "WaterMarkUseBgColorValue", mSetting.WaterMarkUseBgColorValue.ToArgb());

            ClsLib.Utility.XMLUtility.setFieldValue(rootNode, "WaterMarkUseImage", mSetting.WaterMarkUseImage ? 1 : 0);

            ClsLib.Utility.XMLUtility.setFieldValue(rootNode, "WaterMarkUseImageTransparent", mSetting.WaterMarkUseImageTransparent ? 1 : 0);

            ClsLib.Utility.XMLUtility.setFieldValue(rootNode, "WaterMarkUseImageOpacity", mSetting.WaterMarkUseImageOpacity);

            ClsLib.Utility.XMLUtility.setFieldValue(rootNode, "WaterMarkUseImageSrc", mSetting.WaterMarkUseImageSrc);

            ClsLib.Utility.XMLUtility.setFieldValue(rootNode, "WaterMarkPosition", (int)mSetting.WaterMarkPosition);

            ClsLib.Utility.XMLUtility.setFieldValue(rootNode, "WaterMarkPositionX", mSetting.WaterMarkPositionX);

            ClsLib.Utility.XMLUtility.setFieldValue(rootNode, "WaterMarkPositionY", mSetting.WaterMarkPositionY);

            xDoc.Save(mConfigFilename);
        }

        #endregion

        #region global method

        // 取得水印的位置
        public static PointF GetPosition(WaterMarkPosition pos, SizeF psz, SizeF sz, Point margin)
        {
            // psz is the picture size and sz the watermark size; the result is the watermark's
            // top-left corner. For an 800x600 picture, a 200x50 mark and margin (10,10), MP_Center
            // gives (300,275) and MP_RightBottom gives (590,540). A mark wider than the picture
            // gets negative coordinates.
            switch (pos)
            {
                // 居中
                case WaterMarkPosition.MP_Center:
                    return new PointF((psz.Width - sz.Width) / 2, (psz.Height - sz.Height) / 2);

                // 上居中
                case WaterMarkPosition.MP_Top:
                    return new PointF((psz.Width - sz.Width) / 2, margin.Y);

                // 左居中
                case WaterMarkPosition.MP_Left:
                    return new PointF(margin.X, (psz.Height - sz.Height) / 2);

                // 右居中
                case WaterMarkPosition.MP_Right:
                    return new PointF(psz.Width - sz.Width - margin.X, (psz.Height - sz.Height) / 2);

                // 下居中
                case WaterMarkPosition.MP_Bottom:
                    return new PointF((psz.Width - sz.Width) / 2, psz.Height - sz.Height - margin.Y);

                // 左上
                case WaterMarkPosition.MP_LeftTop:
                    return new PointF(margin.X, margin.Y);

                // 左下
                case WaterMarkPosition.MP_LeftBottom:
                    return new PointF(margin.X, psz.Height - sz.Height - margin.Y);

                // 右上
                case WaterMarkPosition.MP_RightTop:
                    return new PointF(psz.Width - sz.Width - margin.X, margin.Y);

                // 右下
                case WaterMarkPosition.MP_RightBottom:
                    return new PointF(psz.Width - sz.Width - margin.X, psz.Height - sz.Height - margin.Y);
            }

            // 默认居中
            return new PointF((psz.Width - sz.Width) / 2, (psz.Height - sz.Height) / 2);
        }

        // 准备开始处理工作
        public static bool InitWorking(string path)
        {
            // Changes the stored setting itself, so a later SaveSetting also writes the trailing
            // backslash. PrepareWorking and HandleOnePic join paths onto it directly.
            if (!mSetting.OutputDir.EndsWith("\\")) mSetting.OutputDir += "\\";

            // Kept for PrepareWorking, which removes this prefix from each folder path.
            mRootPath = path;

            // Ensure Out root exists.
            Utils.ForceDirectories(mSetting.OutputDir);

            // The lists are created once and cleared on every run, so PrepareWorking must be
            // called after this method, never before.
            if (mWorkingList == null) mWorkingList = new List<string>();
            mWorkingList.Clear();

            if (mOutputList == null) mOutputList = new List<string>();
            mOutputList.Clear();

            // The mode and both values are worked out again on every run from the text fields. The
            // mode stays RM_NoChange when resizing is off or when neither field parses to a positive
            // value; an empty field leaves its value 0.
            mSetting.ResizeMode = ResizeMode.RM_NoChange;
            mSetting.ResizeWidthValue = mSetting.ResizeHeightValue = 0;
            if (mSetting.Resize)
            {
                // Height
                string h = mSetting.ResizeHeight;
                // Height is parsed first. A positive whole value means pixels. Otherwise a
                // trailing '%' is stripped and the rest is parsed as a percentage; anything else
                // leaves the value at 0.
                if (h != string.Empty)
                {
                    mSetting.ResizeHeightValue = ClsLib.Utility.SystemUtility.StrToInt(h, 0);
                    if (mSetting.ResizeHeightValue > 0)
                        mSetting.ResizeMode = ResizeMode.RM_ByValue;
                    else
                    {
                        // Reached when the whole text does not yield a positive value. h is
                        // non-empty here, so its last character exists.
                        if (h[h.Length - 1] == '%')
                        {
                            mSetting.ResizeHeightValue = ClsLib.Utility.SystemUtility.StrToInt(h.Substring(0, h.Length - 1), 0);
                            if (mSetting.ResizeHeightValue > 0)
                                mSetting.ResizeMode = ResizeMode.RM_ByPercent;
                        }
                    }
                }

                // Width
                string w = mSetting.ResizeWidth;
                // Width is parsed the same way, after height. One ResizeMode covers both values,
                // and the mode set here replaces the one set from the height whenever the width
                // yields a positive value.
                if (w != string.Empty)
                {
                    mSetting.ResizeWidthValue = ClsLib.Utility.SystemUtility.StrToInt(w, 0);
                    if (mSetting.ResizeWidthValue > 0)
                        mSetting.ResizeMode = ResizeMode.RM_ByValue;
                    else
                    {
                        if (w[w.Length - 1] == '%')
                        {
                            mSetting.ResizeWidthValue = ClsLib.Utility.SystemUtility.StrToInt(w.Substring(0, w.Length - 1), 0);
                            if (mSetting.ResizeWidthValue > 0)
                                mSetting.ResizeMode = ResizeMode.RM_ByPercent;
                        }
                    }
                }
            }
            return true;
        }

        // 收集待处理目录
        public static bool PrepareWorking(string path)
        {
            int idx;
            string pathFrom, pathTo;

            // The trailing backslash lets HandleOnePic join files as pathFrom + filename.
            if (!path.EndsWith("\\")) path += "\\";

            // Each visited folder is appended parent first. In the non-rename modes its output
            // folder is appended in the same call, so the two lists stay index-aligned for
            // Working.
            mWorkingList.Add(path);

            if (mSetting.WorkMode != WorkMode.WM_Rename)
            {
                // 根据mRootPath取相对路径
                idx = path.IndexOf(mRootPath);
                pathFrom = path;
                // The part of the path after the root is rebuilt under OutputDir. For example,
                // root C:\in\ and path C:\in\a\ give OutputDir followed by a\.
                pathTo = mSetting.OutputDir + pathFrom.Substring(idx + mRootPath.Length);

                // 确保 to 目录存在
                if (!Directory.Exists(pathTo)) Directory.CreateDirectory(pathTo);

                mOutputList.Add(pathTo);
            }

            // 子目录
            if (mSetting.HandleSubdir)
            {
                // Recursion is depth-first, so each subfolder's whole subtree is collected before
                // its next sibling.
                string[] dirs = Directory.GetDirectories(path);
                for (int j = 0; j < dirs.Length; ++j)
                {
                    pathFrom = dirs[j];
                    PrepareWorking(pathFrom);
                }
            }

            return true;
        }

        // 开始处理
        public static void Working(BackgroundWorker bw)
        {
            // The parameterless EncoderParameters has one slot, which is filled with the quality
            // value.
            encoderParams = new EncoderParameters();
            long[] qualityParam = new long[] { mSetting.ImageQuality };

            // Encoder parameter for image quality
            encoderParams.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, qualityParam);

            // Jpeg image codec
            ImageCodecInfo[] ies = ImageCodecInfo.GetImageEncoders();
            // The JPEG encoder is found by its format description. If none matches, jpegICI keeps
            // its previous value, and HandleOnePic saves with ImageFormat.Jpeg while it is null.
            for (int j = 0; j < ies.Length; ++j)
            {
                if (ies[j].FormatDescription.Equals("JPEG"))
                {
                    jpegICI = ies[j];
                    break;
                }
            }
            bw.ReportProgress(0);
            try
            {
                // 需要添加水印
                if (mSetting.WaterMarkUseImage && System.IO.File.Exists(mSetting.WaterMarkUseImageSrc))
                {
                    // Loaded once per run and shared by every HandleOnePic call. If the file is
                    // missing, the field stays null and HandleOnePic draws the text watermark
                    // instead.
                    bmpWaterMark = Image.FromFile(mSetting.WaterMarkUseImageSrc);
                }
                for (int i = 0; i < mWorkingList.Count; ++i)
                {
                    // Cancellation is checked before each folder and after each file. Returning
                    // early still runs the finally block.
                    if (bw.CancellationPending) return;

                    string pathFrom = mWorkingList[i];
                    // Numbering restarts in each folder and advances for every listed file,
                    // including those HandleOnePic skips. With start 1 and step 1, the files
                    // a.jpg, b.txt and c.jpg get 1 and 3.
                    int reidx = mSetting.RenameOriginal;
                    string[] filenames = Directory.GetFiles(pathFrom);
                    for (int j = 0; j < filenames.Length; ++j)
                    {
                        string fname = filenames[j];
                        string fn = Path.GetFileName(fname);
                        // In rename mode mOutputList is empty, so an empty target is passed
                        // instead of indexing it.
                        if (mSetting.WorkMode == WorkMode.WM_Rename)
                            HandleOnePic(pathFrom, string.Empty, fn, reidx);
                        else
                            HandleOnePic(pathFrom, mOutputList[i], fn, reidx);
                        reidx += mSetting.RenameIncrement;

                        // Overall percent is (progress within this folder + completed folders ×
                        // 100) / folder count. With 2 folders, i=1 and j=5 of 10 files, this gives
                        // (50 + 100) / 2 = 75.
                        bw.ReportProgress((j * 100 / filenames.Length + i * 100) / mWorkingList.Count);

                        if (bw.CancellationPending) return;
                        Thread.Sleep(100);
                    }
                    bw.ReportProgress((i + 1) * 100 / mWorkingList.Count);
                }
                bw.ReportProgress(100);
            }
            finally
            {
                // Runs after a normal end, a cancellation or an exception from any file. It
                // releases the watermark image and empties both lists, so another run needs
                // InitWorking and PrepareWorking again.
                if (bmpWaterMark != null) bmpWaterMark.Dispose();
                bmpWaterMark = null;
                mWorkingList.Clear();
                mOutputList.Clear();
            }
        }

        // 取路径最右侧的目录名
        private static string getLastDirName(string path)
        {
            // Splitting on both separators and dropping empty pieces ignores a trailing slash, so
            // C:\in\a\ yields a. This name is what $ stands for in the rename pattern.
            string[] dirs = path.Split(new char[] {'\\', '/'}, StringSplitOptions.RemoveEmptyEntries);
            return dirs[dirs.Length - 1];
        }

        // 测试是否为有效扩展名
        private static bool IsValidExt(string ext)
        {
            // Only .jpg, .gif and .bmp are handled, compared without regard to case. HandleOnePic
            // skips every other file.
            string[] exts = new string[] { NEW_EXT, ".gif", ".bmp" };
            foreach (string s in exts)
            {
                if (string.Compare(s, ext, true) == 0) return true;
            }
            return false;
        }

        // 计算重命名表达式
        // $ -> Title
        // # -> reidx
        public static string CalRenameExpression(string expr, string title, int reidx)
        {
            // Each $ becomes the folder title, and a run of n # marks becomes reidx padded with
            // zeros to at least n digits. With title Trip and reidx 7, "$_###" gives Trip_007.
            // With reidx 1234, "##" gives 1234, since padding never truncates. All other
            // characters are copied unchanged.
            StringBuilder sb = new StringBuilder();
            for (int j = 0; j < expr.Length; ++j)
            {
                if (expr[j] == '$') sb.Append(title);
                else if (expr[j] == '#')
                {
                    int digits = 1;
                    // The whole run of # is consumed here, so the outer loop resumes after its
                    // last #.
                    while (j < expr.Length - 1 && expr[j + 1] == '#')
                    {
                        j++;
                        digits++;
                    }
                    sb.Append(reidx.ToString("d" + digits.ToString()));
                }
                else sb.Append(expr[j]);
            }
            return sb.ToString();
        }

        // 处理一张图片
        private static void HandleOnePic(string pathFrom, string pathTo, string filename, int reidx)
        {
            string title = getLastDirName(pathFrom);

            // The extension is taken from the last dot, so a.b.BMP gives .BMP; a name without a
            // dot is skipped.
            if (filename.LastIndexOf(".") < 0) return;
            string fileExt = filename.Substring(filename.LastIndexOf("."));
            if (!IsValidExt(fileExt)) return;

            string fileTitle = filename.Substring(0, filename.LastIndexOf("."));
            string fileNameTo = fileTitle + NEW_EXT;

            // The expanded pattern replaces the title and .jpg is appended after it, so a pattern
            // that already ends in an extension yields two.
            if (mSetting.RenameExpr != string.Empty)
                fileNameTo = CalRenameExpression(mSetting.RenameExpr, title, reidx) + NEW_EXT;

            // Rename mode never opens the image, so a file with an accepted extension is renamed
            // even if its content cannot be read.
            if (mSetting.WorkMode == WorkMode.WM_Rename)
            {
                // In rename mode the file is renamed within its own folder and its content is not
                // re-encoded. The .jpg extension is forced even on .gif or .bmp files. A file whose
                // new name is taken keeps its own.
                if (!File.Exists(pathFrom + fileNameTo))
                    File.Move(pathFrom + filename, pathFrom + fileNameTo);
            }
            else
            {
                Image bmp;
                try
                {
                    // GDI+ takes the path as it is, so the separators are made this system's
                    bmp = Image.FromFile((pathFrom + filename).Replace('\\', Path.DirectorySeparatorChar));
                }
                catch
                {
                    // A file that GDI+ cannot load is skipped with no error reported.
                    return;
                }

                // Convert mode discards the rename pattern and keeps the source title.
                if (mSetting.WorkMode == WorkMode.WM_Convert) fileNameTo = fileTitle + NEW_EXT;

                int w = bmp.Width;
                int h = bmp.Height;
                int newW = w;
                int newH = h;
                // 计算新尺寸
                switch (mSetting.ResizeMode)
                {
                    case ResizeMode.RM_NoChange:
                        {
                            newW = w;
                            newH = h;
                        }
                        break;

                    // When both values are set, the output takes that exact size; with
                    // ResizeNoStretch each side is instead capped at its original separately, so
                    // the aspect ratio can change. When only one is set, that side is used (kept
                    // at the original when ResizeNoStretch and larger). The other side is scaled
                    // with integer arithmetic under ResizeKeepRatio, otherwise kept: 1600x1200
                    // with width 800 gives 800x600.
                    case ResizeMode.RM_ByValue:
                        {
                            // 明确指定了长宽
                            if (mSetting.ResizeWidthValue > 0 && mSetting.ResizeHeightValue > 0)
                            {
                                // 不拉伸小图
                                if (mSetting.ResizeNoStretch)
                                {
                                    newW = Math.Min(mSetting.ResizeWidthValue, w);
                                    newH = Math.Min(mSetting.ResizeHeightValue, h);
                                }
                                // 拉伸小图
                                else
                                {
                                    newW = mSetting.ResizeWidthValue;
                                    newH = mSetting.ResizeHeightValue;
                                }
                                break;
                            }

                            // 指明了长
                            if (mSetting.ResizeWidthValue > 0)
                            {
                                // 长比当前大并且不拉伸小图
                                if (mSetting.ResizeWidthValue > w && mSetting.ResizeNoStretch) newW = w;
                                else newW = mSetting.ResizeWidthValue;

                                /***
                                 * 比例调整长宽
                                 * width   new_width
                                 * --- = -----------
                                 * height  new_height
                                 ***/
                                if (mSetting.ResizeKeepRatio) newH = newW * h / w;
                                else newH = h;
                            }
                            // 指明了高
                            else
                            {
                                // 高比当前大并且不拉伸小图
                                if (mSetting.ResizeHeightValue > h && mSetting.ResizeNoStretch) newH = h;
                                else newH = mSetting.ResizeHeightValue;

                                /***
                                 * 比例调整长宽
                                 * width   new_width
                                 * --- = -----------
                                 * height  new_height
                                 ***/
                                // 保持比例
                                if (mSetting.ResizeKeepRatio) newW = newH * w / h;
                                else newW = w;
                            }
                        }
                        break;

                    // Percent mode scales from the original size with integer division and does
                    // not consult ResizeNoStretch, so 150% enlarges. 1000x750 at width 50% with
                    // ResizeKeepRatio gives 500x375.
                    case ResizeMode.RM_ByPercent:
                        {
                            // 明确指定了长宽
                            if (mSetting.ResizeWidthValue > 0 && mSetting.ResizeHeightValue > 0)
                            {
                                newW = w * mSetting.ResizeWidthValue / 100;
                                newH = h * mSetting.ResizeHeightValue / 100;
                            }
                            // 指明了长
                            else if (mSetting.ResizeWidthValue > 0)
                            {
                                newW = w * mSetting.ResizeWidthValue / 100;

                                /***
                                 * 比例调整长宽
                                 * width   new_width
                                 * --- = -----------
                                 * height  new_height
                                 ***/
                                if (mSetting.ResizeKeepRatio) newH = newW * h / w;
                                else newH = h;
                            }
                            // 指明了高
                            else
                            {
                                /***
                                 * 比例调整长宽
                                 * width   new_width
                                 * --- = -----------
                                 * height  new_height
                                 ***/
                                newH = h * mSetting.ResizeHeightValue / 100;
                                if (mSetting.ResizeKeepRatio) newW = newH * w / h;
                                else newW = w;
                            }
                        }
                        break;
                }

                // 获得新图片
                Bitmap bmpTo = new Bitmap(newW, newH);
                // The output is given 72 dpi whatever the source resolution.
                bmpTo.SetResolution(72, 72);

                // 创建画笔
                Graphics g = Graphics.FromImage(bmpTo);
                try
                {
                    // High-quality bicubic resampling is set before the single scaling draw below.
                    g.CompositingQuality = CompositingQuality.HighQuality;
                    g.SmoothingMode = SmoothingMode.HighQuality;
                    g.InterpolationMode = InterpolationMode.HighQualityBicubic;

                    // 绘制图形
                    g.DrawImage(bmp, new Rectangle(0, 0, bmpTo.Width, bmpTo.Height),
                                0, 0, bmp.Width, bmp.Height, GraphicsUnit.Pixel);

                    // 释放原图
                    bmp.Dispose();

                    // 加水印
                    if (mSetting.WaterMark)
                    {
                        // X and Y are margins from the picture edges, not absolute coordinates.
                        Point margin = new Point(mSetting.WaterMarkPositionX, mSetting.WaterMarkPositionY);
                        SizeF sImage = new SizeF(bmpTo.Width, bmpTo.Height);

                        // 使用半透明显示
                        Image tmpImg = new Bitmap(bmpTo.Width, bmpTo.Height, PixelFormat.Format32bppArgb);
                        // An opacity setting of 30 gives an alpha factor of 0.7, applied later
                        // through the colour matrix.
                        float opacity = 1f - mSetting.WaterMarkUseImageOpacity / 100.0f;

                        // The mark is drawn on a separate transparent layer so that one alpha
                        // factor can be applied to all of it when the layer is composited.
                        Graphics tmpG = Graphics.FromImage(tmpImg);
                        try
                        {
                            // 水印图片
                            if (mSetting.WaterMarkUseImage && bmpWaterMark != null)
                            {
                                // An image mark is drawn at its own pixel size; it is not scaled
                                // to fit the picture.
                                SizeF sWater = new SizeF(bmpWaterMark.Width, bmpWaterMark.Height);
                                PointF posImage = GetPosition(mSetting.WaterMarkPosition, sImage, sWater, margin);
                                tmpG.DrawImage(bmpWaterMark, posImage);
                            }
                            // 文本
                            else
                            {
                                // An empty watermark text falls back to a fixed placeholder
                                // string.
                                string txt = (mSetting.WaterMarkText == string.Empty ? "我是水印" : mSetting.WaterMarkText);
                                // The measured box is used both for placement and for the
                                // background fill, so the fill covers exactly the text area.
                                SizeF sTxt = tmpG.MeasureString(txt, mSetting.WaterMarkFont);
                                PointF posTxt = GetPosition(mSetting.WaterMarkPosition, sImage, sTxt, margin);

                                if (mSetting.WaterMarkUseBgColor)
                                {
                                    SolidBrush bg = new SolidBrush(mSetting.WaterMarkUseBgColorValue);
                                    tmpG.FillRectangle(bg, posTxt.X, posTxt.Y, sTxt.Width, sTxt.Height);
                                    bg.Dispose();
                                }
                                SolidBrush fg = new SolidBrush(mSetting.WaterMarkFontColorValue);
                                tmpG.DrawString(txt, mSetting.WaterMarkFont, fg, posTxt);
                                fg.Dispose();
                            }
                        }
                        finally
                        {
                            if (tmpG != null) tmpG.Dispose();
                        }

                        ImageAttributes attr = new ImageAttributes();
                        // This is the identity matrix except for the alpha entry, so each pixel's
                        // alpha is multiplied by opacity while its colours stay unchanged.
                        float[][] ptsArray ={
                        new float[]{1, 0, 0, 0, 0},
                        new float[]{0, 1, 0, 0, 0},
                        new float[]{0, 0, 1, 0, 0},
                        new float[]{0, 0, 0, opacity, 0},
                        new float[]{0, 0, 0, 0, 1}};
                        ColorMatrix matrix = new ColorMatrix(ptsArray);
                        attr.SetColorMatrix(matrix, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);
                        // tmpImg is a new 32bpp bitmap, so every pixel the watermark does not
                        // cover is transparent and leaves the picture as it is. Where GDI+ applies
                        // the remap table, pure black pixels in the watermark itself disappear.
                        ColorMap color = new ColorMap();
                        color.OldColor = Color.FromArgb(0, 0, 0);
                        color.NewColor = Color.FromArgb(0, 0, 0, 0);
                        attr.SetRemapTable(new ColorMap[] { color }, ColorAdjustType.Bitmap);
                        // The layer has the same size as the output, so the positions from
                        // GetPosition map one to one.
                        g.DrawImage(tmpImg, new Rectangle(0, 0, tmpImg.Width, tmpImg.Height), 
                            0, 0, tmpImg.Width, tmpImg.Height, GraphicsUnit.Pixel, attr);
                        tmpImg.Dispose();
                        attr.Dispose();
                    }
                }
                finally
                {
                    if (g != null) g.Dispose();
                }

                // 源目标文件相同时先删除原始文件
                if (string.Compare(pathFrom+filename, pathTo+fileNameTo, true) == 0) File.Delete(pathFrom + filename);

                // 保存为对应格式
                string fileTo = (pathTo + fileNameTo).Replace('\\', Path.DirectorySeparatorChar);
                // When source and target names match ignoring case, the source file was deleted
                // just above. The delete can succeed because bmp was disposed after the scaling
                // draw, which releases the file that Image.FromFile held open.
                if (jpegICI != null)
                {
                    // Saves with the configured quality; the fallback branch uses the encoder's
                    // default quality.
                    bmpTo.Save(fileTo, jpegICI, encoderParams);
                }
                else
                {
                    bmpTo.Save(fileTo, ImageFormat.Jpeg);
                }
                bmpTo.Dispose();
            }
        }
        #endregion
    }
}
