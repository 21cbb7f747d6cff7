/*
 * Decides whether a newer release exists and, if the user agrees, hands over to an external
 * upgrader. The check reads server.xml in the application folder for the address of the server's
 * version file and downloads that file. It then compares the file's per-file version entries with
 * the local version.xml, and any entry left over means an upgrade. A Win32 yes/no box asks the
 * user, and a yes starts AutoUpgrade.exe and ends this process. mainPath, hasNewFile and
 * needUpgrade are static state shared across the check.
 */
using System;
using System.Collections;
using System.Xml;
using System.IO;
using System.Net;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace ClsLib.AutoUpgrade
{
    public class CheckUpgrade
    {
        //弹出窗口相关
        const int MB_YESNO = 0x4;
        const int MB_ICONQUESTION = 0x20;
        const int IDYES = 6;

        //版本服务器相关
        const string VersionFilename = "version.xml";
        const string UpgradeFilename = "AutoUpgrade.exe";

        /// <summary>
        /// Set only after the user accepts; CheckIt returns it.
        /// </summary>
        static bool needUpgrade = false;
        /// <summary>
        /// True when the last check left at least one server entry, whether or not the user
        /// accepted.
        /// </summary>
        public static bool hasNewFile = false;
        /// <summary>
        /// Assigned in NeedUpgrade and used by CompareVersion, so NeedUpgrade must run first.
        /// </summary>
        static string mainPath = null;

        [DllImport("user32.dll")]
        public static extern IntPtr GetForegroundWindow(); //获得活动窗口

        [DllImport("user32.dll")]  //提示窗口
        public static extern int MessageBox(int hWnd, string text, string caption, uint type);

        #region "接口 CheckItAsync/CheckIt"
        /// <summary>
        /// 类的异步接口
        /// </summary>
        public static void CheckItAsync()
        {
            // Runs Checking on a new thread, so this method returns before the check or the prompt
            // finishes.
            System.Threading.Thread thread = new System.Threading.Thread(Checking);   //创建线程
            thread.Start();	//启动线程                
        }

        /// <summary>
        /// 类的同步接口
        /// </summary>
        /// <returns>是否需要升级</returns>
        public static bool CheckIt()
        {
            Checking();
            return needUpgrade;
        }

        /// <summary>
        /// 检查更新
        /// </summary>
        private static void Checking()
        {
            if (NeedUpgrade())               //如果有需要升级的版本
            {
                // The current foreground window is passed as the owner of the message box,
                // narrowed to int for this MessageBox signature.
                if (MessageBox((int)GetForegroundWindow(), "发现新版本，是否自动升级？", "提示", MB_YESNO | MB_ICONQUESTION)
                    == IDYES)                   //根据弹出窗口的返回值做判断
                {
                    StartUpgrade();         //开始升级
                    needUpgrade = true;
                }
            }
        }
        #endregion "*"

        #region "基本功能 -- 需要/开始升级"
        /// <summary>
        /// 是否需要升级
        /// </summary>
        /// <returns>是否需要升级</returns>
        private static bool NeedUpgrade()
        {
            // Any failure is caught and reported as no upgrade needed: a missing server.xml or
            // version.xml, a failed download, or malformed XML.
            try
            {
                mainPath = AppDomain.CurrentDomain.BaseDirectory;
                XmlDocument docServer = new XmlDocument();
                docServer.Load(mainPath + "server.xml");
                string url = ClsLib.Utility.XMLUtility.getFieldValue(docServer.DocumentElement, "url", string.Empty);
                // verfile gives the address of the server-side version file.
                string verfile = ClsLib.Utility.XMLUtility.getFieldValue(docServer.DocumentElement, "verfile", string.Empty);

                Hashtable updatedFiles = CompareVersion(verfile); //比较版本

                hasNewFile = updatedFiles.Count > 0;
                return hasNewFile;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 开启升级程序
        /// </summary>
        public static void StartUpgrade()
        {
            // Launches the upgrader from the application folder, then Environment.Exit(0) ends
            // this process.
            Process.Start(AppDomain.CurrentDomain.BaseDirectory + UpgradeFilename);          //开启升级进程（程序所在目录）
            System.Environment.Exit(0);             //退出主程序
        }
        #endregion "*"

        #region "内部操作 -- 内部工具函数"
        /// <summary>
        /// 比较版本
        /// </summary>
        /// <param name="serverVer">服务器上的版本文件</param>
        /// <returns></returns>
        private static Hashtable CompareVersion(string serverVer)
        {
            // Starts with every server entry, keyed by element name, with the element text as the
            // version.
            Hashtable updates = new Hashtable();
            XmlDocument serverDoc = new XmlDocument();
            // With no resolver, the downloaded document does not fetch external resources such as
            // DTDs.
            serverDoc.XmlResolver = null;
            serverDoc.LoadXml(FileFromUrl(serverVer));
            foreach (XmlNode node in serverDoc.DocumentElement.ChildNodes)
            {
                updates[node.Name] = node.InnerText;
            }
            XmlDocument localDoc = new XmlDocument();
            localDoc.Load(mainPath + VersionFilename);
            foreach (XmlNode node in localDoc.DocumentElement.ChildNodes)
            {
                // A local entry whose file is missing is skipped, so the matching server entry
                // stays and that file counts as needing an update.
                if (!File.Exists(mainPath + node.Name))
                {
                    continue;
                }
                // An entry is dropped only when the server has the same name with exactly equal
                // text. Server a.dll=2 against local a.dll=1 keeps a.dll, and server entries
                // absent locally also remain.
                if (updates[node.Name] != null && updates[node.Name].ToString() == node.InnerText)
                    updates.Remove(node.Name);
            }
            return updates;

        }

        /// <summary>
        /// 基于文件路径的文件下载
        /// </summary>
        /// <param name="url">路径的URL</param>
        /// <returns>文件内容</returns>
        private static string FileFromUrl(string url)
        {
            try
            {
                // On any error the empty string is returned, which makes LoadXml in CompareVersion
                // throw, so NeedUpgrade returns false.
                WebRequest req = WebRequest.Create(url);       //建立远程相应
                StreamReader reader = new StreamReader(req.GetResponse().GetResponseStream(), System.Text.Encoding.UTF8);
                string res = reader.ReadToEnd();               //读取全部字符串
                // Disposing the reader also closes the underlying response stream.
                reader.Dispose();                               //清除
                return res;                                    //返回
            }
            catch
            {
                return string.Empty;
            }
        }

        #endregion
    }
}
