using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Reflection;
using ClsLib.AutoUpgrade;
using Xunit;

namespace MeldeBex.Tests
{
    /// The version check against the update server stand-in (stubs/update, served under /update/).
    public class UpgradeTests
    {
        const string ServerVersions = "http://localhost:18080/update/version.xml";
        const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance;

        /// CheckUpgrade (MeldeBex) and UpgradeForm (AutoUpgrade) each compare the server's versions with dir's.
        static string[] ChangedFiles(string dir)
        {
            typeof(CheckUpgrade).GetField("mainPath", Private).SetValue(null, dir);
            string[] names = Names((Hashtable)typeof(CheckUpgrade).GetMethod("CompareVersion", Private).Invoke(null, new object[] { ServerVersions }));

            string downloaded = dir + "upgrade" + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(downloaded);
            new WebClient().DownloadFile(ServerVersions, downloaded + "version.xml");
            using (UpgradeForm form = new UpgradeForm())
            {
                typeof(UpgradeForm).GetField("mAppMain", Private).SetValue(form, dir);
                Assert.Equal(names, Names((Hashtable)typeof(UpgradeForm).GetMethod("CompareVersion", Private).Invoke(form, new object[] { downloaded })));
            }
            return names;
        }

        static string[] Names(Hashtable changed)
        {
            string[] names = new string[changed.Count];
            changed.Keys.CopyTo(names, 0);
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
            Assert.Empty(ChangedFiles(dir));

            File.Delete(dir + "AutoUpgrade.exe");
            File.WriteAllText(dir + "version.xml",
                "<files><MeldeBex.exe>1.0</MeldeBex.exe><AutoUpgrade.exe>1.0</AutoUpgrade.exe><readme.txt>1.0</readme.txt></files>");
            Assert.Equal(new[] { "AutoUpgrade.exe", "news.txt", "readme.txt" }, ChangedFiles(dir));
        }
    }
}
