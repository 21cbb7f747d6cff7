/*
 * Shows the local drives and folders in a WinForms TreeView under one root node, loads folders
 * lazily, and maps between nodes and file system paths. CreateShellTree attaches the expand,
 * collapse and select handlers, then builds the root and drive nodes. Each expand reloads the
 * subfolders of the expanding node's children, so a node's subfolders are already loaded when it
 * is shown. The static CurrentNode is set when the tree is built and on each selection, and it
 * backs CurrentPath: the getter turns the node's FullPath into a path with CorrectPath, and the
 * setter walks the tree to select a path. CreateShellTree must run before CurrentPath is used.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;

namespace MeldeBex
{
    /// 目录树帮助类
    public class Helper_Shell
    {
        // Constants
        private const string ROOT_TITLE = "我的电脑";

        /// <summary>
        /// Has the same signature as TreeViewEventHandler, so tv_AfterSelect can pass its sender
        /// and arguments through unchanged.
        /// </summary>
        public delegate void NodeSelected(object sender, TreeViewEventArgs e);
        /// <summary>
        /// Holds one callback only: SetNotify replaces it, and null means selections are not
        /// forwarded.
        /// </summary>
        public static NodeSelected NodeSelectedNotify = null;
        /// <summary>
        /// Static and shared by every tree set up here: GetDrive sets it to the root node and
        /// tv_AfterSelect to each selected node. It is null until CreateShellTree has run, and
        /// CurrentPath reads it, so it must be set first.
        /// </summary>
        public static TreeNode CurrentNode;

        /// <summary>
        /// 创建目录树
        /// </summary>
        /// <param name="tv"></param>
        public static void CreateShellTree(TreeView tv)
        {
            // The handlers keep no state per tree apart from CurrentNode and NodeSelectedNotify,
            // which all trees set up here share.
            tv.BeforeExpand += new TreeViewCancelEventHandler(tv_BeforeExpand);
            tv.AfterExpand += new TreeViewEventHandler(tv_AfterExpand);
            tv.AfterCollapse += new TreeViewEventHandler(tv_AfterCollapse);
            tv.AfterSelect += new TreeViewEventHandler(tv_AfterSelect);

            GetDrive(tv);
        }

        /// <summary>
        /// 设置事件通知回调
        /// </summary>
        /// <param name="handle"></param>
        public static void SetNotify(NodeSelected handle)
        {
            // Replaces any earlier callback; passing null turns forwarding off.
            NodeSelectedNotify = handle;
        }

        /// <summary>
        /// 获取当前路径
        /// </summary>
        public static string CurrentPath
        {
            get
            {
                // The root node gives an empty string and a drive node gives its root. A folder
                // node gives its full path, e.g. "我的电脑\本地磁盘 (C:)\Photos" gives "C:\Photos".
                return CorrectPath(CurrentNode.FullPath);
            }
            set
            {
                // The tree is found through CurrentNode, so the setter needs a node to have been
                // built or selected first.
                TreeView tv = CurrentNode.TreeView;

                // A path that does not exist leaves the selection as it is, and so does any later
                // step that finds no matching node.
                if (!Directory.Exists(value))
                    return;

                DirectoryInfo dif = new DirectoryInfo(value);

                // Drive nodes are found by the "(C:)" suffix in their text, as built in GetDrive
                // ("(/)" for a root of one character).
                string driveText = string.Format("({0})", dif.Root.Name.Substring(0, Math.Min(2, dif.Root.Name.Length)).ToUpper());
                bool  bFound = false;
                // Nodes[0] is the root built by GetDrive, and its children are the drive nodes
                // searched below.
                TreeNode tn = tv.Nodes[0];
                tn.Expand();
                for (int i = 0; i < tn.Nodes.Count; i++)
                {
                    if (tn.Nodes[i].Text.IndexOf(driveText) >= 0)
                    {
                        tn = tn.Nodes[i];
                        bFound = true;
                        break;
                    }
                }

                if (!bFound)
                    return;

                // The folders below the drive's root, already matched.
                string[] folders = value.Substring(dif.Root.Name.Length).Split(new char[] { '\\', '/' }, 
                    StringSplitOptions.RemoveEmptyEntries);

                // Each node is expanded first so its children are loaded before the search.
                for (int i = 0; i < folders.Length; i++)
                {
                    tn.Expand();
                    bFound = false;

                    foreach (TreeNode n in tn.Nodes)
                    {
                        // Folder names are matched ignoring case, so "photos" finds the node
                        // "Photos"; the first matching sibling wins.
                        if (string.Compare(folders[i], n.Text, true) == 0)
                        {
                            bFound = true;
                            tn = n;
                            break;
                        }
                    }

                    if (!bFound)
                        return;
                }

                // Setting SelectedNode raises AfterSelect, which updates CurrentNode and calls the
                // notify callback. EnsureVisible then expands the ancestors and scrolls so the
                // node is in view.
                tv.SelectedNode = tn;
                tn.EnsureVisible();
            }
        }

        /// <summary>
        /// 收缩时变为close的目录icon
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void tv_AfterCollapse(object sender, TreeViewEventArgs e)
        {
            // Tag is set only on the root ("root") and on drive nodes ("drive"), so only folder
            // nodes swap icons, and recycle-bin folders keep their "Recycle" icon.
            if (e.Node.Tag != null || e.Node.ImageKey == "Recycle")
                return;

            e.Node.ImageKey = "FolderClose";
            e.Node.SelectedImageKey = "FolderClose";
        }

        /// <summary>
        /// 展开时变为open的目录icon
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void tv_AfterExpand(object sender, TreeViewEventArgs e)
        {
            if (e.Node.Tag != null || e.Node.ImageKey == "Recycle")
                return;

            e.Node.ImageKey = "FolderOpen";
            e.Node.SelectedImageKey = "FolderOpen";
        }

        /// <summary>
        /// 展开事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void tv_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            // Reloading each child one level deeper makes it show an expand sign only if it has
            // subfolders. AddDirectories clears first, so expanding again refreshes from disk.
            // BeginUpdate and EndUpdate hold back redrawing while the nodes are replaced.
            TreeView tvFolder = (TreeView)sender;
            tvFolder.BeginUpdate();

            foreach (TreeNode node in e.Node.Nodes)
            {
                AddDirectories(node);
            }

            tvFolder.EndUpdate();
        }

        /// <summary>
        /// 选择改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void tv_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (e.Node.Text == ROOT_TITLE)
            {
                CurrentNode = e.Node;
            }
            else
            {
                CurrentNode = e.Node;
            }

            // CurrentNode is updated before the callback runs, so a callback that reads
            // CurrentPath sees the newly selected node.
            if (NodeSelectedNotify!=null)
                NodeSelectedNotify(sender, e);
        }

        /// <summary>
        /// 创建treenode
        /// </summary>
        /// <param name="nodeTxt"></param>
        /// <param name="imgKey"></param>
        /// <returns></returns>
        private static TreeNode CreateTreeNode(string nodeTxt, string imgKey)
        {
            TreeNode node = new TreeNode(nodeTxt);
            node.ImageKey = imgKey;
            // Using the same key for the selected image keeps the icon unchanged when the node is
            // selected.
            node.SelectedImageKey = imgKey;

            return node;
        }

        /// <summary>
        /// 获取驱动器列表
        /// </summary>
        /// <param name="tvFolder"></param>
        private static void GetDrive(TreeView tvFolder)
        {
            tvFolder.BeginUpdate();
            // Clearing first makes a repeated call rebuild the tree instead of adding a second
            // root.
            tvFolder.Nodes.Clear();

            // Create root node
            TreeNode nodeRoot = CreateTreeNode(ROOT_TITLE, "MyComputer");
            // The non-null Tag keeps the root's icon fixed in the expand and collapse handlers.
            nodeRoot.Tag = "root";

            tvFolder.Nodes.Add(nodeRoot);
            tvFolder.SelectedNode = nodeRoot;
            // Set here as well, so CurrentNode holds the root as soon as the tree is built.
            CurrentNode = nodeRoot; 

            try
            {
                // Create drive sub nodes
                foreach (DriveInfo drive in DriveInfo.GetDrives())
                {
                    string nodeTxt = string.Empty, imgKey = string.Empty;
                    int n = 0;

                    try
                    {
                        // Reading VolumeLabel can throw, for example for a drive with no disk
                        // inserted. The catch sets n to 0, so the type's default name is used
                        // instead.
                        n = drive.VolumeLabel.Length;
                    }
                    catch { n = 0; }

                    // Drive types not listed here, such as Ram or NoRootDirectory, leave nodeTxt
                    // and imgKey empty; the lines below fill them with the label and
                    // "DriveUnknown".
                    switch (drive.DriveType)
                    {
                        case DriveType.Removable:
                            nodeTxt = n == 0 ? "可移动磁盘" : drive.VolumeLabel;
                            imgKey = "DriveRemovable";
                            break;
                        case DriveType.Fixed:
                            nodeTxt = n == 0 ? "本地磁盘" : drive.VolumeLabel;
                            imgKey = "DriveFixed";
                            break;
                        case DriveType.Network:
                            nodeTxt = n == 0 ? "网络驱动器" : drive.VolumeLabel;
                            imgKey = "DriveNetwork";
                            break;
                        case DriveType.CDRom:
                            nodeTxt = n == 0 ? "DVD 驱动器" : drive.VolumeLabel;
                            imgKey = "DriveCDRom";
                            break;
                    }
                    if (nodeTxt == string.Empty)
                        nodeTxt = drive.VolumeLabel;
                    // The drive letter in parentheses is what CorrectPath and the CurrentPath
                    // setter look for. A fixed drive "c:\" with no label becomes "本地磁盘 (C:)".
                    nodeTxt = string.Format("{0} ({1})", nodeTxt, drive.Name.ToUpper().Substring(0, Math.Min(2, drive.Name.Length)));
                    if (imgKey == string.Empty)
                        imgKey = "DriveUnknown";
                       

                    TreeNode node = CreateTreeNode(nodeTxt, imgKey);
                    node.Tag = "drive";

                    nodeRoot.Nodes.Add(node);

                    // Each drive's top-level folders are loaded now so the drive shows an expand
                    // sign; deeper levels come from tv_BeforeExpand.
                    AddDirectories(node);
                }
            }
            catch (IOException e)
            {
                // An IOException while listing drives ends the loop. Drives already added stay in
                // the tree, and the message is shown through Utils.MessageBox_Error.
                Utils.MessageBox_Error(e.Message);
            }

            tvFolder.EndUpdate();

            // Expand the root node
            nodeRoot.Expand();
        }

        /// <summary>
        /// 转换为正确的路径
        /// </summary>
        /// <param name="strPath"></param>
        /// <returns></returns>
        private static string CorrectPath(string strPath)
        {
            // The root node's FullPath is just the title, so it has no file system path.
            if (strPath.Length <= ROOT_TITLE.Length)
                return string.Empty;

            // Drops the title and the separator after it, e.g. "我的电脑\本地磁盘 (C:)\Photos" becomes
            // "本地磁盘 (C:)\Photos".
            strPath = strPath.Remove(0, ROOT_TITLE.Length + 1);
           
            // This branch handles a drive node itself, whose text ends in ":)" as in
            // "本地磁盘 (C:)", and gives its root "C:\".
            if (strPath.Substring(strPath.Length - 2, 1) == ":")
            {
                strPath = strPath.Substring(strPath.Length - 3, 2) + @"\";
            }
            else
            {
                // The drive text ends at the first ")" that ends the path or is followed by "\",
                // and its drive is in the last "(" before that, whatever the label holds.
                int pos_end = (strPath + "\\").IndexOf(")\\") + 1;
                // For "本地磁盘 (C:)\Photos", ")\" is found at index 8, so pos_end is 9. The last "("
                // before it is at 5, so pos_start is 6 and the drive part is the 2 characters
                // "C:".
                int pos_start = strPath.LastIndexOf("(", pos_end - 1) + 1;
                // For example, "本地磁盘 (C:)\Photos" becomes "C:" + "\Photos" = "C:\Photos", and
                // "/ (/)\tmp" becomes "/tmp", and the bare "/ (/)" gives "/".
                strPath = (strPath.Substring(pos_start, pos_end - pos_start - 1) + strPath.Substring(pos_end, strPath.Length - pos_end)).Replace("/\\", "/");
            }

            return strPath;
        }

        /// <summary>
        /// 添加子目录
        /// </summary>
        /// <param name="tn"></param>
        private static void AddDirectories(TreeNode tn)
        {
            // Clearing first lets the node be reloaded on every expand without duplicate children.
            tn.Nodes.Clear();

            string strPath = tn.FullPath;
            // The path is rebuilt from node texts, so it relies on folder node texts being the
            // folder names and on drive texts ending in the "(C:)" form.
            strPath = CorrectPath(strPath);

            string[] colDirs;
            // A folder that cannot be listed, for example because access is denied, ends up with
            // no child nodes and no error shown.
            try { colDirs = Directory.GetDirectories(strPath); }
            catch { return; }

            foreach (string strDir in colDirs)
            {
                string strSubDirName = Path.GetFileName(strDir);

                // These names get the "Recycle" icon, which the expand and collapse handlers leave
                // in place; the comparison is case-sensitive, hence the two spellings.
                if (strSubDirName == "RECYCLER" || strSubDirName == "RECYCLED" || strSubDirName == "Recycled")
                {
                    tn.Nodes.Add(CreateTreeNode(strSubDirName, "Recycle"));
                }
                else
                {
                    tn.Nodes.Add(CreateTreeNode(strSubDirName, "FolderClose"));
                }
            }
        }
    }
}
