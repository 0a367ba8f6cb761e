/*
 * Runs a delegate on a background thread, either a new thread or a thread-pool worker, and passes
 * its result to a completion callback. Callbacks are marshalled onto a Windows Forms form's thread
 * when that form requires Invoke. The caller sets doInBackground or doInBackgroundParam, plus
 * optional onProgressUpdate and onPostExecute, then calls Execute or ExecuteWithParam. The worker
 * runs the delegate, then onPostExecute, then signals the event that Wait blocks on; Cancel aborts
 * a dedicated thread and signals the same event.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using PriroTia.jaltezo.io.data.log;

/// <summary>
/// Marker type argument: when the parameter type is Null, the parameterless doInBackground is
/// called instead of doInBackgroundParam.
/// </summary>
public class Null
{
    public static Null N = null;
}

public class AsyncTask<BackgroundProgressParamType, ReturnType> {

    private Thread BackgroundWorker;
    private Form Invoker;
    private BackgroundProgressParamType ObjParams;
    /// <summary>
    /// Reset when a run starts, set when the worker finishes or Cancel runs; both Wait overloads
    /// block on it.
    /// </summary>
    private ManualResetEvent Locker;
    /// <summary>
    /// When true, no Thread object is created, so BackgroundWorker stays null.
    /// </summary>
    private bool useTpool;

    public delegate ReturnType BackgroundProcessHandler();
    public delegate ReturnType BackgroundProcessHandlerParam(BackgroundProgressParamType objects);
    public delegate void PostExecuteHandler(ReturnType result);
    public delegate void ProgressUpdateHandler(Enum op, Object objects);

    public BackgroundProcessHandlerParam doInBackgroundParam;
    public BackgroundProcessHandler doInBackground;
    public ProgressUpdateHandler onProgressUpdate;
    public PostExecuteHandler onPostExecute;

    /// <summary>
    /// Constructors without a form capture Form.ActiveForm at construction; if that is null, every
    /// callback runs on the worker thread.
    /// </summary>
    public AsyncTask(bool useThreadPool)
        : this(Form.ActiveForm, useThreadPool)
    {
    }

    public AsyncTask()
        : this(Form.ActiveForm, false)
    {
    }
    public AsyncTask(Form invoker)
        : this(invoker, false)
    {
    }
    public AsyncTask(Form invoker, bool useThreadPool)
    {
        Invoker = invoker;
        Locker = new ManualResetEvent(false);
        useTpool = useThreadPool;
        
    }


    /// <summary>
    /// True only when a form was given and the current thread is not that form's thread.
    /// </summary>
    private bool Invokable
    {
        get
        {
            return Invoker != null && Invoker.InvokeRequired;
        }
    }

    private void AsyncWorkerFunc(Object param)
    {
        // param is the task itself, passed by ExecuteWithParam.
        AsyncTask<BackgroundProgressParamType, ReturnType> asyncObj = (AsyncTask<BackgroundProgressParamType, ReturnType>)param;
        ReturnType result;
        try {
            if (typeof(BackgroundProgressParamType) == typeof(Null))
                result = doInBackground();
            else
                result = doInBackgroundParam(asyncObj.ObjParams);
        } catch (ThreadAbortException) {
            // After an abort the method returns before onPostExecute and before the Locker.Set
            // below, so Cancel is the one that sets Locker.
            Thread.ResetAbort();
            return;
        }

        try
        {
            if (Invokable)
            {
                // Invoke blocks the worker until the callback has run on the form's thread, so
                // Locker is set only afterwards.
                Invoker.Invoke(new MethodInvoker(delegate() {
                    try
                    {
                        if (asyncObj.onPostExecute != null)
                            asyncObj.onPostExecute(result);
                    }
                    catch (Exception e)
                    {
                        Log.Error("AsyncTask handled exception: {0}", e.Message);
                    }
                }));
            }
            else if (asyncObj.onPostExecute != null)
                asyncObj.onPostExecute(result);
        }
        catch (Exception e)
        {
            Log.Error("AsyncTask handled exception: {0}", e.Message);
        }
        finally
        {
            // Set even when the callback threw, so Wait still returns.
            Locker.Set();
        }
    }


    public void AccessSafe(MethodInvoker inv)
    {
        if (Invokable)
            Invoker.Invoke(inv);
        else
            inv();
    }

    /// <summary>
    /// Throws if no handler is set; when marshalled, the background code pauses until the handler
    /// returns.
    /// </summary>
    public void PublishProgressParam(Enum op, Object progresObj)
    {
        if (onProgressUpdate == null)
            throw new Exception("You can't use progress publishing. (onProgressUpdate is null)");

        if (Invokable)
            Invoker.Invoke(new MethodInvoker(delegate() {
                onProgressUpdate(op, progresObj);
            }));
        else
            onProgressUpdate(op, progresObj);

    }

    public void PublishProgress()
    {
        if (onProgressUpdate == null)
            throw new Exception("You can't use progress publishing. (onProgressUpdate is null)");

        if (Invokable)
            Invoker.Invoke(new MethodInvoker(() => {
                onProgressUpdate(NoneEnum.None, null);
            }));
        else
            onProgressUpdate(NoneEnum.None, null);
    }

    /// <summary>
    /// Checks that the delegate matching the type argument is set; aps applies only to a dedicated
    /// thread, not to pool threads.
    /// </summary>
    public void ExecuteWithParam(BackgroundProgressParamType parameters, ApartmentState aps)
    {
        if (typeof(BackgroundProgressParamType) == typeof(Null))
        {
            if (doInBackground == null)
                throw new Exception("doInBackground must be implemented");
        }
        else if (doInBackgroundParam == null)
            throw new Exception("doInBakcgroundParam must be implemented");

        ObjParams = parameters;
        // Reset before starting so that Wait, after a previous run, blocks for this run.
        Locker.Reset();

        if (useTpool)
        {
            ThreadPool.QueueUserWorkItem(this.AsyncWorkerFunc, this);
        }
        else
        {
            BackgroundWorker = new Thread(this.AsyncWorkerFunc);
            BackgroundWorker.SetApartmentState(aps);
            BackgroundWorker.Start(this);
        }
    }

    public void Execute(ApartmentState aps = ApartmentState.MTA)
    {
        ExecuteWithParam(default(BackgroundProgressParamType), aps);
    }

    /// <summary>
    /// Throws for thread-pool runs, because BackgroundWorker is never assigned there; exceptions
    /// from Abort are swallowed.
    /// </summary>
    public void Cancel()
    {
        if (BackgroundWorker == null)
            throw new Exception("AsyncTask is not running");
        try
        {
            BackgroundWorker.Abort();
        }
        catch
        {
            ;
        }
        Locker.Set();
    }

    public void Wait(int ms)
    {
        if (!Locker.WaitOne(ms))
            throw new Exception("Wait has timed out");
    }
    /// <summary>
    /// Off the form's thread, or with no form, it waits with no timeout.
    /// </summary>
    public void Wait()
    {
        // On the invoker's own thread the worker's Invoke needs this thread's messages, so they
        // are pumped while waiting.
        while (!Locker.WaitOne(Invoker != null && !Invoker.InvokeRequired ? 50 : Timeout.Infinite))
            Application.DoEvents();
    }

    public Enum None
    {
        get
        {
            return NoneEnum.None;
        }
    }

}

/// <summary>
/// Fixes the parameter type to Null, so callers set doInBackground.
/// </summary>
public class AsyncTask<ReturnType> : AsyncTask<Null, ReturnType>
{
    public AsyncTask(Form invoker, bool userThreadPool) :
        base(invoker, userThreadPool)
    {
    }
    public AsyncTask(Form invoker)
        : this(invoker, false)
    {
    }
    public AsyncTask()
        : base()
    {
    }
}

/// <summary>
/// Passes a null form, so every callback runs on the worker thread.
/// </summary>
public class NonUIAsyncTask<ReturnType>  : AsyncTask<ReturnType>
{

    public NonUIAsyncTask() : base(null, false)
    {
    }

}
