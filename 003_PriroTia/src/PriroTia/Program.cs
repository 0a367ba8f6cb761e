/*
 * Startup and lifetime control for a Windows Forms desktop client. Main claims a single instance,
 * hooks a process-wide exception handler, loads settings and command-line options, and runs the
 * licensing activation before any main window opens. Licensing activation reads a license state
 * and branches into registration, trial, payment or hardware-change flows, many of which end the
 * process directly with Environment.Exit. After that, Main loops between a main-window message
 * loop and a tray-only message loop until menuOpType becomes ExitProgram. Tray menu handlers, the
 * tray double-click and the new-instance callback communicate with that loop by setting the static
 * menuOpType and then calling Application.Exit to end whichever loop is running.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using PriroTia.jaltezo.ui;
using RegistrationClientLibrary.Core;
using PriroTia.jaltezo.io.license;
using PriroTia.jaltezo.io.data;
using DevExpress.Skins;
using DevExpress.UserSkins;
using PriroTia.jaltezo.io.data.log;
using PriroTia.jaltezo.lg.sys;
using System.Diagnostics;
using System.Threading;
using System.Net.NetworkInformation;
using System.Data.SQLite;
using PriroTia.jaltezo.lg.update;
using PriroTia.jaltezo.lg.update.app;
using RegistrationServerLibrary.Core.Registration;
using RegistrationClientLibrary.Core.Util;
using RegistrationClientLibrary.Core.Util.Logging;

namespace PriroTia
{
    /// <summary>
    /// All state is static and shared between Main's loop, the tray menu lambdas, the API error
    /// callback and the single-instance callback, which can run on another thread.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// Starts as ShowProgram so the first loop pass opens the main window. Handlers set it and
        /// then end the running loop, so Main reads the new value only after Application.Run
        /// returns. The exception handler sets Halt, and a -tray start sets it to None.
        /// </summary>
        private static MenuOperationType menuOpType = MenuOperationType.ShowProgram;
        /// <summary>
        /// Tried in this order by InternetConnectionIsAvailable; the first host that answers ends
        /// the probing.
        /// </summary>
        private static readonly string[] pingHosts = { "www.google.com", "www.yahoo.com", "www.bing.com" };

        public static SystemTray trayIcon;
        public static MainForm StaticMainForm = null;
        public static PriroTia.jaltezo.lg.sys.SystemSettings appSettings;
        public static OptionList appOptions;

        /// <summary>
        /// Starts null. RedirectLicensePaymentRequestForLicenseType ends the process while it is
        /// null, TryCheckUserRemoteCommandStatus skips its check, and Main shows no expiry status
        /// line.
        /// </summary>
        public static RegistrationKeyInformation currentRegKey = null;
        public static CustomerInfo currentCustomer = null;
        /// <summary>
        /// Set only by TryAcquirePaidLicense, to whether a renewed license was written.
        /// </summary>
        public static bool autoRenewedLicense = false;

        /// <summary>
        /// Created lazily by RequestMainScreenLoad. A pending request makes Main's loop open the
        /// main window with the collected options after the tray loop ends. It is dropped once that
        /// window closes.
        /// </summary>
        private static MainScreenLoadOptions mainScreenLoadRequester = null;
        /// <summary>
        /// Exists only while the tray-only loop runs. Its Tag records the thread running that loop
        /// so BreakNonUiLoop can tell whether it is being called from that thread.
        /// </summary>
        private static ApplicationContext nonUiLoopContext = null;

        public static System.Globalization.CultureInfo trCulture = System.Globalization.CultureInfo.GetCultureInfo("tr", "TR");

        /// <summary>
        /// Options add up across calls until the main window built from them closes. A null array
        /// only marks the request. The call ends no loop itself; Main acts on the request when its
        /// tray loop next returns.
        /// </summary>
        public static void RequestMainScreenLoad(params string[] opt)
        {
            if (mainScreenLoadRequester == null)
                mainScreenLoadRequester = new MainScreenLoadOptions();

            mainScreenLoadRequester.RequestScreenLoad();

            if (opt != null)
                foreach (var option in opt)
                    mainScreenLoadRequester.SetOption(option);
        }

        /// <summary>
        /// Clears only a request that is still flagged. An object whose Requested flag is false is
        /// kept as it is.
        /// </summary>
        private static void DisposeMainScreenLoadRequestor()
        {
            if (HasMainScreenLoadRequest())
            {
                mainScreenLoadRequester.Options.Clear();
                mainScreenLoadRequester = null;
            }
        }
        /// <summary>
        /// False both when no requester exists and when it exists but nothing is requested.
        /// </summary>
        private static bool HasMainScreenLoadRequest()
        {
            if (mainScreenLoadRequester == null)
                return false;

            return mainScreenLoadRequester.Requested;
        }

        /// <summary>
        /// Blocks until the form's loop ends. RunningForm is non-null for exactly that span, which
        /// the exception and new-instance handlers rely on.
        /// </summary>
        public static void StartUILoop(Form form)
        {
            RunningForm = form;
            Application.Run(form);
            RunningForm = null;
        }
        /// <summary>
        /// Runs the tray-only loop with no form. RunningForm stays null, so the exception handler
        /// has no form to dispose while it runs.
        /// </summary>
        public static void StartUILoop()
        {
            RunningForm = null;

            nonUiLoopContext = new ApplicationContext();
            nonUiLoopContext.Tag = System.Threading.Thread.CurrentThread;
            Application.Run(nonUiLoopContext);
            nonUiLoopContext = null;
        }
        /// <summary>
        /// Application.Exit ends the running message loops and closes open forms; Main's loop then
        /// reads menuOpType to decide what comes next.
        /// </summary>
        public static void BreakNonUiLoop()
        {
            Application.Exit();

            // Mono's Application.Exit ends only the calling thread's loop when that thread runs one
            // (the update notification's). Called from a thread with no loop it ends the loop of the
            // first UI thread, Main's, where the tray loop runs: so off that thread it runs once more
            // on a new thread.
            if (Type.GetType("Mono.Runtime") != null && nonUiLoopContext != null && nonUiLoopContext.Tag != System.Threading.Thread.CurrentThread)
                new System.Threading.Thread(Application.Exit).Start();
        }

        /// <summary>
        /// Read by the exception handler and SingleInstance_OnNewInstanceOpened to learn whether a
        /// form loop is active and which form it is.
        /// </summary>
        public static Form RunningForm { get; private set; } = null;

        /// <summary>
        /// Zero means no probe has run yet, so the first read always pings.
        /// </summary>
        private static TimeSpan lastNetCheckTimestamp = TimeSpan.Zero;
        private static bool netConnStatus = false;

        private static void InitializeGlobalExceptionHandler()
        {
            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
        }
        /// <summary>
        /// Turns each line break (CRLF, LF or CR) into a VBScript Chr(13) &amp; Chr(10) join so the
        /// text fits in one string literal. For example a\r\nb becomes "a" &amp; Chr(13) &amp;
        /// Chr(10) &amp; "b". Double quotes inside the text are doubled, as VBScript escapes them.
        /// </summary>
        private static string ConvertToVBScriptString(string s)
        {
            s = s.Replace("\"", "\"\"").Replace("\r\n", "\n").Replace('\r', '\n');
            s = s.Replace("\n", "\" & Chr(13) & Chr(10) & \"");
            return "\"" + s + "\"";
        }
        /// <summary>
        /// Routes a caught exception through the same report path, with IsTerminating false. The
        /// handler always ends the process with code 1, so this call does not return.
        /// </summary>
        private static void DispatchHandledExceptionToGlobalHandler(Exception ex)
        {
            CurrentDomain_UnhandledException(null, new UnhandledExceptionEventArgs(ex, false));
        }
        /// <summary>
        /// Steps run in this order: log the details, send technical info, stop any running form,
        /// write a message-box script, send feedback when online, show the script and exit with
        /// code 1.
        /// </summary>
        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            string content = SharedImpl.core.shared.ExceptionDetail.GenerateExceptionDetail(e.ExceptionObject as Exception);

            Log.Abnormal(content);
            TechnicalInfoDispatcher.DispatchToServer(true, true, true);

            // Halt makes Main's loop, if it resumes before the process ends, sleep instead of
            // reopening the main window. The running form is disposed so it no longer accepts
            // input.
            if (RunningForm != null)
            {
                menuOpType = MenuOperationType.Halt;
                BreakNonUiLoop();
                RunningForm.Dispose();
            }

            // Path.GetTempFileName returns a full path, so the script path is that name with .vbs
            // appended.
            string s = Path.Combine(Path.GetTempPath(), Path.GetTempFileName() + ".vbs");
            string str = "Sistem olağan dışı bir uygulama hatası tespit etti. Aşağıdaki hata içeriği loglandı ve sisteme iletildi. Uygulama kontrollü olarak kapatılacak.\r\n\r\n" + content;
            str += string.Format("HwId: {0}\r\n", Api.HardwareId);
            // The script shows one exclamation message box and quits with 0. Encoding.Unicode
            // writes UTF-16 with a byte-order mark.
            File.WriteAllText(s, string.Format("MsgBox {0}, vbOkonly or vbExclamation, \"Mevzuat Arşivi\"\r\nWscript.Quit 0", ConvertToVBScriptString(str)), Encoding.Unicode);

            // The probe may ping or reuse a result cached within the last 5 seconds. Offline, no
            // feedback is sent, but the local log and the script still hold the details.
            if (InternetConnectionIsAvailable)
            {
                if (currentCustomer != null)
                {
                    if (currentCustomer.Valid)
                    { 
                        // With a valid customer, the feedback text is rebuilt as the customer id
                        // plus the exception details, without the lead-in and HwId line the
                        // message box text has. Otherwise the message-box text is sent as it is.
                        str = string.Format("MusteriId: {0}\r\n", currentCustomer.customerId);
                        str += content;
                    }
                }

                Api.SendUserFeedback(0xdead, str);
            }

            // Where there is no wscript (not Windows) the start throws; the message stays in the
            // log and the script, and the process still ends here with code 1.
            try
            {
                Process.Start("wscript", "\"" + s + "\"");
            }
            catch (System.ComponentModel.Win32Exception)
            { }
            Environment.Exit(1);
        }

        /// <summary>
        /// Shows an exclamation message telling the user to check their connection when offline;
        /// callers get false and should abandon the request.
        /// </summary>
        public static bool CheckInternetConnection()
        {
            if (!InternetConnectionIsAvailable)
            {
                MessageBox.Show("İnternet bağlantısı tespit edilemedi. İnternet bağlantınızı kontrol edin.", "Mevzuat Arşivi", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Caches the result for 5000 ms. For example, a probe at 10:00:00 returning true means a
        /// read at 10:00:04 returns true without pinging, while a read at 10:00:06 probes again.
        /// The timestamp is updated and the status set to false before pinging, so a failed probe
        /// is also cached.
        /// </summary>
        public static bool InternetConnectionIsAvailable
        {
            get
            {
                var thisTimespan = new TimeSpan(DateTime.Now.Ticks);
                if (lastNetCheckTimestamp != TimeSpan.Zero)
                {
                    if (thisTimespan.Subtract(lastNetCheckTimestamp).TotalMilliseconds <= 5000)
                    {
                        Log.Verbose("Internet Status={0}", netConnStatus);
                        return netConnStatus;
                    }
                }

                lastNetCheckTimestamp = thisTimespan;
                netConnStatus = false;

                var ping = new Ping();
                PingReply pr;

                try
                {
                    foreach (var host in pingHosts)
                    {
                        // Ping.Send blocks until a reply arrives or its default timeout passes, so
                        // three unreachable hosts can take several seconds in total.
                        pr = ping.Send(host);

                        if (pr.Status == IPStatus.Success)
                        {
                            netConnStatus = true;
                            break;
                        }
                    }
                }
                catch
                {

                }
                // Disposed after the catch, so it runs whether probing succeeded, failed or threw.
                ping.Dispose();

                Log.Verbose("Internet Status={0}", netConnStatus);
                return netConnStatus;
            }
        }

        public static string ApplicationPath
        {
            get
            {
                return Application.ExecutablePath;
            }
        }

        /// <summary>
        /// Always ends with a backslash, which MakeProgramPath relies on; for example a startup
        /// path &lt;dir&gt; gives &lt;dir&gt;\license.lcn.
        /// </summary>
        public static string ApplicationDirectory
        {
            get
            {
                return Application.StartupPath + "\\";
            }
        }

        /// <summary>
        /// Filled on the first read of CurrentVersion and reused afterwards; the executing
        /// assembly's version does not change during a run.
        /// </summary>
        private static Version cachedVersion = null;
        public static Version CurrentVersion
        {
            get
            {
                if (cachedVersion == null)
                    cachedVersion = Assembly.GetExecutingAssembly().GetName().Version;

                return cachedVersion;
            }
        }

        /// <summary>
        /// Joins without a separator because ApplicationDirectory already ends with one.
        /// </summary>
        public static string MakeProgramPath(string fileName)
        {
            return string.Format("{0}{1}", ApplicationDirectory, fileName);
        }

        /// <summary>
        /// On a failed reload it tells the user that a first license can only be obtained during
        /// new-customer creation, then ends the process with code 1. On success it returns
        /// normally.
        /// </summary>
        private static void ReCheckLicenseStatus()
        {
            if (!Licensing.LoadLicense(true))
            {
                StyleMsgForm.Show("Lisansınız mevcut değil. İlk lisans alımı sadece yeni müşteri oluşturulması işleminde yapılabilir. Lisansınız yanlışlıkla silindiyse lisansınızı yeniden almak için başvurun", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                Environment.Exit(1);
            }
        }

        /// <summary>
        /// Runs the registration form's loop to completion and then maps its outcome. True means
        /// the caller should gather the license state again; false means the caller ends the
        /// process.
        /// </summary>
        private static bool ShowCustomerRegistrationForm()
        {
            RegistrationForm regForm = new RegistrationForm();
            StartUILoop(regForm);

            if (regForm.OperationType == RegistrationFormOpType.None)
                return false;

            // The forgotten-password path always returns false, but the process can end earlier
            // inside ReCheckLicenseStatus if no license loads.
            if (regForm.OperationType == RegistrationFormOpType.ForgottenPassword)
            {
                ReCheckLicenseStatus();
                return false;
            }

            if (regForm.OperationType == RegistrationFormOpType.NewCustomerCreation)
            {
                // The new customer is accepted only when the form returned a positive id; 0 or a
                // negative id counts as failure.
                if (regForm.CustomerID > 0)
                    return true;
                else
                    return false;
            }

            if (regForm.OperationType == RegistrationFormOpType.GetMissingCustomerInfo)
            {
                // Success is judged by currentCustomer having been set while the form ran;
                // ReCheckLicenseStatus then ends the process if the license does not load.
                if (currentCustomer != null)
                {
                    ReCheckLicenseStatus();
                    return true;
                }

                return false;
            }

            // Ticket-code and extra-license requests both succeed only when the form reports
            // ticketOperationSuccess.
            if (regForm.OperationType == RegistrationFormOpType.LicenseObtainByTicketCode)
                if (regForm.ticketOperationSuccess)
                    return true;
                else
                    return false;

            if (regForm.OperationType == RegistrationFormOpType.ExtraLicenseRequest)
                if (regForm.ticketOperationSuccess)
                    return true;
                else
                    return false;

            return false;
        }

        // Tam lisans yenileme 
        // Başarılı ise lisans true döner
        private static bool TryAcquirePaidLicense(out bool hasPayment)
        {
            bool licenseValid = false;
            hasPayment = false;

            if (currentRegKey.IsTrialKey || currentRegKey.Expired)
            {
                var licenseId = currentRegKey.LicenseId;
                var license = Api.TryObtainFullLicense(licenseId);

                if (string.IsNullOrEmpty(license))
                {
                    switch (Api.ApiLastStatus)
                    {
                        case LastStatus.PAYMENT_NOT_CHARGED_YET:
                            hasPayment = true;
                            break;
                        case LastStatus.LICENSE_NOT_FOUND:
                            hasPayment = false;
                            break;
                    }
                    return false;
                }
                else
                {
                    // The license is reloaded only after a successful write, and
                    // autoRenewedLicense and the return value both follow that write result.
                    licenseValid = Licensing.WriteLicense(license, true);
                    if (licenseValid)
                        Licensing.LoadLicense(true);

                    autoRenewedLicense = licenseValid;

                    if (licenseValid)
                        UserNotifyForm.Show("Mevzuat Arşivi", "Lisansınız otomatik olarak yenilendi", 2000);

                    return licenseValid;
                }
            }

            return false;
        }
        // Ek lisans alma talebi varsa ödemeye yönlendirir
        private static bool TryCheckWaitingPayment(out bool hasPaymentId)
        {
            hasPaymentId = false;

            if (File.Exists(MakeProgramPath("wp.pym")))
            {
                var paymentId = File.ReadAllText(MakeProgramPath("wp.pym"));
                hasPaymentId = true;

                string customerInfo = null;

                string license = Licensing.TryObtainExtraLicense(paymentId, out customerInfo);

                if (string.IsNullOrEmpty(license))
                    return false;

                // The license and customer info are both written before either is loaded, so the
                // loads read the new files.
                Licensing.WriteLicense(license);
                Licensing.WriteCustomerInfo(customerInfo);

                Licensing.LoadLicense(true);
                Licensing.LoadCustomerInformation();

                File.Delete(MakeProgramPath("wp.pym"));

                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns true only when a paid normal license was obtained. Every other path ends the
        /// process with code 0, so the return false lines are never reached. Both
        /// ActivateLicensingSystem cases for expired states use the result as their reevaluate
        /// flag.
        /// </summary>
        private static bool RedirectLicensePaymentRequestForLicenseType()
        {
            if (currentRegKey == null)
                Environment.Exit(0);

            bool hasEntry = false;
            // Ekstra Lisans
            if (currentRegKey.IsExtraLicense)
            {
                // With a wp.pym file present but no license issued yet, hasEntry is true, so no
                // dialog is shown and the process just ends.
                if (TryCheckWaitingPayment(out hasEntry) == false)
                {
                    if (!hasEntry)
                    {
                        // The dialog appears only when no payment file exists. Yes opens the
                        // extra-license request form, and the process ends after it closes either
                        // way.
                        var res = StyleMsgForm.Show(GenRes.LICENSE_EXPIRED_APP_DENY,
                                                    "Mevzuat Arşivi Lisans Yöneticisi", MessageBoxButtons.YesNo, MessageBoxIcon.Error);

                        if (res == DialogResult.Yes)
                        {
                            ExtraLicenseRequest ti = new ExtraLicenseRequest();
                            StartUILoop(ti);
                        }
                    }

                    Environment.Exit(0);
                    return false;
                }
            }
            // Normal Lisans
            else
            {
                // With no pending payment the user is offered the plan chooser. With a pending
                // payment they are told one is already waiting, and the process ends after either.
                if (TryAcquirePaidLicense(out hasEntry) == false)
                {
                    if (hasEntry == false)
                    {
                        var res = StyleMsgForm.Show(GenRes.LICENSE_EXPIRED_APP_DENY,
                                                    "Mevzuat Arşivi Lisans Yöneticisi", MessageBoxButtons.YesNo, MessageBoxIcon.Error);

                        if (res == DialogResult.Yes)
                        {
                            PlanChooiseFrm plan = new PlanChooiseFrm();
                            StartUILoop(plan);
                        }
                    }
                    else
                    {
                        StyleMsgForm.Show("Program kullanım süreniz doldu. Zaten bekleyen bir ödeme isteğiniz mevcut", "Mevzuat Arşivi");
                    }

                    Environment.Exit(0);
                    return false;
                }
                else
                    return true; // hasEntry değerine gerek kalmadı
            }

            return true;
        }
        /// <summary>
        /// The server can ask for the customer and license files to be deleted. This runs after the
        /// license state was already gathered, so the deletions affect later file checks such as
        /// the license.lcn test in the CustomerNotRegistered branch, and the next start. A restart
        /// request is passed to ClientUpdater with -restart.
        /// </summary>
        private static void TryCheckUserRemoteCommandStatus()
        {
            if (currentRegKey == null)
                return;

            if (!InternetConnectionIsAvailable)
                return;

            var result = Api.GetUserStatusByMachine(true);

            if (result != null)
            {
                if (result.RefreshCustomerFile)
                    File.Delete(MakeProgramPath("customer.info"));

                if (result.RefreshLicenseFile)
                    File.Delete(MakeProgramPath("license.lcn"));

                if (result.RestartRequired)
                    ClientUpdater.StartEx("-restart");
            }
        }
        /// <summary>
        /// Runs only for a valid customer. Online, the lock flag is refreshed from the server and
        /// saved only when it changed. Offline, the stored flag decides, so a lock saved earlier
        /// still blocks an offline start.
        /// </summary>
        private static void TryCheckLockState()
        {
            if(
                currentCustomer?.Valid == true
            )
            {
                if (InternetConnectionIsAvailable)
                {
                    // Kullanıcıya lock edip etmediğini sor 
                    var oldState = currentCustomer.customer.Locked;
                    currentCustomer.customer.Locked = Api.GetUserLockState(currentCustomer.customer.CustomerID);

                    if (oldState != currentCustomer.customer.Locked)
                        Licensing.SaveCustomerInformation(currentCustomer);
                }

                // A locked customer gets a message that use was blocked by the system, and the
                // process ends with code 0 before any license state is handled.
                if (currentCustomer.customer.Locked)
                {
                    MessageBox.Show("Sistem tarafından program kullanımınız engellendi", "Mevzuat Arşivi", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    Environment.Exit(0);
                }
            }
        }
        /// <summary>
        /// Initializes the API, gathers the license state and handles it case by case. Most failure
        /// paths end the process. Paths that wrote or loaded license or customer files set
        /// reevaluate so the state is gathered again at the end.
        /// </summary>
        private static void ActivateLicensingSystem()
        {
            LicenseState licenseState;
            bool reevaluate = false;

            try
            {
                // Any initialization failure is logged, its raw message is shown, and the process
                // ends with code 1.
                Api.Initialize(Predefinitions.PD_REMOTE_HOST);
            }
            catch (Exception ex)
            {
                Log.Error("Activation error: {0}", ex.Message);
                MessageBox.Show(ex.Message);
                Environment.Exit(1);
            }

            licenseState = Licensing.GatherLicenseState();

            Log.Verbose("HWID: {0}", Api.HardwareId);

            // A license bound to other hardware goes to StartFixMode. A false result, meaning
            // warnings or a failed attempt, adds the different-machine message. The process ends
            // with code 0 either way, so the InvalidMachine case in the switch below is never
            // reached with this state.
            if (licenseState == LicenseState.InvalidMachine)
            {
                Log.Abnormal("Entering FMODE");

                if (!StartFixMode(false))
                    StyleMsgForm.Show(GenRes.DIFFERENT_MACHINE_USAGE_TEXT, "Mevzuat Arşivi Lisans Yöneticisi", MessageBoxButtons.OK, MessageBoxIcon.Error);

                Environment.Exit(0);
            }

            // Lisans kontrolü
            TryCheckLockState();
            TryCheckUserRemoteCommandStatus();

            switch (licenseState)
            {
                // Kitlenmiş Kayıp / Eksik Müşteri
                case LicenseState.CustomerIsNotValid:
                    Log.Warning("Not valid customer");
                    StyleMsgForm.Show(GenRes.INVALID_CUSTOMER_TEXT, "Mevzuat Arşivi Lisans Yöneticisi"
                        , MessageBoxButtons.OK, MessageBoxIcon.Error);

                    Environment.Exit(0);
                    break;

                // Kayıp / Eksik Müşteri
                case LicenseState.CustomerNotRegistered:
                    {
                        if (!InternetConnectionIsAvailable)
                        {
                            MessageBox.Show("Programın bu aşamada devam edebilmesi için internet bağlantısı gerekli. Internet bağlantısını aktif hale getirip programı yeniden başladın",
                                "PriroTia", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            Environment.Exit(0);
                        }

                        // Without a license file, the server is asked whether it knows this
                        // machine. Only then is the existing license and customer info fetched,
                        // using the current version string.
                        if (!File.Exists(MakeProgramPath("license.lcn")))
                        {
                            string outlic = null;
                            string outCusInfo = null;

                            var up = Api.GetUserStatusByMachine(false);
                            if (up != null)
                            {
                                Log.Info("Missing customer and license. Found by machineid");

                                outlic = Api.GetExistsLicense(out outCusInfo,
                                                             true, null, null,
                                                             CurrentVersion.ToString());
                            }

                            // Both values must be present with a SUCCESS status. Customer info is
                            // written before the license, and either write failing ends the
                            // process with code 0.
                            if (!string.IsNullOrEmpty(outlic) && Api.ApiLastStatus == LastStatus.SUCCESS)
                            {
                                if (!Licensing.WriteCustomerInfo(outCusInfo))
                                {
                                    StyleMsgForm.Show("Müşteri verisi diske yazılamadı", "Mevzuat Arşivi", MessageBoxButtons.OK);
                                    Environment.Exit(0);
                                }
                                if (!Licensing.WriteLicense(outlic))
                                {
                                    StyleMsgForm.Show("Lisans verisi diske yazılamadı", "Mevzuat Arşivi", MessageBoxButtons.OK);
                                    Environment.Exit(0);
                                }

                                Licensing.LoadCustomerInformation();
                                Licensing.LoadLicense();

                                reevaluate = true;

                                StyleMsgForm.Show("Lisans ve Müşteri bilgileriniz otomatik olarak sisteme yüklendi", "Mevzuat Arşivi", MessageBoxButtons.OK);
                            }
                            else if (Api.ApiLastStatus == LastStatus.FEATURE_DISABLED)
                            {
                                StyleMsgForm.Show("Kullandığınız makine girdiğiniz müşteri login bilgilerine bağlı değil.", 
                                                  "Mevzuat Arşivi", MessageBoxButtons.OK);
                            }
                            else
                            {
                                // An unknown machine falls through to the registration form, and a
                                // false result from it ends the process.
                                Log.Abnormal("Machine not found. API Status = {0}", Api.ApiLastStatus.ToString());

                                if (!ShowCustomerRegistrationForm())
                                    Environment.Exit(0);

                                reevaluate = true;
                            }
                        }
                        else
                        {
                            // A license file exists, so only the customer info is fetched again;
                            // the license string the call returns is not used here.
                            bool succ = false;

                            string outCus = null;

                            Api.GetExistsLicense(out outCus,
                                                 true, null, null,
                                                 CurrentVersion.ToString());

                            if (string.IsNullOrEmpty(outCus) == false)
                            {
                                succ = Licensing.WriteCustomerInfo(outCus);

                                if (!succ)
                                {
                                    StyleMsgForm.Show("Müşteri verisi diske yazılamadı", "Mevzuat Arşivi", MessageBoxButtons.OK);
                                    Environment.Exit(0);
                                }

                                Licensing.LoadLicense(true);
                                Licensing.LoadCustomerInformation();

                                reevaluate = true;

                                StyleMsgForm.Show("Müşteri verisi sisteme otomatik olarak yüklendi", "Mevzuat Arşivi", MessageBoxButtons.OK);
                            }
                            else
                            {
                                StyleMsgForm.Show("Kayıp / Eksik müşteri verisi yüklenemedi. Uygulama kapatılacak Daha sonra tekrar deneyin", "Mevzuat Arşivi", MessageBoxButtons.OK);
                                Environment.Exit(0);
                            }
                        }
                    }
                    break;

                // İlk lisans alım
                case LicenseState.ProductIsNotLicensed:
                    // Tried in order: a waiting payment, then the missing-license loader form,
                    // then a trial offer. Each break inside the nested blocks leaves the switch as
                    // soon as a step succeeds.
                    bool hasEntry = false;

                    if (TryCheckWaitingPayment(out hasEntry))
                    {
                        reevaluate = true;
                        break;
                    }
                    {
                        MissingLicenseLoaderForm mollf = new MissingLicenseLoaderForm();
                        StartUILoop(mollf);

                        if (mollf.licenseLoaded)
                        {
                            reevaluate = true;
                            break;
                        }
                    }
                    {
                        // Declining the trial, or a trial form that acquires no license, ends the
                        // process with code 0.
                        var res = StyleMsgForm.Show(GenRes.NOT_LICENSED_MESSAGE_TEXT, "Mevzuat Arşivi Lisans Yöneticisi",
                                                    MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
                        if (res == DialogResult.Yes)
                        {
                            TrialLicenseLoaderForm trial = new TrialLicenseLoaderForm();
                            StartUILoop(trial);

                            if (!trial.trialLicenseAcquired)
                                Environment.Exit(0);

                            reevaluate = true;
                        }
                        else
                        {
                            Environment.Exit(0);
                        }
                    }

                    break;

                // Özel Durum: Ürün Kitlenmiş
                case LicenseState.ProductLicenseIsNotValid:
                    StyleMsgForm.Show(GenRes.INVALID_PRODUCT_LICENSE_TEXT, "Mevzuat Arşivi Lisans Yöneticisi", MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    Environment.Exit(0);
                    break;

                // Periyot Bitmiş: Tam lisans / Ek Lisans
                case LicenseState.ProductLicenseExpired:
                    reevaluate = RedirectLicensePaymentRequestForLicenseType();
                    break;

                // Deneme süreli
                case LicenseState.ProductTrial:
                    // Offline, the trial continues unchanged. Online, it is swapped for a paid
                    // license when the server has issued one, for example after a payment was
                    // charged.
                    bool hasPayment = false;

                    if (!InternetConnectionIsAvailable)
                        break;

                    if (TryAcquirePaidLicense(out hasPayment))
                        reevaluate = true;

                    break;

                case LicenseState.TrialExpired:
                    reevaluate = RedirectLicensePaymentRequestForLicenseType();
                    break;

                case LicenseState.InvalidMachine:
                    break;
            }

            // Runs the gathering again after the branches above wrote or loaded license and
            // customer files.
            if (reevaluate == true)
            {
                Licensing.GatherLicenseState();
            }
        }

        /// <summary>
        /// Arguments are lowercased. For -log, the next argument is read as a string of letters: v,
        /// i, w and e each add a log flag, and every letter is stored on the option. For example
        /// "-log vw" enables Verbose and Warning, and "-log -tray" consumes "-tray" as letters,
        /// adding no log flag and no -tray option. A trailing -log ends parsing. Other arguments
        /// that start with - are stored without a value, and the rest are ignored.
        /// </summary>
        private static void ParseOptions(string[] args)
        {
            // Created before the null and empty checks, so callers can always query appOptions.
            appOptions = new OptionList();

            if (args == null) return; // Hiç bişey belirtilmediyse
            if (args.Length == 0) return;

            string opt, opdt;
            var opCol = args.GetEnumerator();

            while (opCol.MoveNext())
            {
                opt = opCol.Current.ToString().ToLowerInvariant();

                OptionList.OptionItem oi;

                switch (opt)
                {
                    case "-log":
                        oi = appOptions.AddOption(opt);
                        if (!opCol.MoveNext()) return; // Belirtilmemiş ise çık

                        opdt = opCol.Current.ToString().ToLowerInvariant();
                        foreach (char type in opdt)
                        {
                            oi.OptionFlags.Add(type.ToString());
                            switch (type)
                            {
                                case 'v':
                                    Log.AddFlag(LogType.Verbose);
                                    break;

                                case 'i':
                                    Log.AddFlag(LogType.Info);
                                    break;

                                case 'w':
                                    Log.AddFlag(LogType.Warning);
                                    break;

                                case 'e':
                                    Log.AddFlag(LogType.Error);
                                    break;
                            }
                        }

                        continue;

                    case "-tray":
                        appOptions.AddOption(opt);
                        continue;

                    default:

                        if (opt.StartsWith("-"))
                            appOptions.AddOption(opt);

                        break;
                }


            } //while
        }

        /// <summary>
        /// Must run before the first form is created; Application.SetCompatibleTextRenderingDefault
        /// throws once a window exists, and Main calls this before any StartUILoop.
        /// </summary>
        private static void PreInitUi()
        {
            BonusSkins.Register();
            SkinManager.EnableFormSkins();

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
        }

        /// <summary>
        /// Predefinitions and the API are initialized here because the -fixmode path in Main
        /// reaches this point before Main's own Predefinitions.Init. It sends the stored hardware
        /// id with the customer's mail, password and version. On success the local license and
        /// customer files are deleted so a restart fetches them again.
        /// </summary>
        private static bool FixModePhase2(WaiterForm waiter, bool cameFromUserArg, string oldHw, string newHw)
        {
            Predefinitions.Init();
            Api.Initialize(Predefinitions.PD_REMOTE_HOST);

            if (Api.FixCustomerFromOldMode(oldHw, currentCustomer.customer.MailAddress, currentCustomer.customer.Password, CurrentVersion.ToString()))
            {
                Log.Abnormal("Fix success");

                File.Delete(MakeProgramPath("license.lcn"));
                File.Delete(MakeProgramPath("customer.info"));
                waiter.Dismiss();

                MessageBox.Show("İşlem başarıyla tamamlandı. Programı yeniden başlatın", "Mevzuat Arşivi", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return true;
            }
            else
                if (Api.ApiLastStatus == LastStatus.FIX_MODE_DISABLED)
            {
                Log.Abnormal("Fix rejected");

                MessageBox.Show("İSTEĞİNİZİN GERÇEKLEŞTİRİLMESİ İÇİN ÖNCELİKLE SİSTEM YÖNETİCİSİNE BU İŞLEM İÇİN İSTEKTE BULUNACAĞINIZI BİLDİRİN.\r\n\r\nSİSTEM TARAFINDAN İZNİNİN TANIMLANDIĞINDA MAKİNE TANIMLAYICI KODUNUZ SİSTEME GÜNCELLENECEKTİR.");
            }
            else
            {
                Log.Abnormal("Fix not found customer");

                MessageBox.Show("MÜŞTERİ MAİL VEYA ŞİFRENİZE AİT KAYIT BULUNAMADI");
            }

            waiter.Dismiss();

            return false;
        }

        // Hangi sebeple çağrılırsa çağrılsın program -log ve -tray parametrelerinden bağımsız çalışır
        // true : Sorunsuz uyarıları göstermeyen
        // false : Uyarıları gösteren / aksiyon alınırken false
        private static bool StartFixMode(bool cameFromUserArg)
        {
            string oldHardwareId;

            WaiterForm waiter = new WaiterForm(new FixModeWaitForm());
            waiter.Show();

            var currentHardwareInfo = HardwareInfo.GetCurrentHardwareInfo();
            Log.Abnormal("BIOSNAME: {0}\r\n, BIOSSERIAL: {1}\r\n, SMBIOSVer: {2}\r\n, BIOSVER: {3}\r\n ",
                currentHardwareInfo.BiosName, currentHardwareInfo.BiosSerialNumber,
                currentHardwareInfo.BiosSMBIOSVersion, currentHardwareInfo.BiosVersion);

            Log.Abnormal("CPUFAM: {0}\r\n, PROCESSORID: {1}\r\n, REV: {2}\r\n, STEPP: {3}\r\n",
                currentHardwareInfo.CpuFamily, currentHardwareInfo.CpuProcessorId,
                currentHardwareInfo.CpuRevision, currentHardwareInfo.CpuName);

            Log.Abnormal("DISKSERIAL: {0}\r\n", currentHardwareInfo.DiskSerialNumber);

            var machineId = currentHardwareInfo.ToString();
            Log.Abnormal("hwid = {0}", machineId);
            if (string.IsNullOrEmpty(machineId))
            {
                Log.Abnormal("HARDWARE ID COULD NOT GENERATED");

                waiter.Dismiss();

                MessageBox.Show("HARDWAREID READ ERROR");
                Environment.Exit(0);
                return false;
            }

            if (Licensing.LoadCustomerInformation())
            {
                if (Licensing.LoadLicense(true))
                {
                    oldHardwareId = currentRegKey.HardwareId;
                    if (oldHardwareId != machineId)
                    {
                        Log.Abnormal("Generated Machine Id: {0}, Old Machine Id: {1}", machineId, oldHardwareId);
                        return FixModePhase2(waiter, cameFromUserArg, oldHardwareId, machineId);
                    }
                    else
                    {
                        // Matching ids mean nothing needs changing; only a user-started run is
                        // told the option does not apply.
                        if (cameFromUserArg)
                            MessageBox.Show("BU OPSİYON SİZİN İÇİN GEÇERLİ DEĞİL. PROGRAMI NORMAL ŞEKİLDE BAŞLATIN");
                    }
                }
                else
                {
                    Log.Abnormal("License not loaded in fix mode");
                }
            }
            else
            {
                // Without customer info there is nothing to compare, so it returns true and
                // ActivateLicensingSystem shows no different-machine message.
                waiter.Dismiss();

                if (cameFromUserArg)
                    MessageBox.Show("PROGRAMI NORMAL ŞEKİLDE BAŞLATIN!. ");

                return true;
            }

            waiter.Dismiss();
            return false;
        }

        /// <summary>
        /// STAThread is required for the Windows Forms message loops and dialogs that Main and
        /// everything it calls run on this thread.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            bool bgUpdaterInProgress = false;
            // Registers the new-instance callback before Begin, so a second launch makes this
            // instance show its main window.
            SingleInstance.OnlyPreventNewInstance = false;
            SingleInstance.OnNewInstanceOpened += SingleInstance_OnNewInstanceOpened;
            SingleInstance.Begin("MvzProInit#3");

            // Bütün hataları yakalamak üzere olay
            InitializeGlobalExceptionHandler();

            // Get system settings
            appSettings = PriroTia.jaltezo.lg.sys.SystemSettings.Load();

            // Start logging
            Log.Info("Application Started: Client Version: {0}", CurrentVersion);

            PreInitUi();

            ParseOptions(args);

            // Handled before the .ulock and updater checks and before Predefinitions.Init; the
            // process always ends with code 0 afterwards.
            if (appOptions.HasOption("-fixmode"))
            {
                Log.Info("Manual fix mode entered");
                StartFixMode(true);
                Environment.Exit(0);
            }

            // Read now but used only after licensing, to skip opening the first window.
            bool activateTrayFeatures = appOptions.HasOption("-tray");

            // Start red mode check
            if (File.Exists(MakeProgramPath(".ulock")))
                Environment.Exit(1);

            // While the updater executable is present, the wait form's loop runs before startup
            // continues.
            if (File.Exists(MakeProgramPath("mevzupdate.exe")))
                StartUILoop(new WaitUpdaterForm());

            // Predefinitions' initialization should be placed top after ParseOptions(args)
            Log.Info("Predefinitions init.");
            Predefinitions.Init();

            // UI preparation
            Log.Info("UI initializing");
            // Built once and reused on every loop pass; it is visible only while the tray-only
            // loop runs.
            trayIcon = new SystemTray();
            trayIcon.OnDoubleClick += trayIcon_OnDoubleClick;
            // Each exiting handler sets menuOpType first, because Application.Exit immediately
            // lets Main's loop read it.
            trayIcon.AddContextMenuItem("mnShowApp", "Mevzuat Arşivi'ni Aç", (s, e) =>
                {
                    menuOpType = MenuOperationType.ShowProgram;
                    Application.Exit();
                });

            // The new state is the inverse of the stored setting. The setting, its save and the
            // menu check change only when the updater accepts the change. The last argument is the
            // item's initial checked state.
            trayIcon.AddContextMenuItem("mnAutoUpdate", "Otomatik Güncelleme", (s, e) =>
            {
                var senderMenuItem = s as MenuItem;
                bool currentAutoUpdateState = !appSettings.EnableAutoUpdate;

                if (Updater.SetAutoUpdaterType(currentAutoUpdateState))
                {
                    appSettings.EnableAutoUpdate = currentAutoUpdateState;
                    appSettings.Save();

                    senderMenuItem.Checked = currentAutoUpdateState;
                }
            }, appSettings.EnableAutoUpdate);

            // The loop keeps running: CheckNowUpdates has no case in Main's switch, and when a
            // background updater is registered the check is forced at once.
            trayIcon.AddContextMenuItem("mnCheckUpdates", "Şimdi kontrol et", (s, e) =>
             {
                 menuOpType = MenuOperationType.CheckNowUpdates;

                 if (bgUpdaterInProgress)
                     Updater.ForceUpdater(true);
             });

            trayIcon.AddContextMenuItem("mnCloseApp", "Çıkış", (s, e) =>
                {
                    menuOpType = MenuOperationType.ExitProgram;
                    Application.Exit();
                });

            Api.OnApiError += Api_OnApiError;
            // API calls use the same cached probe as the rest of the program, so a check within 5
            // seconds of another does not ping again.
            Api.OnRequestInternetStatus += () => { return InternetConnectionIsAvailable; };

            Log.Info("Activating licensing system");

            // An exception here is reported through the global handler, which ends the process
            // with code 1; the Exit after it is reached only if that handler returns.
            try
            {
                ActivateLicensingSystem();
            }
            catch (Exception ex) // DispatchToServer hatası
            {
                DispatchHandledExceptionToGlobalHandler(ex);
                Environment.Exit(1);
            }

            // None has no case in the switch, so the first pass goes straight to the tray loop
            // without opening the main window.
            if (activateTrayFeatures)
            {
                activateTrayFeatures = false;
                menuOpType = MenuOperationType.None;
            }

            // Each pass opens the main window when asked, runs the tray loop with the updater
            // registered, and then picks the next action. For example, closing the main window
            // leads to the tray loop; a double-click sets ShowProgram and ends that loop, so the
            // next pass opens the window again.
            while (menuOpType != MenuOperationType.ExitProgram)
            {
                switch (menuOpType)
                {
                    case MenuOperationType.ShowProgram:
                        if (HasMainScreenLoadRequest())
                            StaticMainForm = new MainForm(mainScreenLoadRequester.Options);
                        else
                            StaticMainForm = new MainForm();

                        if (currentRegKey != null)
                        {
                            // Shows the expiry date and remaining days; fewer than 15 days is
                            // marked as an error, so 14 gives Error and 15 gives None.
                            StaticMainForm.SetStatusMessage(
                                "Güncelleştirmeleri alabileceğiniz son tarih: " + currentRegKey.Expiration.ToShortDateString() +
                                " [" + currentRegKey.RemainDays + " Gün Kaldı]",
                                currentRegKey.RemainDays < 15 ? StatusMessageType.Error : StatusMessageType.None);
                        }

                        StartUILoop(StaticMainForm);

                        // Drops the options once the window built from them closes, so the next
                        // window opens without them unless a new request arrives.
                        DisposeMainScreenLoadRequestor();
                        break;

                    case MenuOperationType.Halt:
                        Log.Info("System halted.");
                        // Sleeps 24 hours per pass; the exception handler that sets Halt ends the
                        // process meanwhile.
                        System.Threading.Thread.Sleep(new TimeSpan(24, 0, 0));
                        break;
                }

                // Registered before and unregistered after each tray loop, so the background
                // updater runs only while the program sits in the tray. The flag passed is the
                // inverse of the auto-update setting.
                if (Licensing.PermitToUpdate)
                {
                    Log.Info("Registering background updater system");
                    bgUpdaterInProgress = Updater.RegisterBackgroundUpdater(!appSettings.EnableAutoUpdate);
                }

                trayIcon.ShowTrayIcon();
                StartUILoop();
                trayIcon.HideTrayIcon();

                if (bgUpdaterInProgress)
                {
                    Log.Info("Unregistering background updater system");
                    Updater.UnregisterBackgroundUpdater();
                    bgUpdaterInProgress = false;
                }

                // A request made while the tray loop ran turns into ShowProgram for the next pass.
                if (HasMainScreenLoadRequest())
                    menuOpType = MenuOperationType.ShowProgram;
            }

            // Runs a wait form loop so queued feedback can be delivered before the single-instance
            // hold is released.
            if (SystemFeedbackDispatcher.HasUndeliveredFeedback)
            {
                FeedbackDispatchWaitForm fbdwf = new FeedbackDispatchWaitForm();
                StartUILoop(fbdwf);
            }

            SingleInstance.End();
        }

        /// <summary>
        /// When set, NO_INTERNET_CONNECTIVITY errors are only logged, with no message box.
        /// </summary>
        public static bool SuppressNoInternetConnectionMessage { get; set; } = false;
        /// <summary>
        /// Server-side and request errors are logged and queued as low-priority feedback. A missing
        /// connection shows a message that the request was cancelled unless suppressed. SUCCESS and
        /// any status not listed are ignored.
        /// </summary>
        private static void Api_OnApiError(LastStatus status)
        {
            switch(status)
            {
                case LastStatus.SUCCESS:
                    break;

                case LastStatus.UNKNOWN:
                case LastStatus.MACHINE_NOT_FOUND:
                case LastStatus.INVALID_PARAMETER:
                case LastStatus.INTERNAL_SERVER_ERROR:
                case LastStatus.UNHANDLED_DB_EXCEPTION:
                case LastStatus.INVALID_REQUEST:
                    {
                        Log.Error("Api returned {0}", status);
                        SystemFeedbackDispatcher.DeliverMessage(status.ToString(), FeedbackPriority.Low);
                        break;
                    }

                case LastStatus.NO_INTERNET_CONNECTIVITY:
                    {
                        if(!SuppressNoInternetConnectionMessage)
                            MessageBox.Show("İnternet bağlantısı tespit edilemedi. İstek iptal edildi", "Mevzuat Arşivi", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                        Log.Warning("No internet connection for api request");
                        break;
                    }
            }
        }

        private static void trayIcon_OnDoubleClick(object sender, EventArgs e)
        {
            menuOpType = MenuOperationType.ShowProgram;
            Application.Exit();
        }

        /// <summary>
        /// Runs when a second launch is detected. With the main window already open, this instance
        /// leaves it as it is. Otherwise it sets ShowProgram and ends the running loop, so Main's
        /// next pass opens the main window. Any other running form, such as a licensing dialog, is
        /// closed by that exit as well.
        /// </summary>
        private static void SingleInstance_OnNewInstanceOpened()
        {
            Log.Warning("New instance detected. Closing up");

            if (RunningForm != null)
                if (RunningForm.GetType() == typeof(MainForm))
                    return;

            Log.Info("Showing up main instances form");
            menuOpType = MenuOperationType.ShowProgram;

            // This runs on SingleInstance's thread. Mono's Application.Exit closes the open forms
            // on the calling thread, and the close of a modal dialog (a message box) shown on
            // another thread then never ends, so with one open the exit runs on its thread.
            foreach (Form f in Application.OpenForms)
                if (f.Modal && f.InvokeRequired)
                {
                    f.BeginInvoke(new MethodInvoker(Application.Exit));
                    return;
                }

            Application.Exit();
        }
    }
}
