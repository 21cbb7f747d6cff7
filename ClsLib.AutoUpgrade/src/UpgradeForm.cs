/*
 * Runs a self-update on startup: reads server settings from server.xml in the application's base
 * directory, downloads the server's version.xml, and compares it with the local one to find files
 * whose version differs or that are missing locally. The comparison runs on a BackgroundWorker,
 * while the file list and the chain of asynchronous downloads run on the window thread, each
 * completion starting the next download through mCurrentIndex. The worker thread waits by polling
 * mDownload until that chain ends. Each downloaded file is copied over the installed one and its
 * version recorded locally; when nothing needed upgrading the main program is started
 * automatically.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using System.Xml;

namespace ClsLib.AutoUpgrade
{
    public partial class UpgradeForm : Form
    {
        /// <summary>
        /// Name used both for the server copy saved under upgrade\ and for the local record of
        /// installed versions in the base directory.
        /// </summary>
        const string VersionFilename = "version.xml";

        /// <summary>
        /// All paths in this form are built by concatenating names directly onto this directory.
        /// </summary>
        string mAppMain = AppDomain.CurrentDomain.BaseDirectory;

        /// <summary>
        /// Filled from server.xml in Load: the url is a prefix onto which each file name is
        /// appended for download, verfile is the full address of the server version file, and
        /// mainapp is the program started afterwards.
        /// </summary>
        string mServerUrl = string.Empty;
        string mServerVerFile = string.Empty;
        string mMainAppFile = string.Empty;

        /// <summary>
        /// Stays true unless CompareVersion finds nothing to download; only when false does worker
        /// completion start the main program without waiting for the button.
        /// </summary>
        bool mNeedUpgrade = true;
        /// <summary>
        /// Row of the list being downloaded; shared by the progress and completion handlers and
        /// advanced only on completion.
        /// </summary>
        int mCurrentIndex = 0;
        /// <summary>
        /// Set on the window thread when downloads begin and cleared by Downloading after the last
        /// row; the worker thread spins on it so it does not finish early.
        /// </summary>
        bool mDownload = false;

        public UpgradeForm()
        {
            InitializeComponent();
        }

        private void btnDone_Click(object sender, EventArgs e)
        {
            // Launches the main program with the argument -noupgrade, then closes this form.
            ProcessStartInfo startInfo =
                new ProcessStartInfo(mAppMain + mMainAppFile, "-noupgrade");
            Process.Start(startInfo);
            this.Close();
        }

        private void UpgradeForm_Load(object sender, EventArgs e)
        {
            XmlDocument svrxml = new XmlDocument();

            try
            {
                svrxml.Load(mAppMain + "server.xml");
                XmlNode root = svrxml.DocumentElement;

                // A missing element yields an empty string, which the checks below turn into an
                // error message.
                mServerUrl = root["url"] == null ? string.Empty : root["url"].InnerText;
                mServerVerFile = root["verfile"] == null ? string.Empty : root["verfile"].InnerText;
                mMainAppFile = root["mainapp"] == null ? string.Empty : root["mainapp"].InnerText;

                if (mServerUrl == string.Empty) throw new Exception("没有设置服务器地址");
                if (mServerVerFile == string.Empty) throw new Exception("没有设置最新版本文件地址");
                if (mMainAppFile == string.Empty) throw new Exception("没有设置启动主程序");
                if (!File.Exists(mAppMain + mMainAppFile)) throw new Exception("没有找到主程序");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Mono still shows a form closed in Load: no upgrade starts then
                this.Shown -= UpgradeForm_Shown;
                this.Close();
            }
        }

        private void UpgradeForm_Shown(object sender, EventArgs e)
        {
            StartUpgrade();
        }

        private void StopUpgrade()
        {
            btnDone.Enabled = true;
        }

        private void StartUpgrade()
        {
            lvwFileList.Items.Clear();
            // The button stays disabled until the worker completes, whether or not the downloads
            // succeeded.
            btnDone.Enabled = false;

            bwUpgrade = new BackgroundWorker();
            bwUpgrade.WorkerSupportsCancellation = true;

            bwUpgrade.DoWork += new DoWorkEventHandler(bwUpgrade_DoWork);
            bwUpgrade.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bwUpgrade_RunWorkerCompleted);

            bwUpgrade.RunWorkerAsync();
        }

        private void bwUpgrade_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            StopUpgrade();
            // Only when already up to date: the main program is launched as if the button were
            // clicked, which also closes the form.
            if (!mNeedUpgrade) btnDone_Click(sender, e);
        }

        private void bwUpgrade_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                Upgrading();
            }
            catch (Exception ex)
            {
                // Returning ends the worker normally, so RunWorkerCompleted still re-enables the
                // button; mNeedUpgrade is still true here, so nothing is launched automatically.
                MessageBox.Show(ex.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
        }

        private void Upgrading()
        {
            string downloadDir = mAppMain + "upgrade\\";
            if (!Directory.Exists(downloadDir)) Directory.CreateDirectory(downloadDir);

            // A failed download of the version file aborts the whole upgrade before any
            // comparison.
            if (!DownloadFile(mServerVerFile, downloadDir + VersionFilename))
                throw new Exception("下载服务器版本文件失败");

            // For example, server entries a.dll=2 and b.exe=1 against a local a.dll=2 with a.dll
            // present leave only b.exe=1 in the table.
            Hashtable fileList = CompareVersion(downloadDir);
            if (fileList.Count == 0)
            {
                //已经是最新版本
                mNeedUpgrade = false;
            }
            else
            {
                // 列表和下载在窗口线程上进行，下载事件也就回到窗口线程
                this.Invoke((MethodInvoker)delegate
                {
                    foreach (string fileName in fileList.Keys)
                    {
                        ListViewItem newItem = lvwFileList.Items.Add(fileName);
                        newItem.SubItems.Add(fileList[fileName].ToString());
                        newItem.SubItems.Add("等待下载");
                    }

                    mCurrentIndex = 0;
                    mDownload = true;

                    Downloading();
                });

                // Keeps the worker alive until the download chain clears mDownload, so
                // RunWorkerCompleted fires only after the last file.
                while (mDownload)
                {
                    Thread.Sleep(100);
                }
            }
        }

        private void Downloading()
        {
            // Reached after the last completion handler advances the index; clearing the flag
            // releases the waiting worker thread.
            if (mCurrentIndex >= lvwFileList.Items.Count)
            {
                mDownload = false;
                return;
            }

            string fileName = lvwFileList.Items[mCurrentIndex].Text;
            lblStatus.Text = "升级状态：" + fileName;
            pbStatus.Value = 0;

            // Files are staged under upgrade\ and copied into place only once fully downloaded.
            DownloadFileAsync(mServerUrl + fileName,
                mAppMain + "upgrade\\" + fileName);
        }

        private Hashtable CompareVersion(string downloadDir)
        {
            Hashtable fileList = new Hashtable();

            // Any exception ends the comparison and the table built so far is returned: if the
            // local version.xml cannot be loaded, every server entry is downloaded; if the server
            // file cannot be loaded, the table is empty and the program counts as up to date.
            try
            {
                XmlDocument newXml = new XmlDocument();
                newXml.Load(downloadDir + VersionFilename);

                foreach (XmlNode node in newXml.DocumentElement.ChildNodes)
                {
                    // Each child element's name is taken as a file name relative to the base
                    // directory and its text as that file's version; a repeated name keeps the
                    // last value.
                    fileList[node.Name] = node.InnerText;
                }

                XmlDocument oldXml = new XmlDocument();
                oldXml.Load(mAppMain + VersionFilename);

                foreach (XmlNode node in oldXml.DocumentElement.ChildNodes)
                {
                    if (!File.Exists(mAppMain + node.Name))
                    {
                        //文件被删除，增加
                        continue;
                    }

                    // Only exact text equality removes a file, so any other difference, including
                    // an older server version, keeps it for download.
                    if (fileList[node.Name] != null && fileList[node.Name].ToString() == node.InnerText)
                    {
                        //版本相同
                        fileList.Remove(node.Name);
                    }
                }
            }
            catch
            {
            }

            return fileList;
        }

        #region 下载方法

        private bool DownloadFile(string url, string path)
        {
            WebClient wc = new WebClient();
            try
            {
                wc.DownloadFile(url, path);
                return true;
            }
            catch
            {
                return false;
            }
            finally
            {
                wc.Dispose();
            }
        }

        private void DownloadFileAsync(string url, string path)
        {
            WebClient wc = new WebClient();
            wc.DownloadFileCompleted += new AsyncCompletedEventHandler(wc_DownloadFileCompleted);
            wc.DownloadProgressChanged += new DownloadProgressChangedEventHandler(wc_DownloadProgressChanged);
            wc.DownloadFileAsync(new Uri(url), path);
        }

        private void wc_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            lvwFileList.Items[mCurrentIndex].SubItems[2].Text = e.ProgressPercentage.ToString() + "%";
            pbStatus.Value = e.ProgressPercentage;
        }

        private void wc_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            ((WebClient)sender).Dispose();
            // A failed or cancelled download skips installation and leaves the local version
            // record unchanged, so the file is listed again on the next run.
            bool failed = e.Cancelled || e.Error != null;
            string status = failed ? "下载失败" : "下载完成";
            string fileName = lvwFileList.Items[mCurrentIndex].Text;

            if (!failed)
            {
                try
                {
                    //拷贝新版本
                    File.Copy(mAppMain + "upgrade\\" + fileName, mAppMain + fileName, true);
                    File.Delete(mAppMain + "upgrade\\" + fileName);

                    //更新本地xml
                    XmlDocument newVerDoc = new XmlDocument();
                    string verFile = mAppMain + VersionFilename;

                    // Without a local version file a new document with a files root is started and
                    // saved, holding only files installed from here on.
                    if (!File.Exists(verFile)) newVerDoc.LoadXml("<files></files>");
                    else newVerDoc.Load(verFile);

                    XmlNode root = newVerDoc.DocumentElement;
                    if (root[fileName] == null)
                    {
                        XmlNode add = newVerDoc.CreateElement(fileName);
                        // The version comes from the list's second column, which was filled from
                        // the server version file.
                        add.InnerText = lvwFileList.Items[mCurrentIndex].SubItems[1].Text;
                        root.AppendChild(add);
                    }
                    else
                    {
                        root[fileName].InnerText = lvwFileList.Items[mCurrentIndex].SubItems[1].Text;
                    }

                    newVerDoc.Save(verFile);
                }
                catch (Exception ex)
                {
                    status = "复制失败 " + ex.Message;
                }
            }

            lvwFileList.Items[mCurrentIndex].SubItems[2].Text = status;

            // Advancing and then calling Downloading chains the next file from this handler, still
            // on the window thread.
            mCurrentIndex++;
            Downloading();
        }
        #endregion


    }


}
