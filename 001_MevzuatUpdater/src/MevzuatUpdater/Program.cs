using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace MevzuatUpdater
{
    static class Program
    {
        /// <summary>
        /// "-restart" (ClientUpdater.StartEx): waits until the program that started it has ended,
        /// then starts PriroTia.exe from its own folder again. The new start deletes this file
        /// (WaitUpdaterForm).
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            if (args.Length == 0 || args[0] != "-restart")
                return;

            while (Process.GetProcessesByName("PriroTia").Length > 0)
                Thread.Sleep(500);

            Process.Start(Path.Combine(Application.StartupPath, "PriroTia.exe"));
        }
    }
}
