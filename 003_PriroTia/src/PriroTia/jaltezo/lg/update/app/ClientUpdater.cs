using System;
using System.Linq;
using System.Text;
using PriroTia.jaltezo.lg.sys;
using PriroTia.jaltezo.io.data.log;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.IO;

namespace PriroTia.jaltezo.lg.update.app
{
    class ClientUpdater
    {

        [DllImport("shell32.dll")]
        static extern IntPtr ShellExecute(IntPtr hwnd, string oper, string file,
                                          string param, string dir, int showstyle);



        /// <summary>
        /// The updater's length is stored as 9 ASCII decimal digits at the very end of the
        /// executable, for example "000012345" for 12345 bytes. Leading zeros are trimmed before
        /// parsing.
        /// </summary>
        private static int GetUpdaterBlockLength(byte[] buffer)
        {
            int length = -1;
            if (buffer==null||buffer.Length<9)
            {
                return -1;
            }
            //mevzupdate stream length at the end block 9 bytes
            string strlen = Encoding.ASCII.GetString(buffer, 0, 9);

            try
            {
                // All zeros trims to "", which fails to parse and returns -1, so a zero length
                // counts as "no updater".
                length = int.Parse(strlen.TrimStart('0'));
            }
            catch
            {
                return -1;
            }

            return length;
        }

        //updater extractor
        private static bool ExtractUpdater(bool invokeAfterExtract, string argument="mvzraise")
        {          
            bool result = true;
            //temp path
            string tmpPath = System.IO.Path.GetTempPath();

            //filestream
            FileStream fs = null;

            //new file stream
            FileStream nfs;

            //mevzupdate is block length 

            byte[] buffer = new byte[2048];

            int mvpdsize;

            int reading = 0;
            int blockSize = 0;

            //try to open for reading
            try
            {
                fs = new FileStream(Program.ApplicationPath, FileMode.Open, FileAccess.Read);
            }
            catch
            {
                SystemFeedbackDispatcher.DeliverMessage("Updater could not extracted");
                return false;
            }

            //seek backwards 9 bytes
            fs.Seek(fs.Length - 9, SeekOrigin.Begin);

            //read 9 bytes
            fs.Read(buffer, 0, 9);

            mvpdsize = GetUpdaterBlockLength(buffer);

            if (mvpdsize == -1)
            {
                // Without a length block nothing is extracted and nothing is launched. The
                // hidden-attribute step below still runs against the target path.
                result = invokeAfterExtract=false;
            }
            else
            { 

                //seek back at the from end file length +9 backwards 
                fs.Seek(fs.Length - (mvpdsize + 9), SeekOrigin.Begin);

                blockSize = (mvpdsize < buffer.Length) ? mvpdsize : buffer.Length;

                // CreateNew throws if mevzupdate.exe is already in the folder.
                nfs = new FileStream(Program.ApplicationDirectory + "\\mevzupdate.exe",
                    FileMode.CreateNew, FileAccess.Write);

                //extract to application dir
                while (mvpdsize > 0)
                {
                    reading = fs.Read(buffer, 0, blockSize);

                    nfs.Write(buffer, 0, reading);

                    // If Read returns 0 before size reaches 0, the loop never ends.
                    mvpdsize -= reading;

                    blockSize = (mvpdsize < buffer.Length) ? mvpdsize : buffer.Length;
                }
                //close
                nfs.Close();
                nfs.Dispose();

            }

            //close updater sources
            fs.Close();
            fs.Dispose();

            //hide
            File.SetAttributes(Program.ApplicationDirectory + "\\mevzupdate.exe", FileAttributes.Hidden);

            if (invokeAfterExtract)
            {
                Process.Start(Program.ApplicationDirectory + "\\mevzupdate.exe", argument);
            }

            return result;
        }

        //start updater
        public static bool Start()
        {

            if (ExtractUpdater(true))
            {
                //exit
                SingleInstance.End();
                // The process exits only after the extracted updater has been started. Start and
                // StartEx return false only when extraction fails.
                System.Environment.Exit(0);
            }
            return false;
        }

        public static bool StartEx(string arg)
        {
            if (ExtractUpdater(true,arg))
            {
                //exit
                SingleInstance.End();
                System.Environment.Exit(0);
            }
            return false;
        }
    }
}
