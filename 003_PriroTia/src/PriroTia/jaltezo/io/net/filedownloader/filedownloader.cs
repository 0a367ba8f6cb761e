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
                using (Stream s = requestor.GetResponse().GetResponseStream())
                {
                    s.CopyTo(fileIoStream);
                }
                requestor = null;                
            }
            catch (ThreadAbortException)
            {
                //operation was cancelled by cancelasync method by the caller
                cancelled = true;
            }
            catch (Exception ex)
            {
                rEx = ex;
                // A failure counts as cancelled too, so the partial file is deleted and the
                // completion event carries both the error and Cancelled = true.
                cancelled = true;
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
    }
}
