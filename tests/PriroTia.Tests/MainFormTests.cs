using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using PriroTia.jaltezo.lg.sys;
using Xunit;

namespace PriroTia.Tests
{
    /// <summary>
    /// Main window (J13, J19) on a database made from Database/schema.sql in a temp folder.
    /// </summary>
    [Collection("Database")]
    public class MainFormTests : IDisposable
    {
        private readonly string dbFile = Path.Combine(Path.GetTempPath(), "h7db_" + Guid.NewGuid().ToString("N") + ".db");

        // One edited title with a document: one row of update history.
        private const string Fixture =
            "INSERT INTO TURLER(ID,UST_ID,ADI,SIRA,AKTIF) VALUES(1,NULL,'Kanunlar',1,1);" +
            "INSERT INTO DOSYALAR(ID,ICERIK_YENI) VALUES(100,'<html><body>metin</body></html>');" +
            "INSERT INTO BASLIKLAR(ID,UST_ID,TUR_ID,TEPE_TUR_ID,BASLIK,SIRA,DOSYA_ID,DUZENLEME_TARIHI,AKTIF) " +
            "VALUES(11,0,1,1,'TÜRK CEZA KANUNU',1,100,'2024-05-02 10:00:00',1);";

        public MainFormTests()
        {
            DatabaseExecutor.SQLITE_CS = "Data Source=" + dbFile;
            Program.appSettings = new SystemSettings();

            using (SQLiteConnection c = new SQLiteConnection(DatabaseExecutor.SQLITE_CS))
            {
                c.Open();
                using (SQLiteCommand cmd = new SQLiteCommand(File.ReadAllText(FindSchema()) + Fixture, c))
                    cmd.ExecuteNonQuery();
            }
        }

        public void Dispose()
        {
            if (Program.StaticMainForm != null)
                Program.StaticMainForm.Dispose();
            Program.StaticMainForm = null;
            File.Delete(dbFile);
        }

        private static string FindSchema()
        {
            for (DirectoryInfo d = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); d != null; d = d.Parent)
            {
                string p = Path.Combine(d.FullName, "003_PriroTia", "src", "PriroTia", "Database", "schema.sql");
                if (File.Exists(p))
                    return p;
            }
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "schema.sql");
        }

        private static T Find<T>(Control parent) where T : Control
        {
            foreach (Control c in parent.Controls)
            {
                T found = (c as T) ?? Find<T>(c);
                if (found != null)
                    return found;
            }
            return null;
        }

        private static ToolStripItem StatusLabel(MainForm form)
        {
            return Find<StatusStrip>(form).Items[0];
        }

        /// <summary>
        /// Opens the window as Program does: StaticMainForm is set before the window loads.
        /// </summary>
        private static MainForm OpenMainForm(List<string> options)
        {
            MainForm form = new MainForm(options);
            Program.StaticMainForm = form;
            form.Show();
            Application.DoEvents();
            return form;
        }

        [Fact]
        public void J13_SetStatusMessage_ShowsTextInStatusBar()
        {
            MainForm form = new MainForm();
            Program.StaticMainForm = form;

            form.SetStatusMessage("Güncelleştirmeleri alabileceğiniz son tarih: 01.01.2030 [10 Gün Kaldı]", StatusMessageType.Error);

            Assert.Equal("Güncelleştirmeleri alabileceğiniz son tarih: 01.01.2030 [10 Gün Kaldı]", StatusLabel(form).Text);
            Assert.Equal(Color.Red, StatusLabel(form).ForeColor);
        }

        [Fact]
        public void J19_SuhOption_OpensUpdateHistoryInMainWindow()
        {
            MainForm form = OpenMainForm(new List<string> { "#suh" });

            Assert.NotNull(Find<UpdateLogForm>(form));
            // The hosted form loaded its rows and reported to the main window's status bar.
            Assert.Equal("1 adet güncelleme geçmişi görüntüleniyor", StatusLabel(form).Text);
        }

        [Fact]
        public void J19_SuhOptionAddedWhileOpen_OpensUpdateHistory()
        {
            List<string> options = new List<string>();
            MainForm form = OpenMainForm(options);
            Assert.Null(Find<UpdateLogForm>(form));

            // Program.RequestMainScreenLoad adds to the same live list while the window is open.
            options.Add("#suh");

            Stopwatch sw = Stopwatch.StartNew();
            while (Find<UpdateLogForm>(form) == null && sw.ElapsedMilliseconds < 5000)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(50);
            }

            Assert.NotNull(Find<UpdateLogForm>(form));
        }
    }
}
