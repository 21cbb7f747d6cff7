/*
 * Checks whether the THUNDERAGENTLib download agent is present and queues photos to it. Installed
 * walks the CLSIDs under the current user's extension settings and reads each class's default
 * value. At the first class that names the agent, it returns whether that class's InprocServer32
 * file exists. AddTask skips photos that dal_photo.hasPhoto reports, queues the rest, records each
 * through BaseDAL and commits the batch once.
 */
using System;
using System.Collections.Generic;
using Microsoft.Win32;
using System.IO;

namespace MeldeBex
{
    public class Helper_Thunder
    {
        public Helper_Thunder()
        {
        }

        /// <summary>
        /// 是否安装迅雷
        /// </summary>
        /// <returns></returns>
        public static bool Installed()
        {
            RegistryKey reg = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Ext\Settings");
            if (reg == null)
                return false;

            foreach (string name in reg.GetSubKeyNames())
            {
                RegistryKey CLSID_reg = Registry.ClassesRoot.OpenSubKey(string.Format(@"CLSID\{0}", name));
                try
                {
                    // A CLSID with no class key or no default value throws here, and the empty
                    // catch moves on to the next name.
                    string value = CLSID_reg.GetValue(string.Empty).ToString();
                    if (value.IndexOf("ThunderAtOnce") >= 0 || value.IndexOf("迅雷下载") >= 0)
                    {
                        string path = CLSID_reg.OpenSubKey("InprocServer32").GetValue(string.Empty).ToString();
                        if (File.Exists(path))
                            return true;
                        return false;
                    }
                }
                catch { }
            }

            return false;
        }

        /// <summary>
        /// 加入迅雷任务
        /// </summary>
        /// <param name="photo"></param>
        public static void AddTask(List<mod_photo_item> photo)
        {
            THUNDERAGENTLib.AgentClass thunder = new THUNDERAGENTLib.AgentClass();

            foreach (mod_photo_item item in photo)
            {
                if (dal_photo.hasPhoto(item))
                    continue;

                // "D:\Albums\Trip\a.jpg" gives the file name "a.jpg" and the folder
                // "D:\Albums\Trip\" with its trailing backslash.
                int pos_start = item.p_filename.LastIndexOf('\\');
                thunder.AddTask(item.p_photo,
                    item.p_filename.Substring(pos_start + 1),
                    item.p_filename.Substring(0, pos_start + 1),
                    string.Empty, string.Empty, 1, 0, 1);

                // The photo is recorded as soon as it is queued, so later calls skip it.
                BaseDAL<mod_photo_item>.addOne(item);
            }

            thunder.CommitTasks();
        }
    }
}
