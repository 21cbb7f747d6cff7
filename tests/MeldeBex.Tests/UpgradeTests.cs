/*
 * Checks the upgrade path against a local HTTP server on port 18080 that serves version.xml and
 * the files under /update/. ChangedFiles runs both version comparisons, the main program's
 * CheckUpgrade and the upgrader's UpgradeForm, on one folder and requires them to agree. The
 * second test shows the form and pumps the work it posts until the file list is filled and the
 * done button is enabled. It then checks the downloaded file against the server and confirms that
 * nothing is left to change. Private members are reached by reflection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ClsLib.AutoUpgrade;
using Xunit;

namespace MeldeBex.Tests
{
    /// The version check and the upgrade against the update server stand-in (stubs/update, served under /update/).
    public class UpgradeTests
    {
        const string ServerVersions = "http://localhost:18080/update/version.xml";
        /// <summary>
        /// One flag set covers both static and instance members, so it serves the static
        /// CheckUpgrade members and the form's fields alike.
        /// </summary>
        const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance;

        /// CheckUpgrade (MeldeBex) and UpgradeForm (AutoUpgrade) each compare the server's versions with dir's.
        static string[] ChangedFiles(string dir)
        {
            // mainPath is static, so it stays pointed at dir for any later CheckUpgrade call in
            // the process.
            typeof(CheckUpgrade).GetField("mainPath", Private).SetValue(null, dir);
            string[] names = Names((Hashtable)typeof(CheckUpgrade).GetMethod("CompareVersion", Private).Invoke(null, new object[] { ServerVersions }));

            // The form compares against a version.xml in an upgrade subfolder, so the server's
            // list is downloaded there first.
            string downloaded = dir + "upgrade" + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(downloaded);
            new WebClient().DownloadFile(ServerVersions, downloaded + "version.xml");
            using (UpgradeForm form = new UpgradeForm())
            {
                typeof(UpgradeForm).GetField("mAppMain", Private).SetValue(form, dir);
                // The form must name the same files as CheckUpgrade; the sorted names are returned
                // for the caller's assertions.
                Assert.Equal(names, Names((Hashtable)typeof(UpgradeForm).GetMethod("CompareVersion", Private).Invoke(form, new object[] { downloaded })));
            }
            return names;
        }

        /// Work posted to the window's thread, run there in turn with the window's messages, as
        /// Application.Run does (the test's other windows may live on other threads)
        class WindowThreadWork : SynchronizationContext
        {
            /// <summary>
            /// Callbacks posted from worker threads wait here until Run takes them on the test
            /// thread; the lock guards the queue between those threads.
            /// </summary>
            readonly Queue<KeyValuePair<SendOrPostCallback, object>> posted = new Queue<KeyValuePair<SendOrPostCallback, object>>();

            public override void Post(SendOrPostCallback d, object state)
            {
                lock (posted) posted.Enqueue(new KeyValuePair<SendOrPostCallback, object>(d, state));
            }

            public void Run()
            {
                // Window messages are handled first, then queued callbacks one at a time. The lock
                // is released before each callback runs, so a callback can post more work, and
                // this loop runs that too before returning on an empty queue.
                Application.DoEvents();
                while (true)
                {
                    KeyValuePair<SendOrPostCallback, object> next;
                    lock (posted)
                    {
                        if (posted.Count == 0) return;
                        next = posted.Dequeue();
                    }
                    next.Key(next.Value);
                }
            }
        }

        static string[] Names(Hashtable changed)
        {
            string[] names = new string[changed.Count];
            changed.Keys.CopyTo(names, 0);
            // Hashtable key order is unspecified, so names are sorted ordinally before they are
            // compared as arrays.
            Array.Sort(names, StringComparer.Ordinal);
            return names;
        }

        [Fact]
        public void ChangedFilesAreTheNewerTheMissingAndTheUnlisted()
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(dir);
            foreach (string name in new[] { "MeldeBex.exe", "AutoUpgrade.exe", "readme.txt", "news.txt" })
                File.WriteAllText(dir + name, "x");
            File.WriteAllText(dir + "version.xml",
                "<files><MeldeBex.exe>1.0</MeldeBex.exe><AutoUpgrade.exe>1.0</AutoUpgrade.exe><readme.txt>1.1</readme.txt><news.txt>1.1</news.txt></files>");
            // With every file present and the local versions no older than the server's, nothing
            // is expected to change.
            Assert.Empty(ChangedFiles(dir));

            File.Delete(dir + "AutoUpgrade.exe");
            File.WriteAllText(dir + "version.xml",
                "<files><MeldeBex.exe>1.0</MeldeBex.exe><AutoUpgrade.exe>1.0</AutoUpgrade.exe><readme.txt>1.0</readme.txt></files>");
            // Now AutoUpgrade.exe is missing, readme.txt is at 1.0 and news.txt is unlisted, so
            // all three are expected; MeldeBex.exe is not.
            Assert.Equal(new[] { "AutoUpgrade.exe", "news.txt", "readme.txt" }, ChangedFiles(dir));
        }

        [Fact]
        public void UpgradeListsDownloadsCopiesAndRecordsEachChangedFileOnTheWindowsOwnThread()
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(dir);
            // server.xml tells the form the update address, the version list and the main
            // program's name.
            File.WriteAllText(dir + "server.xml", "<server><url>http://localhost:18080/update/</url>" +
                "<verfile>" + ServerVersions + "</verfile><mainapp>MeldeBex.exe</mainapp></server>");
            foreach (string name in new[] { "MeldeBex.exe", "AutoUpgrade.exe", "readme.txt" })
                File.WriteAllText(dir + name, "x");
            // news.txt is unlisted and readme.txt is at 1.0, so the form should find these two
            // files to fetch.
            File.WriteAllText(dir + "version.xml",
                "<files><MeldeBex.exe>1.0</MeldeBex.exe><AutoUpgrade.exe>1.0</AutoUpgrade.exe><readme.txt>1.0</readme.txt></files>");
            // a control touched from a thread other than its own throws
            SynchronizationContext context = SynchronizationContext.Current;
            Control.CheckForIllegalCrossThreadCalls = true;
            try
            {
                using (UpgradeForm form = new UpgradeForm())
                {
                    typeof(UpgradeForm).GetField("mAppMain", Private).SetValue(form, dir);
                    Button done = (Button)typeof(UpgradeForm).GetField("btnDone", Private).GetValue(form);
                    ListView files = (ListView)typeof(UpgradeForm).GetField("lvwFileList", Private).GetValue(form);
                    WindowThreadWork work = new WindowThreadWork();
                    // Work the form posts through the current context is queued in
                    // WindowThreadWork and run on this thread by work.Run.
                    SynchronizationContext.SetSynchronizationContext(work);
                    form.Show();
                    // Polls up to 200 times at 50 ms, about ten seconds, until items exist and the
                    // done button is enabled.
                    for (int i = 0; i < 200 && (files.Items.Count == 0 || !done.Enabled); i++)
                    {
                        work.Run();
                        Thread.Sleep(50);
                    }
                    Assert.Equal(2, files.Items.Count);
                    foreach (ListViewItem item in files.Items)
                        Assert.Equal("下载完成", item.SubItems[2].Text);
                }
            }
            finally
            {
                // Both process-wide settings are restored, so other tests run without cross-thread
                // checks or this context.
                Control.CheckForIllegalCrossThreadCalls = false;
                SynchronizationContext.SetSynchronizationContext(context);
            }
            // The local copy must match the server's, and a fresh comparison finding nothing shows
            // version.xml was updated as well.
            Assert.Equal(new WebClient().DownloadString("http://localhost:18080/update/news.txt"), File.ReadAllText(dir + "news.txt"));
            Assert.Empty(ChangedFiles(dir));
        }
    }
}
