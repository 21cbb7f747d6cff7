/*
 * Opens the main window, but first starts the upgrade check unless the first argument is
 * -noupgrade.
 */
using System;
using System.Windows.Forms;
using ClsLib.AutoUpgrade;

namespace MeldeBex
{
    static class Program
    {
        /// <summary>
        /// 程序入口，-noupgrade 时不检查新版本（升级程序重启时使用）
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            if (args.Length == 0 || args[0] != "-noupgrade")
                CheckUpgrade.CheckItAsync();

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form1());
        }
    }
}
