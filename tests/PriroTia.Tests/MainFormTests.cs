using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using PriroTia.jaltezo.lg.sys;
using Xunit;

namespace PriroTia.Tests
{
    /// <summary>
    /// Main window (J13, J17-J20) on a database made from Database/schema.sql in a temp folder.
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
            Program.appSettings = new SystemSettings();
            TestDatabase.Create(dbFile, Fixture);
        }

        public void Dispose()
        {
            if (Program.StaticMainForm != null)
                Program.StaticMainForm.Dispose();
            Program.StaticMainForm = null;
            File.Delete(dbFile);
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
        public void J20_AboutBox_ShowsCustomerAndLicence()
        {
            Program.currentCustomer = new jaltezo.io.license.CustomerInfo();
            Program.currentCustomer.customer = new RegistrationServerLibrary.Core.Registration.Customer();
            Program.currentCustomer.customer.NameSurname = "Ayşe Yılmaz";
            Program.currentRegKey = new RegistrationServerLibrary.Core.Registration.RegistrationKeyInformation("hw", 7, true, 10);
            try
            {
                using (AboutBox about = new AboutBox())
                {
                    about.Show();

                    Assert.Equal("Ayşe Yılmaz", about.Controls.Find("lblClientNameSurname", true)[0].Text);
                    Assert.Equal("Evet", about.Controls.Find("lblClientTrial", true)[0].Text);
                    Assert.Equal(Program.currentRegKey.RemainDays + " Gün", about.Controls.Find("lblClientExpireDays", true)[0].Text);
                }
            }
            finally
            {
                Program.currentCustomer = null;
                Program.currentRegKey = null;
            }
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
        public void J18_RightClickedTitle_IsTheOneBookmarked()
        {
            MainForm form = OpenMainForm(null);
            TreeView tv = (TreeView)form.Controls.Find("tvKategoriler", true)[0];
            TreeNode kategori = tv.Nodes[0];
            kategori.Expand();
            tv.SelectedNode = kategori;
            TreeNode baslik = kategori.Nodes[0];

            // The right button goes down on the title, then the menu opens (Mono raises
            // NodeMouseClick only after the menu has opened).
            const System.Reflection.BindingFlags nonPublic = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
            typeof(Control).GetMethod("OnMouseDown", nonPublic)
                .Invoke(tv, new object[] { new MouseEventArgs(MouseButtons.Right, 1, baslik.Bounds.X + 2, baslik.Bounds.Y + 2, 0) });
            Point sp = tv.PointToScreen(new Point(baslik.Bounds.X + 2, baslik.Bounds.Y + 2));
            typeof(TreeView).GetMethod("WndProc", nonPublic)
                .Invoke(tv, new object[] { Message.Create(tv.Handle, 0x007B, tv.Handle, (IntPtr)((sp.Y << 16) | sp.X)) });
            tv.ContextMenuStrip.Items["miYerImi"].PerformClick();
            tv.ContextMenuStrip.Close();

            Assert.Equal(1, new DataLayer().GetBaslikById(11).Flag);
        }

        [Fact]
        public void J17_ReopenedDocument_ListsItsOwnLinks()
        {
            TestDatabase.Exec("INSERT INTO DOSYALAR(ID,ICERIK_YENI) VALUES(101,'metin');" +
                "INSERT INTO BASLIKLAR(ID,UST_ID,TUR_ID,TEPE_TUR_ID,BASLIK,SIRA,DOSYA_ID,AKTIF) VALUES(12,0,1,1,'CEZA MUHAKEMESİ KANUNU',2,101,1);" +
                "INSERT INTO LINKLER(BASLIK_ID,ILGILI_BASLIK_ID,AKTIF) VALUES(11,12,1);");
            MainForm form = OpenMainForm(null);
            System.Reflection.MethodInfo open = typeof(MainForm).GetMethod("OpenDocument",
                System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic, null, new[] { typeof(int) }, null);

            // 100 (one link), then 101 (none), then 100 again: its tab is selected and its link listed.
            foreach (int dosyaId in new[] { 100, 101, 100 })
                open.Invoke(form, new object[] { dosyaId });

            Assert.Single(((TreeView)form.Controls.Find("tvBaglantilar", true)[0]).Nodes);
        }
    }
}
