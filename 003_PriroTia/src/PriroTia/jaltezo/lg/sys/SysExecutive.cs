/*
 * Keeps process-wide notification state, with one slot per SystemNotifyType value. Each slot has a
 * lock and a completion event. Initialize must run before any other call, because it creates the
 * arrays indexed by the enum's integer value. NotifySystem stores an Update state under the slot's
 * lock. When that state is ReLogin, it signals the slot's event after releasing the lock. This
 * wakes threads waiting in WaitCompletion on the event from RegisterCompletionEvent.
 */
using System;
using System.Threading;

namespace PriroTia.jaltezo.lg.sys
{
  class SysExecutive
  {
    #region Secret

    private static NotifySlot[] notifySlot;    
    private static CompletionEventManip[] sigHandlers;

    static void CheckNotificationTypeIsValid(SystemNotifyType type)
    {
      if (!Enum.IsDefined(typeof(SystemNotifyType), type))
      {
        throw new Exception("Invalid notification type");
      }
    }

    /// <summary>
    /// Written under the Update slot's lock; PulseSystemNotificationState reads it without taking
    /// the lock.
    /// </summary>
    static UpdateNotifyState updateState = UpdateNotifyState.Free;
    static object syncLock = new object();

    private static void CompleteAndSignalNotification(SystemNotifyType type)
    {
      CheckNotificationTypeIsValid(type);
      sigHandlers[(int)type].signal();
    }

    static void ExAcquireNotificationSpinLock(SystemNotifyType type)
    {
      CheckNotificationTypeIsValid(type);
      NotifySlot slot = notifySlot[(int)type];
      Monitor.Enter(slot.spinLock);
    }

    static void ExReleaseNotificationSpinLock(SystemNotifyType type)
    {
      CheckNotificationTypeIsValid(type);
      NotifySlot slot = notifySlot[(int)type];
      Monitor.Exit(slot.spinLock);
    }

    #endregion

    #region EXPORT

    public static void Initialize()
    {
      CompletionEventManip outVal;
      // Slots are indexed by (int)type, so this sizing fits only enum values running from 0 to
      // count-1.
      int typeCount = Enum.GetValues(typeof(SystemNotifyType)).Length;
      notifySlot = new NotifySlot[typeCount];
      sigHandlers = new CompletionEventManip[typeCount];
      for (int i = 0; i < typeCount; ++i)
      {
        notifySlot[i] = new NotifySlot(out outVal);
        sigHandlers[i] = outVal;
      }
    }

    public static void NotifySystem(SystemNotifyType type, Enum notification)
    {
      CheckNotificationTypeIsValid(type);
      ExAcquireNotificationSpinLock(type);
      bool signal = false;
      switch (type)
      {
        case SystemNotifyType.Update:
          {
            // Unboxing throws InvalidCastException if the notification is not an UpdateNotifyState
            // value.
            updateState = (UpdateNotifyState)notification;          
            if (updateState == UpdateNotifyState.ReLogin)
            {
              signal = true;
            }  
            break;
          }
      }
      ExReleaseNotificationSpinLock(type);
      
      if (signal)
      {
        CompleteAndSignalNotification(type);
      }
    }

    public static T PulseSystemNotificationState<T>()
    {
      Type reqType = typeof(T);
      if (!reqType.IsEnum)
      {
        throw new Exception("Type must be an enum");
      }
      string tName = typeof(T).Name;
      switch (tName)
      {
        case "UpdateNotifyState":
          {
            // Boxed and then cast so that the generic return compiles; any other enum type yields
            // default(T).
            return (T)(object)updateState;
          }
      }
      return default(T);
    }

    public static CompletionEvent RegisterCompletionEvent(SystemNotifyType type)
    {
      int ti = (int)type;
      CheckNotificationTypeIsValid(type);
      if (!Enum.IsDefined(typeof(SystemNotifyType), type))
      {
        throw new Exception("Invalid notification type");
      }
      NotifySlot slot = notifySlot[ti];
      // Resets the event, so a caller registering now waits for the next signal rather than an
      // earlier one.
      sigHandlers[ti].reset();
      return slot.compEvent;
    }
    #endregion
  }
}
