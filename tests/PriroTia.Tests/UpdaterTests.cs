using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using MevzUpdatePackerSvc;
using PriroTia.jaltezo.io.data;
using PriroTia.jaltezo.io.net.filedownloader;
using PriroTia.jaltezo.lg.sys;
using PriroTia.jaltezo.lg.update;
using RegistrationClientLibrary.Core;
using RegistrationServerLibrary.Core.Registration;
using Xunit;

// Mono's drawing library crashes the test host when two collections make forms at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PriroTia.Tests
{
    /// <summary>
    /// The updater touches the database, Program's statics and Api's statics at once, so its tests
    /// run alone.
    /// </summary>
    [CollectionDefinition("Updater", DisableParallelization = true)]
    public class UpdaterCollection
    {
    }

    /// <summary>
    /// Updater (J21-J24) behind the licence check: Program.currentRegKey is set in memory as the check
    /// would set it; the update list and the .mup files come from the test's own HttpListener.
    /// </summary>
    [Collection("Updater")]
    public class UpdaterTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "h8upd_" + Guid.NewGuid().ToString("N"));
        private readonly string downloads;
        private readonly HttpListener listener = new HttpListener();
        private readonly List<string> requests = new List<string>();
        private readonly Dictionary<string, byte[]> packages = new Dictionary<string, byte[]>();
        private string updateList = "[]";

        private const string Fixture =
            "INSERT INTO TURLER(ID,UST_ID,ADI,SIRA,AKTIF) VALUES(1,NULL,'Kanunlar',1,1),(2,1,'Vergi',1,1);" +
            "INSERT INTO BASLIKLAR(ID,UST_ID,TUR_ID,TEPE_TUR_ID,BASLIK,SIRA,DOSYA_ID,OLUSTURMA_TARIHI,DUZENLEME_TARIHI,SAYI_NO,BELGE_YIL,AKTIF) VALUES" +
            "(10,0,2,1,'ESKİ KANUN',1,100,'2001-01-01 00:00:00',NULL,'1',2001,1)," +
            "(11,0,2,1,'SİLİNECEK YÖNETMELİK',2,0,'2002-01-01 00:00:00',NULL,'2',2002,1);" +
            "INSERT INTO DOSYALAR(ID,ICERIK_YENI) VALUES(100,'<html><body>eski metin</body></html>');" +
            "INSERT INTO BASLIK_FTS(docid,BASLIK) VALUES(10,'ESKİ KANUN'),(11,'SİLİNECEK YÖNETMELİK');" +
            "INSERT INTO DOSYALAR_FTS(docid,ICERIK_YENI) VALUES(100,'eski metin');";

        public UpdaterTests()
        {
            downloads = Path.Combine(dir, "dl");
            Directory.CreateDirectory(downloads);
            TestDatabase.Create(Path.Combine(dir, "mevzuat.db"), Fixture);

            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            string host = "127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            listener.Prefixes.Add("http://" + host + "/");
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();

            Api.Initialize(host);
            Predefinitions.PD_DOWNLOAD_SERVER_URI = "http://" + host + "/updates/";
            Predefinitions.PD_DOWNLOAD_PATH = downloads + Path.DirectorySeparatorChar;
            Program.currentRegKey = new RegistrationKeyInformation("hw", 7, false, 30) { LicenseId = "LIC-7" };
        }

        public void Dispose()
        {
            listener.Close();
            Program.currentRegKey = null;
            Directory.Delete(dir, true);
        }

        private void Serve()
        {
            try
            {
                while (listener.IsListening)
                {
                    HttpListenerContext ctx = listener.GetContext();
                    string path = ctx.Request.Url.PathAndQuery;
                    lock (requests)
                        requests.Add(path);

                    byte[] data = null;
                    if (path.StartsWith("/Customer/GetUpdatesEx"))
                        data = Encoding.UTF8.GetBytes(updateList);
                    else if (path.StartsWith("/Management/License/SetLastUpdateDateOfLicense"))
                        data = Encoding.UTF8.GetBytes("{\"status\":\"SUCCESS\"}");
                    else if (path.StartsWith("/updates/slow"))
                        Thread.Sleep(3000);
                    else if (path.StartsWith("/updates/"))
                        packages.TryGetValue(Path.GetFileNameWithoutExtension(ctx.Request.Url.AbsolutePath), out data);

                    if (data == null)
                        ctx.Response.StatusCode = 404;
                    else
                    {
                        ctx.Response.ContentLength64 = data.Length;
                        ctx.Response.OutputStream.Write(data, 0, data.Length);
                    }
                    ctx.Response.Close();
                }
            }
            catch (Exception) { }
        }

        private int Requests(string path)
        {
            lock (requests)
                return requests.Count(r => r.StartsWith(path));
        }

        /// <summary>
        /// A BASLIKLAR record as the package writer puts it: every column but the identity, with the
        /// SQL Server type names that UpdateItem turns into TYP tags; null columns are DBNull.
        /// </summary>
        private static UpdateItem Baslik(OperationType op, int id, string baslik, int dosyaId, DateTime olusturma, object duzenleme)
        {
            UpdateItem item = new UpdateItem(op, "BASLIKLAR", "ID", id, false);
            if (op == OperationType.Delete)
                return item;
            object[,] cols = { { "UST_ID", "int", 0 }, { "TUR_ID", "int", 2 }, { "TEPE_TUR_ID", "int", 1 }, { "BASLIK", "nvarchar", baslik },
                { "SIRA", "int", 3 }, { "DOSYA_ID", "int", dosyaId }, { "OLUSTURMA_TARIHI", "datetime", olusturma },
                { "DUZENLEME_TARIHI", "datetime", duzenleme }, { "SAYI_NO", "nvarchar", "213" }, { "ESAS_NO", "nvarchar", DBNull.Value },
                { "KARAR_NO", "nvarchar", DBNull.Value }, { "DAIRE_NO", "nvarchar", DBNull.Value }, { "BELGE_YIL", "int", 1961 }, { "AKTIF", "bit", true } };
            for (int i = 0; i < cols.GetLength(0); i++)
                item.AddUpdateField(new ColumnValue { Column = (string)cols[i, 0], SqlType = (string)cols[i, 1], Value = cols[i, 2] });
            return item;
        }

        private static UpdateItem Dosya(int id, string html)
        {
            UpdateItem item = new UpdateItem(OperationType.Insert, "DOSYALAR", "ID", id, false);
            item.AddUpdateField(new ColumnValue { Column = "ICERIK_YENI", SqlType = "ntext", Value = html });
            return item;
        }

        /// <summary>
        /// Writes a package as UpdatePackageFileIo's Dump does (the PACK element around each item's
        /// OP/ITEM text, deflated by CompressedFileStream) and serves it as name.mup.
        /// </summary>
        private void Publish(string name, params UpdateItem[] items)
        {
            string file = Path.Combine(dir, name + ".pack");
            using (CompressedFileStream cfs = new CompressedFileStream(file, IoMode.Write))
            {
                byte[] data = Encoding.UTF8.GetBytes("<PACK DATE=\"7-3-2024\">" + string.Concat(items.Select(i => i.ToString())) + "</PACK>");
                cfs.Write(data, 0, data.Length);
            }
            packages[name] = File.ReadAllBytes(file);
        }

        private void PublishGood(string name)
        {
            Publish(name,
                Dosya(101, "<html><head><title>x</title></head><body><p>Vergi usul hükümleri</p></body></html>"),
                Baslik(OperationType.Insert, 12, "VERGİ USUL KANUNU", 101, new DateTime(2024, 2, 1), new DateTime(2024, 2, 5, 10, 0, 0)),
                Baslik(OperationType.Update, 10, "ESKİ KANUN (DEĞİŞİK)", 100, new DateTime(2001, 1, 1), new DateTime(2024, 3, 1, 9, 30, 0)),
                Baslik(OperationType.Delete, 11, null, 0, DateTime.MinValue, null));
        }

        private Updater Checked(string list)
        {
            updateList = list;
            Updater u = new Updater();
            u.CheckForUpdates();
            return u;
        }

        [Fact]
        public void J21_CheckForUpdatesAsksWithTheLastAppliedPackAndReadsTheList()
        {
            DataLayer.SetLastAppliedUpdatePackage("p0");
            updateList = "[\"p1\",\"p2\"]";
            Updater u = new Updater();

            Assert.Equal(UpdateStatus.UpdateAvailable, u.CheckForUpdates());
            Assert.Equal(2, u.AvailableUpdateCount);
            Assert.Equal(1, Requests("/Customer/GetUpdatesEx?machineId=" + Api.HardwareId +
                "&licenseId=LIC-7&lastAppliedUpdatePack=p0&appVersion=" + Program.CurrentVersion));

            updateList = "[]";
            Assert.Equal(UpdateStatus.Updated, u.CheckForUpdates());
            Assert.Equal(0, u.AvailableUpdateCount);

            // a refusal answers no list: not applicable once the licence has expired
            updateList = "{\"status\":\"LICENSE_EXPIRED\"}";
            Program.currentRegKey.Expiration = DateTime.Now.AddDays(-1);
            Assert.Equal(UpdateStatus.NotApplicable, u.CheckForUpdates());
        }

        [Fact]
        public void J22_DownloadUpdatesSavesEachListedPackageInTheDownloadFolder()
        {
            PublishGood("p1");
            Updater u = Checked("[\"p1\"]");
            List<int> progress = new List<int>();
            u.OnProgress += (t, e) =>
            {
                if (t == UpdateProgressType.DownloadingProgress)
                    progress.Add(((DownloadingEventArg)e).Progress);
            };

            Assert.True(u.DownloadUpdates());
            Assert.Equal(packages["p1"], File.ReadAllBytes(Path.Combine(downloads, "p1.mup")));
            Assert.Equal(100, progress.Last());
        }

        [Fact]
        public void J22_CancelledDownloadIsReportedAndLeavesNoFile()
        {
            FileDownloader fd = new FileDownloader();
            ManualResetEvent completed = new ManualResetEvent(false);
            System.ComponentModel.AsyncCompletedEventArgs result = null;
            fd.DownloadFileCompleted += (s, e) => { result = e; completed.Set(); };

            fd.QueueAsyncDownload(new Uri(Predefinitions.PD_DOWNLOAD_SERVER_URI + "slow.mup"), Path.Combine(downloads, "slow.mup"), "p");
            Thread.Sleep(500);
            fd.CancelAsync();

            Assert.True(completed.WaitOne(5000));
            Assert.True(result.Cancelled);
            Assert.Equal("p", result.UserState);
            Assert.False(File.Exists(Path.Combine(downloads, "slow.mup")));
        }

        [Fact]
        public void J22_MissingPackageFailsAfterTheRetriesAndDropsAllDownloads()
        {
            PublishGood("p1");
            Updater u = Checked("[\"p1\",\"p9\"]");
            List<string> events = new List<string>();
            u.OnProgress += (t, e) =>
            {
                if (t == UpdateProgressType.RetryDownloading)
                    events.Add(e.ObjectName + ":" + ((RetryDownloadingEventArg)e).RemainingCount);
                else if (t == UpdateProgressType.Error)
                    events.Add(((UpdateErrorEventArg)e).ErrorMessage);
            };

            Assert.False(u.DownloadUpdates());
            Assert.Equal(4, Requests("/updates/p9.mup"));
            Assert.Equal(new[] { "p9:2", "p9:1", "p9:0", "Toplam deneme hakkı doldu. Paket indirilemedi. " }, events);
            Assert.Empty(Directory.GetFiles(downloads));
        }

        [Fact]
        public void J23_ApplyUpdatesWritesRowsFtsAndDatesThenTheLastPack()
        {
            PublishGood("p1");
            Updater u = Checked("[\"p1\"]");
            Assert.True(u.DownloadUpdates());

            Assert.Equal(ApplyResult.CompleteSuccess, u.ApplyUpdates());

            DataLayer dl = new DataLayer();
            Baslik yeni = dl.GetBaslikById(12);
            Assert.Equal("VERGİ USUL KANUNU", yeni.BaslikMetni);
            Assert.Equal(101, yeni.DosyaID);
            Assert.Equal(new DateTime(2024, 2, 1), yeni.OlusturmaTarihi);
            Assert.Equal(new DateTime(2024, 2, 5, 10, 0, 0), yeni.DuzenlemeTarihi);
            Baslik eski = dl.GetBaslikById(10);
            Assert.Equal("ESKİ KANUN (DEĞİŞİK)", eski.BaslikMetni);
            Assert.Equal(new DateTime(2024, 3, 1, 9, 30, 0), eski.DuzenlemeTarihi);
            Assert.Equal(new DateTime(2001, 1, 1), eski.OlusturmaTarihi);
            Assert.Equal(0L, TestDatabase.Exec("SELECT COUNT(*) FROM BASLIKLAR WHERE ID = 11"));

            Assert.Equal("10:ESKİ KANUN (DEĞİŞİK)|12:VERGİ USUL KANUNU", TestDatabase.Exec("SELECT group_concat(docid || ':' || BASLIK, '|') FROM (SELECT docid, BASLIK FROM BASLIK_FTS ORDER BY docid)"));
            Assert.Equal("Vergi usul hükümleri", TestDatabase.Exec("SELECT ICERIK_YENI FROM DOSYALAR_FTS WHERE docid = 101"));
            Assert.Equal(new[] { "Başlık", "İçerik" }, dl.GetBasliklarFTS("vergi").Where(f => f.BaslikID == 12).Select(f => f.Tip).OrderBy(s => s));

            Assert.Equal("p1", dl.GetLastAppliedUpdatePackage());
            Assert.False(File.Exists(Path.Combine(downloads, "p1.mup")));
            Assert.Equal(1, Requests("/Management/License/SetLastUpdateDateOfLicense?machineId=" + Api.HardwareId + "&licenseId=LIC-7"));

            // a column is found by its whole name, not inside a longer one before it
            UpdateItem link = new UpdateItem(OperationType.Insert, "LINKLER", "ID", 1, false);
            link.AddUpdateField(new ColumnValue { Column = "ILGILI_BASLIK_ID", SqlType = "int", Value = 11 });
            link.AddUpdateField(new ColumnValue { Column = "BASLIK_ID", SqlType = "int", Value = 10 });
            Assert.Equal(10, link.GetColumnValue("BASLIK_ID"));
        }

        [Fact]
        public void J23_PackageWithABadStatementLeavesTheDatabaseAsItWas()
        {
            Publish("p1", Baslik(OperationType.Insert, 12, "VERGİ USUL KANUNU", 101, new DateTime(2024, 2, 1), new DateTime(2024, 2, 5)));
            UpdateItem bad = new UpdateItem(OperationType.Insert, "YOK", "ID", 1, false);
            bad.AddUpdateField(new ColumnValue { Column = "A", SqlType = "int", Value = 1 });
            Publish("p2", Baslik(OperationType.Update, 10, "DEĞİŞMEMELİ", 100, new DateTime(2001, 1, 1), new DateTime(2024, 3, 1)),
                Baslik(OperationType.Delete, 11, null, 0, DateTime.MinValue, null), bad);
            Updater u = Checked("[\"p1\",\"p2\"]");
            Assert.True(u.DownloadUpdates());

            Assert.Equal(ApplyResult.PartialSuccess, u.ApplyUpdates());

            Assert.Equal(1, u.AppliedUpdateCount);
            Assert.Equal("ESKİ KANUN|SİLİNECEK YÖNETMELİK|VERGİ USUL KANUNU", TestDatabase.Exec("SELECT group_concat(BASLIK, '|') FROM (SELECT BASLIK FROM BASLIKLAR ORDER BY ID)"));
            Assert.Equal(DBNull.Value, TestDatabase.Exec("SELECT DUZENLEME_TARIHI FROM BASLIKLAR WHERE ID = 10"));
            Assert.Equal("ESKİ KANUN|SİLİNECEK YÖNETMELİK|VERGİ USUL KANUNU", TestDatabase.Exec("SELECT group_concat(BASLIK, '|') FROM (SELECT BASLIK FROM BASLIK_FTS ORDER BY docid)"));
            Assert.Equal("p1", new DataLayer().GetLastAppliedUpdatePackage());
            Assert.True(File.Exists(Path.Combine(downloads, "p2.mup")));
        }

        /// <summary>
        /// Waits for an open UserNotifyForm whose labels hold the text and returns it.
        /// </summary>
        private static UserNotifyForm WaitNotification(string text)
        {
            for (int i = 0; i < 300; i++)
            {
                foreach (UserNotifyForm f in Application.OpenForms.OfType<UserNotifyForm>().ToList())
                {
                    if (f.IsHandleCreated && (bool)f.Invoke(new Func<bool>(() => f.Controls.OfType<Label>().Any(l => l.Text.Contains(text)))))
                        return f;
                }
                Thread.Sleep(100);
            }
            throw new TimeoutException(text);
        }

        [Fact]
        public void J24_ForceOnARegisteredUpdaterRunsOnePassAndOffersTheUpdates()
        {
            PublishGood("p1");
            updateList = "[\"p1\"]";

            Assert.True(Updater.RegisterBackgroundUpdater(false));
            try
            {
                Updater.ForceUpdater(true);
                UserNotifyForm form = WaitNotification("1 adet güncelleme başarıyla kuruldu");
                Button hayir = (Button)form.Invoke(new Func<Button>(() => form.Controls.OfType<Button>().Single(b => b.Text == "Hayır")));
                form.Invoke(new MethodInvoker(hayir.PerformClick));
                for (int i = 0; i < 50 && !form.IsDisposed; i++)
                    Thread.Sleep(100);
                Assert.True(form.IsDisposed);
            }
            finally
            {
                Updater.UnregisterBackgroundUpdater();
            }

            Assert.Equal(1, Requests("/Customer/GetUpdatesEx"));
            Assert.Equal(1, Requests("/updates/p1.mup"));
            Assert.Equal("p1", new DataLayer().GetLastAppliedUpdatePackage());
            Assert.Equal("VERGİ USUL KANUNU", new DataLayer().GetBaslikById(12).BaslikMetni);
        }

        [Fact]
        public void J24_NotifyOnlyUpdaterTellsOfWaitingUpdatesAndDownloadsNothing()
        {
            PublishGood("p1");
            updateList = "[\"p1\"]";

            Assert.True(Updater.RegisterBackgroundUpdater(true));
            try
            {
                Updater.ForceUpdater(false);
                UserNotifyForm form = WaitNotification("1 adet bekleyen güncelleme mevcut");
                form.Invoke(new MethodInvoker(form.Close));
            }
            finally
            {
                Updater.UnregisterBackgroundUpdater();
            }

            Assert.Equal(0, Requests("/updates/"));
            Assert.Null(new DataLayer().GetLastAppliedUpdatePackage());
        }
    }
}
