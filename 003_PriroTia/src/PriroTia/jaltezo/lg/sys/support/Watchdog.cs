/*
 * Static timer state shared by all callers. Start launches a worker thread that waits on
 * timerBlocker until a Begin call sets it. The worker then sleeps one interval and advances
 * workingGroup, wrapping to 0 at groupPeak. Begin records the calling thread and state, and raises
 * groupPeak to the group its duration falls into. TimerTickInterval can be changed only while the
 * worker thread is not alive.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace PriroTia.jaltezo.lg.sys.support
{
    class Watchdog
    {
        static Thread timerWorker;
        static ManualResetEvent timerBlocker;

        /// <summary>
        /// Milliseconds per tick; also the divisor for group ids in Begin.
        /// </summary>
        static int timerInterval = 100;
        static int groupPeak = 0;
        static int workingGroup = 0; 

        static object syncher = new object();
        static Dictionary<int, List<WatchdogObject>> items = new Dictionary<int, List<WatchdogObject>>();

        static Watchdog()
        {
            timerBlocker = new ManualResetEvent(false);
        }

        private class WatchdogObject
        {
            public System.Runtime.Remoting.Contexts.Context threadContext;
            public int threadId;
            public Object userState;
            public int aotMs;
        }

        /// <summary>
        /// True while the worker thread lives, whether it is executing, sleeping or waiting.
        /// </summary>
        private static bool IsOnline()
        {
            return timerWorker != null && timerWorker.IsAlive;
        }

        private static void RetrieveAppliableItems()
        {
            
        }

        /// <summary>
        /// One pass per thread: with groupPeak 0, workingGroup becomes 1 and is reset to 0, and the
        /// thread then ends.
        /// </summary>
        private static void WatchdogTimer()
        {
            timerBlocker.WaitOne();
            Thread.Sleep(timerInterval);

            workingGroup++;
            if (workingGroup >= groupPeak)
                workingGroup = 0;
        }



        public static void Start()
        {
            // Later calls do nothing, even after the thread has ended, because timerWorker stays
            // non-null.
            if (timerWorker == null)
            {
                timerWorker = new Thread(WatchdogTimer);
                timerWorker.Start();
            }
        }

        public static int TimerTickInterval
        {
            get { return timerInterval; } 
            set {
                if (IsOnline())
                    throw new Exception("You cant change when the watchdog timer on the way");
                timerInterval = value;
            }         
        }
        
        public void Begin(int amountOfTimeMs, Object state)
        {
            WatchdogObject obj = new WatchdogObject();
            obj.threadContext = Thread.CurrentContext;
            obj.threadId = Thread.CurrentThread.ManagedThreadId;
            obj.userState = state;
            obj.aotMs = amountOfTimeMs;
            // Integer division: 450 ms at a 100 ms interval gives group 4, and any duration under
            // one interval falls into group 0.
            int groupId = amountOfTimeMs / timerInterval;
            lock (syncher)
            {
                if (groupId > groupPeak)
                    groupPeak = groupId;
            }
            // A manual-reset event stays set, so the worker's wait no longer blocks after the
            // first Begin.
            timerBlocker.Set();
        }

        public void End()
        {
        }

    }
}
