using System;
using System.IO;
using System.Net;
using System.Threading;
using System.ComponentModel;

namespace PriroTia.jaltezo.io.net.filedownloader
{
    internal class FileDownloader
    {

        public FileDownloader()
        {
            
        }

        private AsyncCompletedEventArgs CreateEventArg(Exception ex, bool cancelled, object state)
        {
            AsyncCompletedEventArgs ret = new AsyncCompletedEventArgs(ex, cancelled, state);            
            return ret;
        }

        private void BeginFileIo()
        {
            // FileMode.Create truncates any existing file at this path before the download starts.
            fileIoStream = new FileStream(localFile, FileMode.Create, FileAccess.Write);
        }

        private void EndFileIo()
        {
            if (fileIoStream != null)
            {
                fileIoStream.Close();
                fileIoStream.Dispose();
                fileIoStream = null;
            }
        }

        private void DownloadAsync()
        {
            Exception rEx = null;
            bool cancelled = false;
            try
            {
                BeginFileIo();                
                requestor = (HttpWebRequest)HttpWebRequest.Create(remoteResource);
                requestor.KeepAlive = true;
                requestor.Method = "GET";
                // This call blocks on the worker thread; CancelAsync aborting the thread is what
                // breaks out of it.
                using (WebResponse response = requestor.GetResponse())
                using (Stream s = response.GetResponseStream())
                {
                    // Progress is told when the server gives the length.
                    byte[] buffer = new byte[8192];
                    long received = 0;
                    int read, percent = -1;
                    while ((read = s.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        fileIoStream.Write(buffer, 0, read);
                        received += read;
                        int now = response.ContentLength > 0 ? (int)(received * 100 / response.ContentLength) : -1;
                        if (DownloadProgressChanged != null && now != percent)
                        {
                            percent = now;
                            DownloadProgressChanged(this, new ProgressChangedEventArgs(percent, userState));
                        }
                    }
                }
                requestor = null;                
            }
            catch (ThreadAbortException)
            {
                //operation was cancelled by cancelasync method by the caller
                // ResetAbort keeps the thread alive, so the completion event below is still raised.
                Thread.ResetAbort();
                cancelled = true;
            }
            catch (Exception ex)
            {
                rEx = ex;
                // A failure counts as cancelled too, so the partial file is deleted and the
                // completion event carries both the error and Cancelled = true.
                cancelled = true;
                // CancelAsync's abort can arrive wrapped in the request's own exception.
                if ((Thread.CurrentThread.ThreadState & ThreadState.AbortRequested) != 0)
                    Thread.ResetAbort();
            }
            finally
            {
                // The stream must be closed before File.Delete, otherwise the delete fails on the
                // open handle.
                EndFileIo();
                if (cancelled)
                {
                    File.Delete(localFile);
                }
            }

            // Raised on the worker thread, so UI handlers must marshal back to the UI thread.
            if (DownloadFileCompleted != null)
            {
                DownloadFileCompleted(this, CreateEventArg(rEx, cancelled, userState));
            }
        }


        private HttpWebRequest requestor;

        private Uri remoteResource;
        private String localFile;
        private object userState;
        private FileStream fileIoStream;
        private Thread worker;

        /// <summary>
        /// public interface to start dowload operation on a remote resource
        /// </summary>
        /// <param name="remoteResource">remote resource path</param>
        /// <param name="localFile">local file for saving the remote target</param>
        /// <param name="asynState">user state object, that will be returned by the event handler</param>
        public void QueueAsyncDownload(Uri remoteResource, String localFile, object asynState)
        {
            this.localFile = localFile;
            this.remoteResource = remoteResource;
            this.userState = asynState;

            // Each call starts a new thread and overwrites the shared fields, so running two
            // downloads at once on one instance mixes their state.
            worker = new Thread(DownloadAsync);
            worker.Start();
        }

        /// <summary>
        /// Throws NullReferenceException if no download was queued or if it is called twice.
        /// </summary>
        public void CancelAsync()
        {
            //operation will be aborted
            worker.Abort();
            worker = null;
        }

        public event AsyncCompletedEventHandler DownloadFileCompleted;        

        // Raised on the worker thread, as DownloadFileCompleted.
        public event ProgressChangedEventHandler DownloadProgressChanged;
    }
}
