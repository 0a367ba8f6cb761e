using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using PriroTia.jaltezo.io.data.log;

namespace PriroTia.jaltezo.lg.sys
{
    /// <summary>
    /// Keeps one running copy per user and program folder (the settings, database and licence
    /// files live beside the program, so a copy in another folder is another installation). The
    /// first copy listens on a 127.0.0.1 port made from the instance name, the user name and the
    /// folder (a listening port can be held by one process only, on Windows and under Mono alike).
    /// A later copy finds the port taken, tells the first one and ends itself inside Begin.
    /// </summary>
    public static class SingleInstance
    {
        private const int PORT_BASE = 20000;
        private const int PORT_RANGE = 12000;
        private const int TALK_TIMEOUT = 3000;

        private const string CMD_OPENED = "OPENED";
        private const string CMD_PROBE = "PROBE";
        private const string ANSWER = "OK";

        private static TcpListener listener = null;
        private static string instanceKey = null;

        /// <summary>
        /// True: a later copy only ends itself. False: it first tells the running copy, which
        /// raises OnNewInstanceOpened.
        /// </summary>
        public static bool OnlyPreventNewInstance { get; set; }

        /// <summary>
        /// Raised in the first copy, on its listening thread, each time a later copy starts.
        /// </summary>
        public static event NewInstanceOpenedEventHandler OnNewInstanceOpened;

        /// <summary>
        /// Returns only in the first copy. A later copy exits here with code 0. When the port is
        /// held by something that does not answer as this program, the copy runs unguarded.
        /// </summary>
        public static void Begin(string name)
        {
            string folder = Path.GetFullPath(AppDomain.CurrentDomain.BaseDirectory)
                                .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            instanceKey = name + "|" + Environment.UserName + "|" + folder.ToLowerInvariant();
            int port = MakePort(instanceKey);

            TcpListener l = new TcpListener(IPAddress.Loopback, port);
            l.ExclusiveAddressUse = true;

            try
            {
                l.Start();
            }
            catch (SocketException)
            {
                l = null;
            }

            if (l != null)
            {
                listener = l;
                Thread t = new Thread(ListenerWorker);
                t.IsBackground = true;
                t.Name = "SingleInstance";
                t.Start(l);
                return;
            }

            if (TellRunningInstance(port, OnlyPreventNewInstance ? CMD_PROBE : CMD_OPENED))
            {
                Log.Info("Another instance is running. Exiting");
                Environment.Exit(0);
            }

            Log.Warning("Single instance port {0} is held by another program. Running without instance guard", port);
        }

        /// <summary>
        /// Frees the port, so a copy started after this runs as the first one.
        /// </summary>
        public static void End()
        {
            TcpListener l = listener;
            listener = null;

            if (l != null)
                l.Stop();
        }

        /// <summary>
        /// FNV-1a over the UTF-8 bytes, so the port is the same in every process and runtime.
        /// </summary>
        private static int MakePort(string key)
        {
            uint hash = 2166136261;
            foreach (byte b in Encoding.UTF8.GetBytes(key))
            {
                hash ^= b;
                hash *= 16777619;
            }
            return PORT_BASE + (int)(hash % PORT_RANGE);
        }

        /// <summary>
        /// Sends the key and the command, one line each; true when the listener answers OK.
        /// </summary>
        private static bool TellRunningInstance(int port, string command)
        {
            try
            {
                using (TcpClient client = new TcpClient())
                {
                    client.ReceiveTimeout = TALK_TIMEOUT;
                    client.SendTimeout = TALK_TIMEOUT;
                    client.Connect(IPAddress.Loopback, port);

                    NetworkStream ns = client.GetStream();
                    StreamWriter writer = new StreamWriter(ns, new UTF8Encoding(false));
                    StreamReader reader = new StreamReader(ns, Encoding.UTF8);

                    writer.Write(instanceKey + "\n" + command + "\n");
                    writer.Flush();

                    return reader.ReadLine() == ANSWER;
                }
            }
            catch (Exception ex)
            {
                Log.Warning("Single instance signal failed: {0}", ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Answers each caller that sends this instance's key; ends when End stops the listener.
        /// </summary>
        private static void ListenerWorker(object arg)
        {
            TcpListener l = (TcpListener)arg;

            while (true)
            {
                TcpClient client;
                try
                {
                    client = l.AcceptTcpClient();
                }
                catch
                {
                    break;
                }

                string command = null;
                try
                {
                    using (client)
                    {
                        client.ReceiveTimeout = TALK_TIMEOUT;
                        client.SendTimeout = TALK_TIMEOUT;

                        NetworkStream ns = client.GetStream();
                        StreamReader reader = new StreamReader(ns, Encoding.UTF8);
                        StreamWriter writer = new StreamWriter(ns, new UTF8Encoding(false));

                        if (reader.ReadLine() != instanceKey)
                            continue;

                        command = reader.ReadLine();

                        writer.Write(ANSWER + "\n");
                        writer.Flush();

                        // Waits for the caller to close first: the side that closes first keeps
                        // the port in TIME_WAIT, and on this side that would stop a later first
                        // copy from listening on it for a minute.
                        ns.Read(new byte[1], 0, 1);
                    }
                }
                catch (Exception ex)
                {
                    Log.Warning("Single instance listener: {0}", ex.Message);
                    continue;
                }

                if (command == CMD_OPENED && OnNewInstanceOpened != null)
                    OnNewInstanceOpened();
            }
        }
    }
}
