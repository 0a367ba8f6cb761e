using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using PriroTia.jaltezo.io.data.log;
using PriroTia.jaltezo.lg.sys;
using PriroTia.jaltezo.ui;
using Xunit;

namespace PriroTia.Tests
{
    /// <summary>
    /// Start and the tray loop (J1, J24; J4 is ProgramSupportTests' two-process test). The settings file is MevzuatSetting.msf beside the test
    /// program, as Program.MakeProgramPath makes it. The tests run alone (the "Updater"
    /// collection): they touch Program's and the updater's statics, ProgramSupportTests' program
    /// starts write the same settings file, and Mono's drawing library crashes when the tray icon
    /// is made while another collection makes forms.
    /// </summary>
    [Collection("Updater")]
    public class StartupTests : IDisposable
    {
        private static readonly BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Static;
        private readonly string settingsFile = Program.MakeProgramPath("MevzuatSetting.msf");

        public StartupTests()
        {
            File.Delete(settingsFile);
        }

        public void Dispose()
        {
            File.Delete(settingsFile);
        }

        [Fact]
        public void J1_SettingsLoadWritesDefaults_SavedChangeReadsBack_BrokenFileGivesDefaults()
        {
            SystemSettings s = SystemSettings.Load();

            Assert.True(File.Exists(settingsFile));
            Assert.True(s.EnableAutoUpdate);
            Assert.Equal("ivew", s.DebugLogFlags);

            s.DocumentBackColor = "#EEEEEE";
            s.UpdateLogExpirationDays = 30;
            s.Save();
            s = SystemSettings.Load();
            Assert.Equal("#EEEEEE", s.DocumentBackColor);
            Assert.Equal(30, s.UpdateLogExpirationDays);

            File.WriteAllText(settingsFile, "bozuk");
            Assert.Equal("#FFFFFF", SystemSettings.Load().DocumentBackColor);
            Assert.NotEqual("bozuk", File.ReadAllText(settingsFile));
        }

        [Fact]
        public void J1_OptionsLogAndTray_ParsedIntoAppOptionsAndLogFlags()
        {
            FieldInfo flags = typeof(Log).GetField("flags", Private);
            flags.SetValue(null, (LogType)0);

            typeof(Program).GetMethod("ParseOptions", Private).Invoke(null, new object[] { new[] { "-LOG", "Vi", "-tray" } });

            Assert.True(Program.appOptions.HasOption("-tray"));
            Assert.True(Program.appOptions.HasFlag("-log", "v"));
            Assert.True(Program.appOptions.HasFlag("-log", "i"));
            Assert.False(Program.appOptions.HasOption("-fixmode"));
            Assert.Equal(LogType.Verbose | LogType.Info, (LogType)flags.GetValue(null));

            // Under Turkish culture "I" lower-cases to "ı": options and flags still match.
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("tr-TR");
            try
            {
                typeof(Program).GetMethod("ParseOptions", Private).Invoke(null, new object[] { new[] { "-FIXMODE", "-log", "I" } });
                Assert.True(Program.appOptions.HasOption("-fixmode"));
                Assert.True(Program.appOptions.HasFlag("-LOG", "I"));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void J3_TrayMenuItemAddedAfterShowing_HidesWithTheRest()
        {
            SystemTray tray = new SystemTray();
            ContextMenuItem open = tray.AddContextMenuItem("mnShowApp", "Mevzuat Arşivi'ni Aç", null);
            tray.ShowTrayIcon();
            tray.AddContextMenuItem("mnCloseApp", "Çıkış", null);

            tray.HideTrayIcon();

            Assert.Null(open.MenuItem);
        }

        [Fact]
        public void J24_BreakNonUiLoop_FromNotificationsOwnFormLoop_EndsTheTrayLoop()
        {
            // Its own domain, so that the tray loop's thread is the first UI thread there, as Main's is.
            AppDomain domain = AppDomain.CreateDomain("J24", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                domain.DoCallBack(TrayLoopBrokenByNotification);
                Assert.True((bool)domain.GetData("trayLoopEnded"));
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }

        private static void TrayLoopBrokenByNotification()
        {
            Thread tray = new Thread(() =>
            {
                // As the notification's "Evet" does: on its own thread, inside its own form loop.
                System.Windows.Forms.Timer notify = new System.Windows.Forms.Timer { Interval = 200 };
                notify.Tick += (s, e) =>
                {
                    notify.Stop();
                    new Thread(() =>
                    {
                        Form form = new Form();
                        form.Shown += (fs, fe) => Program.BreakNonUiLoop();
                        Application.Run(form);
                    }) { IsBackground = true }.Start();
                };
                notify.Start();
                Program.StartUILoop();
            }) { IsBackground = true };
            tray.Start();
            AppDomain.CurrentDomain.SetData("trayLoopEnded", tray.Join(10000));
        }
    }
}
