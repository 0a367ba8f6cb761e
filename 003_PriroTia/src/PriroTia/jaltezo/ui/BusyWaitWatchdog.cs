/*
 * A static watchdog that raises WatchdogExpired when a wait runs past a set number of seconds.
 * ResetExpiration stores the limit, creates a single System.Threading.Timer on first use and
 * switches to User mode. In that mode the timer callback compares the time since resetTime with
 * the limit every 2 seconds, and once it is exceeded switches to Exclusive mode and raises the
 * event. SignalExpiration switches to Exclusive directly, ending the wait without raising
 * anything. Mode, resetTime and the timer period are changed under watchdogLock.
 */
using System;
using System.Threading;

namespace PriroTia.jaltezo.ui
{
    static class BusyWaitWatchdog
    {
        private enum CallMode
        {
            Exclusive, User
        }

        static Timer busyWatchdogTimer;
        static CallMode mode;
        static DateTime resetTime;
        static long expirationInterval;
        static object watchdogLock = new object();
        static WatchdogExpiredHandler WatchdogExpired;

        /// <summary>
        /// In User mode the timer checks whether the wait has gone past expirationInterval; then it
        /// goes back to Exclusive mode and WatchdogExpired is raised once. In Exclusive mode every
        /// tick renews the reset time.
        /// </summary>
        private static void TimerExpire(object state)
        {
            lock (watchdogLock)
            {
                TimeSpan span = (DateTime.Now - resetTime);
                if (mode == CallMode.User)
                {
                    if (span.TotalMilliseconds > expirationInterval)
                    {
                        // Switching to Exclusive before raising means the event fires once per
                        // wait; another ResetExpiration call is needed to arm it again.
                        ResetBusyWait(CallMode.Exclusive, true);
                        if (WatchdogExpired != null)
                            WatchdogExpired();
                    }
                    return;
                }
                //Exclusive
                ResetBusyWait(CallMode.Exclusive, true);
            }
        }

        private static void StartBusyWaiter()
        {
            if (busyWatchdogTimer == null)
            {
                // The first tick comes after 3 s and later ones every 2 s; ResetBusyWait changes
                // the period when the mode changes.
                busyWatchdogTimer = new Timer(TimerExpire, null, 3000, 2000);
            }
        }

        /// <summary>
        /// lockOwned tells whether the caller already holds watchdogLock; TimerExpire passes true
        /// because it runs inside the lock.
        /// </summary>
        private static void ResetBusyWait(CallMode mode, bool lockOwned)
        {
            int cmd = 0;
            if (!lockOwned)
                Monitor.Enter(watchdogLock);

            // The period changes only on a mode switch (30 s for Exclusive, 2 s for User), and a
            // due time of 0 runs the callback at once.
            if (BusyWaitWatchdog.mode != mode)
            {
                switch (mode)
                {
                    case CallMode.Exclusive:
                        cmd = 30000;
                        break;
                    case CallMode.User:
                        cmd = 2000;
                        break;
                }
                busyWatchdogTimer.Change(0, cmd);
            }
            BusyWaitWatchdog.mode = mode;
            resetTime = DateTime.Now;
            if(!lockOwned)
                Monitor.Exit(watchdogLock);
        }

        public static void ResetExpiration(int seconds)
        {
            // For example, seconds = 5 gives 5000 ms; with 2 s ticks the first tick past 5 s
            // raises the event, so it fires between 5 and 7 s after this call.
            expirationInterval = seconds * 1000;
            StartBusyWaiter();
            ResetBusyWait(CallMode.User, false);
        }

        public static void SignalExpiration()
        {
            ResetBusyWait(CallMode.Exclusive, false);
        }
    }
}
