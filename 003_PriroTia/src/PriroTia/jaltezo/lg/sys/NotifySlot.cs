/*
 * Builds a manual-reset completion event and hands out its set and reset actions separately
 * through CompletionEventManip. Only the holder of the manip can signal, while other code waits.
 * NotifySlot pairs such an event with a lock object.
 */
using System.Threading;

namespace PriroTia.jaltezo.lg.sys
{
  class NotifySlot
  {
    public CompletionEvent compEvent;
    public object spinLock;
    public NotifySlot(out CompletionEventManip sigh)
    {
      compEvent = new CompletionEvent(out sigh);
      spinLock = new object();
    }
  }

  class CompletionEventManip
  { 
    public CompletionEventSignalHandler signal;
    public CompletionEventSignalHandler reset;
  }


  class CompletionEvent
  {
    ManualResetEvent ce;

    public CompletionEvent(out  CompletionEventManip sigHandlers)
    {
      CompletionEventManip manip = new CompletionEventManip();
      manip.signal = new CompletionEventSignalHandler(SetEvent);
      manip.reset = new CompletionEventSignalHandler(ResetEvent);

      sigHandlers = manip;
      ce = new ManualResetEvent(false);
    }

    void ResetEvent()
    {
      ce.Reset();
    }

    void SetEvent()
    {
      ce.Set();
    }

    /// <summary>
    /// Resets before waiting, so a signal set before the call is discarded and the caller blocks
    /// until the next one.
    /// </summary>
    public void WaitCompletion()
    {
      ce.Reset();
      ce.WaitOne();
    }

  }
}
