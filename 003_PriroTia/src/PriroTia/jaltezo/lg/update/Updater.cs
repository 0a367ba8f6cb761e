/*
 * Brings the local database up to date from remote update packages. CheckForUpdates asks the
 * license service for the packages after the last one applied and stores their names.
 * DownloadUpdates fetches each package file with timeouts and retries. ApplyUpdates then unpacks
 * each package, turns its items into SQL through a QueryPool, commits it, and records the last
 * applied package locally and remotely. The three calls must run in that order, because the last
 * two read the list set by the first, and progress goes out through OnProgress. The static part
 * runs one worker thread that repeats this every 30 minutes or when signalled, and shows a
 * notification form while it works.
 */
using System;
using System.Net;
using System.Threading;
using System.IO;
using System.Data;
using System.Windows.Forms;
using PriroTia.jaltezo.io.net.filedownloader;
using PriroTia.jaltezo.io.data.log;

using PriroTia.jaltezo.io.data;
using Data = PriroTia;
using PriroTia.jaltezo.lg.sys;


namespace PriroTia.jaltezo.lg.update
{
    /// -----------------------------------------------------------------------------
    /// <summary>
    /// Main purpose of updater class is update currently opened database
    /// with data sended by fetch provider component.It works for enabled
    /// licenses and this license must be currently available remote and 
    /// must not be expired. It uses Download Manager, Update Applier and
    /// Transaction Loader component for performing its primary tasks 
    /// </summary>
    /// -----------------------------------------------------------------------------

    class Updater
    {
        /// <summary>
        /// Holds the single Updater the worker uses. Null means no worker is live, which is how
        /// ForceUpdater decides to signal or start one.
        /// </summary>
        private static Updater backgroundUpdaterObject = null;
        /// <summary>
        /// Wakes the worker before its 30-minute wait ends. It is created already set when an
        /// immediate run is asked for, and the worker disposes and nulls it when it exits.
        /// </summary>
        private static ManualResetEvent backgroundUpdateEvent = null;
        /// <summary>
        /// The thread that UnregisterBackgroundUpdater joins.
        /// </summary>
        private static Thread backgroundWorker=null;
        /// <summary>
        /// Shared by caller threads and the worker. running ends the loop, mainPurpose drives timed
        /// wakes, and forcedOncePurpose drives signalled wakes and is cleared after each pass.
        /// </summary>
        private static BackgroundUpdaterInfo bui;
        /// <summary>
        /// backgroundUpdaterObject_OnProgress writes progress into this form and does nothing while
        /// it is null.
        /// </summary>
        private static UserNotifyForm notifyForm = null;
        // Guards the worker's clean-up against ForceUpdater.
        private static readonly object backgroundLock = new object();

        /// <summary>
        /// Shared for one package at a time between DownloadUpdates and the two download callbacks.
        /// The callbacks fill ok, error and percent, then set lockObj so the waiting loop can read
        /// them. One instance is reused for every package and attempt, so each field is reset
        /// before an attempt.
        /// </summary>
        private class DownloadAsyncState
        {
            public ManualResetEvent lockObj;
            public string package;
            public bool ok;
            public object state;
            public Exception error;
            /// <summary>
            /// Last reported progress. On a timeout, DownloadUpdates compares it with 15 to choose
            /// between cancelling and waiting again.
            /// </summary>
            public int percent;
        }

        private class BackgroundUpdaterInfo
        {
            public bool running;
            /// <summary>
            /// None means no forced run is pending. JustNotify only reports how many packages are
            /// waiting, and DownloadAndApply downloads and applies them.
            /// </summary>
            public enum WorkType
            {
                None,
                JustNotify,
                DownloadAndApply
            };
            public WorkType mainPurpose;
            public WorkType forcedOncePurpose;
        }

        /// <summary>
        /// URLs and file paths are built by appending the package name and extension straight to
        /// these two strings, so both are expected to end with their separator.
        /// </summary>
        public Updater()
        {
            DOWNLOAD_SERVER_URI = Predefinitions.PD_DOWNLOAD_SERVER_URI;
            UPDATE_DOWNLOAD_PATH = Predefinitions.PD_DOWNLOAD_PATH;
        }

        /// <summary>
        /// The request carries the license, the last locally applied package and the program
        /// version. The reply array becomes updatePacks for DownloadUpdates and ApplyUpdates.
        /// </summary>
        public UpdateStatus CheckForUpdates()
        {
            DataLayer dl = new DataLayer();
            lastAppliedPackage = dl.GetLastAppliedUpdatePackage();
            Log.Info("Checking updates");
            Log.Verbose("lastAppliedPackage={0}",lastAppliedPackage);
            updatePacks = RegistrationClientLibrary.Core.Api.GetUpdates(
                Program.currentRegKey.LicenseId,
                lastAppliedPackage,
                Program.CurrentVersion
            );

            // A null reply means NotApplicable for an expired license and Updated otherwise.
            if (updatePacks == null) {
                if (Program.currentRegKey.Expired)
                    return UpdateStatus.NotApplicable;
                else
                    return UpdateStatus.Updated;
            }

            // An empty array is set back to null so that AvailableUpdateCount reports 0.
            if (updatePacks.Length == 0) {
                updatePacks = null;
                return UpdateStatus.Updated;
            }
            else
                return UpdateStatus.UpdateAvailable;
        }
        /// <summary>
        /// Removes every .mup file from the download folder after a failed run. Any error while
        /// listing or deleting is ignored, so a failure leaves the remaining files in place.
        /// </summary>
        private void RemoveAllTemporaryFiles()
        {
            try
            {
                //Hepsini sil.
                foreach (string fileName in
                    Directory.EnumerateFiles(UPDATE_DOWNLOAD_PATH, "*." + "mup" ))
                {
                    File.Delete(fileName);
                }
            }
            catch (Exception)
            { }
        }
        /// <summary>
        /// Downloads the packages in updatePacks one after another and returns true only when every
        /// one arrived. The first package that fails ends the run with false.
        /// </summary>
        public bool DownloadUpdates()
        {
            bool ok = false;
            Updater.DownloadAsyncState ast = new DownloadAsyncState();
            FileDownloader fd = new FileDownloader();
            int retryLimit=3;
            int rewaitLimit = 3;
            int successCount = 0;
            
            ast.lockObj = new ManualResetEvent(false);
            // Both handlers are attached to the one FileDownloader used for all packages of this
            // call.
            fd.DownloadFileCompleted += new System.ComponentModel.AsyncCompletedEventHandler(wc_DownloadFileCompleted);
            fd.DownloadProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(wc_DownloadProgressChanged);

            Log.Verbose("Downloading updates. avail update count: {0}", AvailableUpdateCount);
            foreach (string item in updatePacks)
            {
                // Both budgets restart per package. retryLimit counts attempts, while rewaitLimit
                // is shared by all attempts of that package.
                retryLimit = 3;
                rewaitLimit = 3;
                // Each pass is one attempt. The loop ends on success or when the retry budget runs
                // out.
                while (true)
                {
                    //Daha once uygulanmis bir guncelleme varsa
                    //bu guncelleme indirilemez
                    if (item == lastAppliedPackage)
                    {
                        // A name equal to the last applied package aborts the whole download with
                        // false. Files already fetched for earlier packages are not removed on
                        // this path.
                        UpdateErrorEventArg e = new UpdateErrorEventArg();
                        e.ObjectName = item;
                        e.ErrorMessage = "Bu güncelleme zaten sisteminizde yüklü";
                        CallProgressEvent(UpdateProgressType.Error, e);
                        return false;
                    }
                    // Clears what the previous attempt or package left behind, and gives this
                    // attempt a fresh DownloadingEventArg that the progress callback updates.
                    ast.percent = 0;
                    ast.ok = false;
                    ast.package = item;
                    ast.state = new DownloadingEventArg();
                    ast.error = null;
                    (ast.state as DownloadingEventArg).ObjectName = item;
                    CallProgressEvent(UpdateProgressType.Downloading, (DownloadingEventArg)ast.state);
                    try
                    {
                        Log.Verbose("Downloading {0}",item);
                        // Clears any signal left by the previous attempt before the new download
                        // is queued.
                        ast.lockObj.Reset();
                        // The URL is the server base plus name, a dot and the package extension.
                        // The file is saved under the same name in the download folder, which is
                        // the path wc_DownloadFileCompleted checks.
                        fd.QueueAsyncDownload(
                            new Uri(DOWNLOAD_SERVER_URI +
                                item + "." + Data.DataLayer.UpdatePackageFileExt),
                                UPDATE_DOWNLOAD_PATH + item + "." + Data.DataLayer.UpdatePackageFileExt,
                                ast
                        );
                        while (true)
                        {
                            //sinyal gelmesini bekle. Ama 15 saniye geciyor ise bu bir interrupt olsun
                            ok = ast.lockObj.WaitOne(15000);
                            if (ok)
                                break;
                            else
                            {
                                Log.Verbose("Download operation timeout. Retry count left: {0}", retryLimit);
                                // After 15 silent seconds, a download still under 15 percent is
                                // cancelled at once and counts as a failed attempt. At 15 percent
                                // or more it is taken as slow but alive and waited on again.
                                if (ast.percent < 15)
                                {
                                    Log.Verbose("Operation is cancelled immediately.");
                                    fd.CancelAsync();
                                    break;
                                }
                                Log.Verbose("Percent: {0}. It means thats rewaitable. Rewait count: {1}", ast.percent, rewaitLimit);
                                // Example: with rewaitLimit 3, timeouts at 15, 30 and 45 seconds
                                // wait again, and the fourth timeout at 60 seconds cancels. The
                                // budget is not restored for later retries of the same package.
                                if (rewaitLimit-- <= 0)
                                {
                                    Log.Warning("rewait try hit the limit. Cancelled operation");
                                    //Ileti kanalini kapat
                                    fd.CancelAsync();
                                    break;
                                }
                                // The download keeps running, and only the event is cleared for
                                // the next wait.
                                ast.lockObj.Reset();
                                continue;
                            }
                        }
                        // ok only means the callback fired within the wait, and ast.ok tells
                        // whether the file was actually saved.
                        if (ok)
                            Log.Info("Download operation completed in timeout range => {0}", ast.ok ? "Succeeded" : "But not succeeded");
                    }
                    catch (Exception ex)
                    {
                        // Exceptions while starting or waiting, such as a malformed URI, are
                        // reported and then count as a failed attempt.
                        UpdateErrorEventArg e = new UpdateErrorEventArg();
                        e.ObjectName = item;
                        e.ErrorMessage = ex.Message;
                        Log.Error(ex.Message);
                        CallProgressEvent(UpdateProgressType.Error, e);
                        SystemFeedbackDispatcher.Deliver(ex);
                    }
                    //Basarili indirme vs. varsa donguden cik
                    if (ast.ok && ast.error == null)
                        break;
                    //exception olmus ise ve hala limit varsa seyret
                    else if (ast.error != null)
                        Log.Error("Exception occurred on download operation: {0}", ast.error.Message);
                    //Basarili olmamis kotadan dus.
                    if (retryLimit--<=0) {
                        // Example: retryLimit starts at 3 and is tested before it is decremented.
                        // Failures one to three retry with RemainingCount 2, 1 and 0, and the
                        // fourth failure stops, so each package gets at most four attempts.
                        break;
                    }
                    else { 
                        //yeni bir deneme yapacak. Bu mesaji bildir ki bilgilendirelim
                        RetryDownloadingEventArg e = new RetryDownloadingEventArg();
                        e.ObjectName = item;
                        e.RemainingCount = retryLimit;
                        CallProgressEvent(UpdateProgressType.RetryDownloading, e);
                    }

                    continue;
                }

                // A package that never succeeded fails the whole run, and all downloaded package
                // files are deleted so no partial set is left for ApplyUpdates.
                if (!ast.ok )
                {
                    UpdateErrorEventArg e = new UpdateErrorEventArg();
                    e.ObjectName = item;
                    e.ErrorMessage = "Toplam deneme hakkı doldu. Paket indirilemedi. ";
                    CallProgressEvent(UpdateProgressType.Error,e);
                    RemoveAllTemporaryFiles();
                    return false;
                }
                else
                    ++successCount;
            }

            //Eksik indirme oldu ise
            if (updatePacks.Length != successCount)
            {
                RemoveAllTemporaryFiles();
                return false;//olumsuzluk kodu
            }
            //Tum guncelleme paketlerinin indirilmesi basarili
            return true; 
        }

        /// <summary>
        /// Example: 0 of 3 gives CompleteFailed, 3 of 3 gives CompleteSuccess and 2 of 3 gives
        /// PartialSuccess. With 0 packages in total, the result is CompleteFailed.
        /// </summary>
        private ApplyResult GetApplyResult(int successCount, int totalCount)
        {
            if (successCount == 0)
                return ApplyResult.CompleteFailed;
            else if (successCount == totalCount)
                return ApplyResult.CompleteSuccess;
            else
                return ApplyResult.PartialSuccess;
        }

        /// <summary>
        /// Applies the downloaded packages in list order and stops at the first that fails to
        /// unpack, generate queries or commit. The successes are therefore always a leading run of
        /// the list, and PartialSuccess means the first N were applied. updatePacks must be
        /// non-null, since the foreach and Length read it directly.
        /// </summary>
        public ApplyResult ApplyUpdates()
        {
            ApplyResult ret = ApplyResult.CompleteFailed;

            bool ok = false;
            string lastApplied=null;
            // With optimization disabled, Add appends every query to one list in the order it is
            // called. This one pool serves every package and is emptied by Reset between them.
            QueryPool qp = new QueryPool(typeof(QueryPoolIdType), true);

            //Insertion
            //Update
            //Deletion
            //FullText
            //PostEvents
            QueryPool.OptimizationPolicy policy = new QueryPool.OptimizationPolicy(
                                                    QueryPoolIdType.Insertion,
                                                    QueryPoolIdType.Update,
                                                    QueryPoolIdType.Deletion,
                                                    QueryPoolIdType.FullTextOp
                                                );

            int successCount = 0;
            
            Log.Info("Applying updates.");

            foreach (string item in updatePacks)
            {
                Log.Verbose("Unpacking {0}", item);
                // Opens the file that DownloadUpdates saved. An exception from Perform counts the
                // same as a failed unpack.
                MevzUpdatePackerSvc.UpdatePackageFileIo upif = new MevzUpdatePackerSvc.UpdatePackageFileIo(
                    UPDATE_DOWNLOAD_PATH + item + "." + Data.DataLayer.UpdatePackageFileExt);
                CallProgressEvent(UpdateProgressType.Unpacking, new UpdateProgressEventArgBase() { ObjectName = item });
                try
                {
                    ok = upif.Perform();
                }
                catch (Exception ex)
                {
                    Log.Error("Exception: {0}, STACK_TRACE: {1}",ex.Message,ex.StackTrace);
                    ok = false;
                }

                //Acilma/Indirme islemleri basarili
                //ise
                if (ok)
                {
                    Log.Info("Generating sql queries");
                    try
                    {
                        // Every update item of the package adds its queries to qp. Any exception
                        // drops this package's queries and ends the run with nothing committed for
                        // it.
                        foreach (MevzUpdatePackerSvc.UpdateItem ui in upif.UpdateItems)
                        {
                            UpdaterSqlHelper.GenerateSqlQuery(qp, ui);
                        }
                    }
                    catch (Exception ex)
                    {
                        qp.Reset();
                        upif.Dispose();
                        Log.Error("query generation error: {0}",ex.Message);
                        break;
                    }
                    Log.Info("Optimizing..");
                    qp.GenerateOptimizedQueryList(policy);

                    // A failed Commit ends the run, leaving this package's file on disk and the
                    // package counted as not applied.
                    DatabaseExecutor de = new DatabaseExecutor(qp);
                    CallProgressEvent(UpdateProgressType.Applying, new UpdateProgressEventArgBase() { ObjectName = item });
                    Log.Info("Executing queries");
                    if (!de.Commit())
                    {
                        //Uygulama basarisizliksa ve veri tabani
                        //uygun degil ise islemi iptal et
                        upif.Dispose();
                        break;
                    }

                    CallProgressEvent(UpdateProgressType.Finishing, new UpdateProgressEventArgBase() { ObjectName = item });
                    
                    //Islem basariyla gerceklesti. Dosyayi sil onu bosuna yer kaplamaya
                    //iht. birakma
                    File.Delete(UPDATE_DOWNLOAD_PATH + item + "." + Data.DataLayer.UpdatePackageFileExt);
                    // The file is deleted only after a successful commit. lastApplied then moves
                    // forward and the pool is emptied for the next package.
                    ++successCount;
                    lastApplied = item;
                    qp.Reset();
                }
                else
                {
                    SystemFeedbackDispatcher.DeliverMessage("Update package unpack failed", RegistrationClientLibrary.Core.FeedbackPriority.Normal);
                    upif.Dispose();
                    break;
                }
                // The success path disposes here, and each break path above disposes before
                // leaving the loop.
                upif.Dispose();
            }

            ret = GetApplyResult(successCount, updatePacks.Length);
            AppliedUpdateCount = successCount;
            Log.Verbose("Avail update pack: {0}, successfuly applied : {1}, status: {2}", AvailableUpdateCount, AppliedUpdateCount, ret);

            //Sonuc ret'e gore bir seyler yapmak burada
            //mumkun - belki kullaniciya bilgilendirme yazisi
            if (ret == ApplyResult.CompleteSuccess ||
                ret == ApplyResult.PartialSuccess)
            {
                // The local record and the remote license date are written only when at least one
                // package was applied. lastApplied is then the last committed package, and the
                // next CheckForUpdates sends it as the starting point.
                Log.Info("Applying process done. Sending last update date signal to remote server");
                ////Set last update date to internal database
                DataLayer.SetLastAppliedUpdatePackage(lastApplied);
                Log.Info("Writing internal last update package id");
                ////set last update date
                RegistrationClientLibrary.Core.Api.SetLastUpdateDateOfLicense(
                Program.currentRegKey.LicenseId);
            }
            qp.Dispose();
            return ret;
        }

        #region Public_Accessible_Properties
        /// <summary>
        /// 0 before CheckForUpdates, after Release, or when nothing is pending.
        /// </summary>
        public int AvailableUpdateCount
        {
            get
            {
                if (updatePacks == null)
                    return 0;
                return updatePacks.Length;
            }
        }
        /// <summary>
        /// Set only by ApplyUpdates, and 0 until that runs.
        /// </summary>
        public int AppliedUpdateCount
        {
            get;
            private set;
        }
        #endregion
        #region Private_Properties
        /// <summary>
        /// Package names from the last CheckForUpdates, null when none are pending or after
        /// Release.
        /// </summary>
        private string[] updatePacks;
        private string DOWNLOAD_SERVER_URI, UPDATE_DOWNLOAD_PATH;
        private string lastAppliedPackage;
        #endregion
        #region Event_"functions"
        /// <summary>
        /// After this, AvailableUpdateCount is 0, and CheckForUpdates must run again before
        /// downloading or applying.
        /// </summary>
        public void Release()
        {
            if (updatePacks != null)
                updatePacks = null;
        }
        #endregion

        #region Progress_Handling
        public event UpdateProgressEventHandler OnProgress; 
        /// <summary>
        /// Handlers run synchronously on the thread that raises the event, which inside
        /// DownloadUpdates may be a download callback.
        /// </summary>
        private void CallProgressEvent(UpdateProgressType type, UpdateProgressEventArgBase e)
        {
            if (OnProgress != null)
                OnProgress(type, e);
        }
        /// <summary>
        /// A cancelled download sets ok false and leaves error untouched. Otherwise success means
        /// the target file exists, and percent becomes 100. lockObj is set on every path, so the
        /// wait in DownloadUpdates wakes.
        /// </summary>
        private void wc_DownloadFileCompleted(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
        {
            Updater.DownloadAsyncState state = e.UserState as Updater.DownloadAsyncState;
            if (e.Cancelled)
            {
                state.ok = false;
                state.lockObj.Set();
                return;
            }
            

            if (e.Error != null)
            {
                state.error = e.Error;
                state.ok = false;
            }
            else
            {
                state.ok = File.Exists(UPDATE_DOWNLOAD_PATH + state.package + "." + Data.DataLayer.UpdatePackageFileExt);
                if (state.ok)
                    state.percent = 100;
            }
            state.lockObj.Set();
        }
        /// <summary>
        /// Progress goes both into the event arg the UI shows and into ast.percent, which the
        /// timeout logic compares against 15.
        /// </summary>
        private void wc_DownloadProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            Updater.DownloadAsyncState state = e.UserState as Updater.DownloadAsyncState;
            DownloadingEventArg ev = state.state as DownloadingEventArg;
            ev.Progress = e.ProgressPercentage;
            state.percent = e.ProgressPercentage;
            CallProgressEvent(UpdateProgressType.DownloadingProgress, ev);
        }
        #endregion 
        #region AutoUpdate

        /// <summary>
        /// arg is firstTimeEntry, true for an immediate run, which makes the loop do one pass and
        /// then tear down. Each pass picks a purpose, checks for updates, and either downloads and
        /// applies under a notify form, only announces the pending count, or, on a signalled wake
        /// with nothing available, shows an up-to-date toast.
        /// </summary>
        private static void BackgroundUpdateWorker(object arg)
        {
            string ent_title = "Mevzuat Arşivi";
            bool firstTimeEntry = (bool)arg;
            BackgroundUpdaterInfo.WorkType currMainPurpose = BackgroundUpdaterInfo.WorkType.None;
            ApplyResult successStatus = ApplyResult.CompleteFailed;
            

            if (backgroundUpdaterObject == null)
                return;

            while (bui.running)
            {
                Program.SuppressNoInternetConnectionMessage = false;
                // WaitOne returns true when the event was set and false after 30 minutes, so
                // timeExceeded is true for a signalled wake.
                bool timeExceeded = backgroundUpdateEvent.WaitOne(new TimeSpan(0,30,0));

                //Sinyal geldiyse demek istedi ki devam=true oldu ya da bir sekilde
                //ta(t.cancel()) veya force update sinyali geldi
                //ama ayrica dikkat etmek gerekiyor. Eger context is null ise BackgroundUpdateWorker
                //referansi null olacak yani artik fonksiyona gelen signal artik arka plan guncellemecisi
                //cagirılmayacak demek
                //yani uygulama kapatilmıs demek  
                if (timeExceeded)
                {
                    // The event is manual-reset, so without this every later wait would return at
                    // once.
                    backgroundUpdateEvent.Reset();
                    //eger acil durum gorevi yoksa cik
                    if (!bui.running)
                        break;
                   
                    // With no forced purpose pending, currMainPurpose keeps its value from the
                    // previous pass, which is None on the first pass.
                    if (bui.forcedOncePurpose != BackgroundUpdaterInfo.WorkType.None)
                        currMainPurpose = bui.forcedOncePurpose;
                    
                } else 
                    currMainPurpose = bui.mainPurpose;
                

                Log.Verbose("Background updater is now working. WorkType={0}", currMainPurpose);
                // The no-connection message is suppressed only for this check. It is cleared at
                // the top of the next pass and on the one-pass exit.
                Program.SuppressNoInternetConnectionMessage = true;
                UpdateStatus us = backgroundUpdaterObject.CheckForUpdates();
                Log.Verbose("CheckForUpdates() => {0}, Avail Update Pack => {1}",us,backgroundUpdaterObject.AvailableUpdateCount);
                //guncelleme oldugu durumda. Inanilmaz
                if (us == UpdateStatus.UpdateAvailable)
                {
                    //indir ve guncelle
                    if (currMainPurpose == BackgroundUpdaterInfo.WorkType.DownloadAndApply)
                    {
                        notifyForm = null;
                        // The form is built and run in its own UI loop on a pool thread and
                        // receives mre. The worker blocks until mre is set before it calls
                        // notifyForm.
                        ManualResetEvent mre = new ManualResetEvent(false);
                        ThreadPool.QueueUserWorkItem((object o)=>
                         {
                             notifyForm = new UserNotifyForm(-1, o as ManualResetEvent);
                             notifyForm.PreventCloseOnClick = true;
                             notifyForm.SetMessage(ent_title, "Sistem güncelleniyor...",0);
                             Program.StartUILoop(notifyForm);
                         }, mre);
                        mre.WaitOne();
                        notifyForm.SetMessage(ent_title, "Güncelleme paket(ler)i indiriliyor.",0);

                        if (backgroundUpdaterObject.DownloadUpdates())
                        {
                            notifyForm.SetMessage(ent_title, "Sistem verilerine uygulanıyor.",0);
                            if ((successStatus =
                                    backgroundUpdaterObject.ApplyUpdates())
                                    != ApplyResult.CompleteFailed)
                            {
                                // Full success offers Yes and No buttons with msgExpireTime left
                                // at 0. Partial success shows available against applied counts,
                                // for example 3 and 2, with 15000.
                                String sstr = "";
                                int msgExpireTime=0;
                                if (successStatus == ApplyResult.CompleteSuccess)
                                {
                                    sstr = String.Format(
                                        "{0} adet güncelleme başarıyla kuruldu\r\nGüncellemeleri görüntülemek istiyor musunuz?",
                                        backgroundUpdaterObject.AppliedUpdateCount);
                                    notifyForm.EnableButtons("Evet", "Hayır");
                                    notifyForm.OnButtonOneClick += (object o, EventArgs e) =>
                                        {
                                            #region ShowUpdates_Goto
                                            // Yes asks Program to load the main screen with "#suh"
                                            // and breaks the non-UI loop, and No closes the
                                            // sending form.
                                            Program.RequestMainScreenLoad("#suh");
                                            Program.BreakNonUiLoop();
                                            #endregion
                                        };
                                    notifyForm.OnButtonTwoClick += (object o, EventArgs e) =>
                                        {
                                            ((UserNotifyForm)o).Close();
                                        };
                                }
                                else //({ApplyResult.PartialSuccess})
                                {
                                    msgExpireTime = 15000;
                                    sstr = String.Format(
                                        "{0} adet güncellemeden, {1} tanesi kurulabildi",
                                        backgroundUpdaterObject.AvailableUpdateCount,
                                        backgroundUpdaterObject.AppliedUpdateCount);
                                }
                                notifyForm.SetMessage(ent_title, sstr, msgExpireTime);
                            }
                            else
                                notifyForm.SetMessage(ent_title, "Güncelleme uygulanırken başarısız oldu",15000);
                        }
                        else
                            notifyForm.SetMessage(ent_title, "Güncelleme paketi internetten indirilemedi. İşlem daha sonraya ötelendi.",3000);
                        // Click-to-close was blocked while work was in progress and is allowed
                        // again once the outcome is shown.
                        notifyForm.PreventCloseOnClick = false;
                    }
                    else//Sadece kullaniciyi bilgilendir. 
                    {
                        // Any purpose other than DownloadAndApply, None included, lands here. The
                        // worker does not wait for this 5-second form, so notifyForm may be
                        // assigned after the worker has moved on.
                        ThreadPool.QueueUserWorkItem((object o) =>
                        {
                            notifyForm = new UserNotifyForm(5000); //Update notification lives 5 sec.
                            notifyForm.SetMessage(ent_title,
                                String.Format("{0} adet bekleyen güncelleme mevcut",
                                backgroundUpdaterObject.AvailableUpdateCount),0);
                            Program.StartUILoop(notifyForm);
                        });
                    }
                }
                else if (timeExceeded)
                {
                    // Any status other than UpdateAvailable, NotApplicable included, shows the
                    // up-to-date toast only on signalled wakes, and timed wakes stay silent.
                    UserNotifyForm.Show(ent_title, "Sisteminiz güncel", 3000, true);
                }
                // A forced purpose applies to one pass only.
                bui.forcedOncePurpose = BackgroundUpdaterInfo.WorkType.None;
                //Dongu basi giris ise direkt cost flow'u kirabilir
                if (firstTimeEntry)
                {
                    // An immediate run ends after this single pass, and its teardown lets the next
                    // ForceUpdater start a fresh worker.
                    Program.SuppressNoInternetConnectionMessage = false;
                    break;
                }
            }
            // ForceUpdater takes the same lock, so it either signals a live worker or sees null
            // and registers a new one, and it does not signal an event that is being disposed
            // here. bui is not cleared.
            lock (backgroundLock)
            {
                bui.running = false;
                backgroundUpdaterObject = null;
                backgroundUpdateEvent.Dispose();
                backgroundUpdateEvent = null;
            }
            return;
        }

        /// <summary>
        /// A live worker gets a one-off purpose and is woken. Otherwise a new worker is started
        /// outside the lock with doImmediately true, passing onlyNotifyUpdate as the inverse of
        /// applyUpdates.
        /// </summary>
        public static void ForceUpdater(bool applyUpdates)
        {
            lock (backgroundLock)
            {
                if (backgroundUpdaterObject != null)
                {
                    bui.forcedOncePurpose = applyUpdates ? BackgroundUpdaterInfo.WorkType.DownloadAndApply : BackgroundUpdaterInfo.WorkType.JustNotify;
                    backgroundUpdateEvent.Set();
                    return;
                }
            }
            RegisterBackgroundUpdater(!applyUpdates,true);
        }

        /// <summary>
        /// Changes the purpose used on timed wakes. It returns false only while no worker has ever
        /// been registered, because teardown leaves bui in place.
        /// </summary>
        public static bool SetAutoUpdaterType(bool applyUpdates)
        {
            if (bui != null)
            {
                bui.mainPurpose = applyUpdates ? BackgroundUpdaterInfo.WorkType.DownloadAndApply : BackgroundUpdaterInfo.WorkType.JustNotify;
                return true;
            }
            return false;
        }
        public static bool RegisterBackgroundUpdater(bool onlyNotifyUpdate)
        {
            return RegisterBackgroundUpdater(onlyNotifyUpdate, false);
        }

        /// <summary>
        /// Replaces all static state. doImmediately stores the purpose as forcedOncePurpose and
        /// creates the event already set, so the first wait returns at once and the worker runs one
        /// pass. Otherwise the purpose becomes mainPurpose and the first pass comes after 30
        /// minutes. The result is true when the thread is Running, WaitSleepJoin or Suspended right
        /// after Start.
        /// </summary>
        private static bool RegisterBackgroundUpdater(bool onlyNotifyUpdate, bool doImmediately)
        {
            backgroundUpdaterObject = new Updater();
            backgroundUpdaterObject.OnProgress += new UpdateProgressEventHandler(backgroundUpdaterObject_OnProgress);
            
            BackgroundUpdaterInfo.WorkType wt = onlyNotifyUpdate ?
                                                BackgroundUpdaterInfo.WorkType.JustNotify :
                                                BackgroundUpdaterInfo.WorkType.DownloadAndApply;

            bui = new BackgroundUpdaterInfo();
            if(doImmediately)
                bui.forcedOncePurpose = wt;
            else
                bui.mainPurpose = wt;

            backgroundWorker = new Thread(BackgroundUpdateWorker);
            backgroundUpdateEvent = new ManualResetEvent(doImmediately);

            // running is set before Start, so the worker's loop test sees true on entry.
            bui.running = true;
            backgroundWorker.Start(doImmediately);//Firstime entry is true.

            switch (backgroundWorker.ThreadState)
            {
                case System.Threading.ThreadState.Suspended:
                case System.Threading.ThreadState.Running:
                case System.Threading.ThreadState.WaitSleepJoin:
                    return true;
                default:
                    return false;
            }
        }


        /// <summary>
        /// Turns download, retry and error progress into text on the notify form. Unpacking,
        /// Applying and Finishing are ignored. Downloading and DownloadingProgress are both raised
        /// with a DownloadingEventArg, which the cast relies on.
        /// </summary>
        private static void backgroundUpdaterObject_OnProgress(UpdateProgressType type, UpdateProgressEventArgBase e)
        {
            if (notifyForm == null)
                return;
            switch (type)
            {
                case UpdateProgressType.Downloading:
                case UpdateProgressType.DownloadingProgress:
                    DownloadingEventArg de = e as DownloadingEventArg; 
                    notifyForm.SetMessage("Mevzuat Arşivi",
                        String.Format("İndirilen Paket: {0}\r\n%{1}",de.ObjectName,de.Progress));
                    break;
                case UpdateProgressType.RetryDownloading:
                    RetryDownloadingEventArg rde = e as RetryDownloadingEventArg;
                    notifyForm.SetMessage("Mevzuat Arşivi",
                        String.Format("Bağlantı problemi tekrar deneniyor. \r\nKalan deneme {0}", rde.RemainingCount));
                    break;
                case UpdateProgressType.Unpacking:
                    break;
                case UpdateProgressType.Applying:
                    break;
                case UpdateProgressType.Finishing:
                    break;
                case UpdateProgressType.Error:
                    UpdateErrorEventArg ee = e as UpdateErrorEventArg;
                    notifyForm.SetMessage("Mevzuat Arşivi",ee.ErrorMessage);
                    break;
            }

        }
        /// <summary>
        /// Clearing running before setting the event makes the woken worker break out and tear
        /// down, and Join blocks until it has exited. bui, backgroundUpdateEvent and
        /// backgroundWorker are used directly, so a worker must be registered and still running.
        /// </summary>
        public static void UnregisterBackgroundUpdater()
        {
            bui.running = false;
            backgroundUpdateEvent.Set();
            backgroundWorker.Join();
        }

        public static Form NotifyEventForm
        {
            set;get;
        }
        public static Form UpdateEventForm
        {
            set;
            get;
        }
        #endregion
    }
}
