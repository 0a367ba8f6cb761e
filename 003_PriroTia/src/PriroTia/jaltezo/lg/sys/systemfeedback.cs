/*
 * Collects exceptions and messages in a static queue and sends them to the server through
 * Api.SendSystemFeedback on thread-pool workers. Deliver enqueues under a lock. When no timer runs
 * and more than five items are waiting, Deliver starts a timer whose callback queues a worker that
 * sends at most three items per pass. Shutdown instead queues one worker told to drain the whole
 * queue and blocks until that worker sets its TPoolPack event. A failed send puts the item back at
 * the tail and ends that pass, leaving the item for a later one.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using RegistrationClientLibrary.Core;

namespace PriroTia.jaltezo.lg.sys
{
    /// <summary>
    /// Dispatcher thread object
    /// </summary>
    internal class FeedbackPack
    {
        /// <summary>
        /// Exception
        /// </summary>
        public Exception Ex;

        public FeedbackPriority Prio;
    }

    /// <summary>
    /// Carries a worker's mode and the event it sets when it finishes, so Shutdown can wait for its
    /// own pass.
    /// </summary>
    internal class TPoolPack
    {
        public bool dispatchAll;
        public ManualResetEvent waitEvent;

        public TPoolPack(bool dispatchAll)
        {
            this.dispatchAll = dispatchAll;
            waitEvent = new ManualResetEvent(false);
        }
    }


    /// <summary>
    /// Dispatches system feedback(exceptions) to the server
    /// </summary>
    internal static class SystemFeedbackDispatcher
    {                

        /// <summary>
        /// While true, the public Start and Stop throw, so the timer can then only be started by
        /// Deliver's internal call.
        /// </summary>
        private static bool onDemand = true;

        public static bool OnDemandDispatch
        {
            get
            {
                return onDemand;
            }
            set
            {
                onDemand = value;
            }
        }

        // timer that drives the dispacther
        private static System.Threading.Timer tmr;

        // queue for undelivered feedback
        private static Queue<FeedbackPack> deliveringQueue = new Queue<FeedbackPack>();


        // signals the event when dispatcher sends g feedback to server.
        private static ManualResetEvent complEvent = new ManualResetEvent(false);

        // dispatch error
        private static void DispatchException(Exception ex)
        {
            
            ThreadPool.QueueUserWorkItem(DispatchWorker);

        }

        private static void DispatchWorker(object state)
        {                        

            // A timer pass sends at most three items. With dispatchAll, the budget is the queue
            // length when the pass starts, so items enqueued during the pass wait for another one.
            // Example: with 7 queued, a timer pass sends 3 and leaves 4.
            int dispatchAmount = 3;
            FeedbackPack currentFeedback;
            TPoolPack tpoolPack = (TPoolPack)state;

            tpoolPack.waitEvent.Reset();

            if (tpoolPack.dispatchAll)
                dispatchAmount = deliveringQueue.Count;

            // The loop ends when the budget reaches zero or the queue is empty, whichever comes
            // first.
            for (; dispatchAmount != 0 && deliveringQueue.Count > 0; dispatchAmount--)
            {

                // Deliver may enqueue on another thread, and a timer pass and a shutdown pass may
                // run at once.
                lock (deliveringQueue)
                {
                    if (deliveringQueue.Count == 0)
                        break;
                    currentFeedback = deliveringQueue.Dequeue();
                }
                // On a failed send the item goes back at the tail and the pass stops, so an
                // unreachable server is not retried over and over within one pass.
                if (!Api.SendSystemFeedback(Program.currentCustomer.customer.CustomerID, currentFeedback.Ex, FeedbackPriority.Normal))
                {
                    lock (deliveringQueue)
                        deliveringQueue.Enqueue(currentFeedback);
                    break;
                }

            }

            // Also set when the loop sent nothing, so Shutdown's wait ends once the worker returns
            // normally.
            tpoolPack.waitEvent.Set();
        }


        private static void TimerCallbackHandler(object state)
        {            
            // complEvent is clear only while the worker is being queued, not while it sends;
            // InternalStop waits on it for up to two seconds.
            complEvent.Reset();
            ThreadPool.QueueUserWorkItem(DispatchWorker, new TPoolPack(false));
            complEvent.Set();
        }


        private static void RaiseOnDemandException(string op)
        {
            throw new Exception(string.Format("You cant {0} the dispatcher in the course of ondemand mode", op));
        }

        private static void InternalStart(bool isSystemCall)
        {
            if (!isSystemCall && OnDemandDispatch == true)
            {
                RaiseOnDemandException(@"start");
            }

            // First tick comes after 240000 ms, then one every 300000 ms.
            tmr = new Timer(TimerCallbackHandler, null, 240000, 300000);
        }

        private static void InternalStop(bool isSystemCall)
        {
            if (!isSystemCall && OnDemandDispatch == true)
            {                
                RaiseOnDemandException(@"stop");
            }

            // Waits at most 2000 ms for a timer callback that is queuing a worker, then disposes
            // the timer. Setting tmr to null lets Deliver start a new timer later.
            complEvent.WaitOne(2000);
            tmr.Dispose();
            tmr = null;
        }


        // start dispatcher
        public static void Start()
        {
            InternalStart(false);
        }

        // stop dispatcher
        public static void Stop()
        {            
            InternalStop(false);
        }


        /// <summary>
        /// Delivery operation
        /// </summary>
        /// <param name="ex">Exception</param>
        /// <param name="prio">Exception priority</param>
        public static void Deliver(Exception ex, FeedbackPriority prio)
        {
            // Count is read without the lock. The timer starts only once more than five items were
            // already waiting, for example on the seventh Deliver while no timer runs. This start
            // is allowed in on-demand mode.
            if (tmr == null && deliveringQueue.Count > 5)
            {
                InternalStart(true);
            }

            FeedbackPack fbPack = new FeedbackPack{ Ex = ex, Prio = prio};

            lock (deliveringQueue)
                deliveringQueue.Enqueue(fbPack);
        }

        public static void Deliver(Exception ex)
        {
            Deliver(ex, FeedbackPriority.Normal);
        }

        public static void DeliverMessage(string message, FeedbackPriority prio)
        {
            Deliver(new Exception(message), prio);
        }

        public static void DeliverMessage(string message)
        {            
            DeliverMessage(message, FeedbackPriority.Normal);
        }

        public static void DeliverDirect(string message, FeedbackPriority prio)
        {

        }

        // in event of system termination , just dispatch 
        // whats in queue
        public static void Shutdown()
        {            
            // With an empty queue nothing is queued and OnShutdownCompleted is not raised.
            if (deliveringQueue.Count > 0)
            {
                TPoolPack tpoolPack = new TPoolPack(true);
                ThreadPool.QueueUserWorkItem(DispatchWorker, tpoolPack);
                // Blocks without a timeout until the draining worker sets its event.
                tpoolPack.waitEvent.WaitOne();
                if (OnShutdownCompleted != null)
                    OnShutdownCompleted(null, null);
            }
        }

        public static bool HasUndeliveredFeedback
        {
            get
            {
                return deliveringQueue.Count > 0;
            }
        }

        // raised when shutdown completes
        public static event EventHandler OnShutdownCompleted;
    }
}
