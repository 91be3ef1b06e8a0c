/*
 * Starts the upgrade by passing the first command-line argument to UpgradeManager and calling
 * Update.
 */
using System;

namespace AppUpgrade.Client
{
    static class Program
    {
        /// <summary>
        /// AppUpgrade.Client.exe 主程序进程名
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            new UpgradeManager(args[0]).Update();
        }
    }
}
