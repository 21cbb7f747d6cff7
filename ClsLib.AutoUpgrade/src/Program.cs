/*
 * Starts the upgrade program on an STA main thread, turning on visual styles and then running
 * UpgradeForm until it closes.
 */
using System;
using System.Windows.Forms;

namespace ClsLib.AutoUpgrade
{
    static class Program
    {
        /// <summary>
        /// 升级程序入口
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new UpgradeForm());
        }
    }
}
