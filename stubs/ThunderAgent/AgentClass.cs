// Stand-in for the download agent's COM interop class (THUNDERAGENTLib.AgentClass), which can't
// be had here. It downloads each committed task into its folder and file name itself.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;

namespace THUNDERAGENTLib
{
    public class AgentClass
    {
        private List<string[]> tasks = new List<string[]>();

        public void AddTask(string url, string fileName, string path, string comments, string refUrl,
            int startMode, int onlyFromOrigin, int originThreadCount)
        {
            tasks.Add(new string[] { url, path, fileName });
        }

        public void CommitTasks()
        {
            using (WebClient wc = new WebClient())
            {
                foreach (string[] task in tasks)
                {
                    Directory.CreateDirectory(task[1]);
                    wc.DownloadFile(task[0], Path.Combine(task[1], task[2]));
                }
            }
            tasks.Clear();
        }
    }
}
