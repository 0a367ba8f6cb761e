using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraTab;
using PriroTia.jaltezo.io.data.log;
using PriroTia.jaltezo.ui;

namespace PriroTia
{
    /// <summary>
    /// The main window: category tree, full-text search, links of the open title, the opened
    /// documents and the update history in tabs, and a status bar.
    /// </summary>
    public partial class MainForm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Option that opens the update history (sent by the updater's "show updates" button).
        /// </summary>
        private const string OPT_SHOW_UPDATE_HISTORY = "#suh";

        private static readonly Color BOOKMARK_COLOR = Color.Firebrick;

        private DataLayer dl = new DataLayer();

        /// <summary>
        /// Program's option list, applied once when the window loads.
        /// </summary>
        private List<string> loadOptions = null;
        private int appliedOptionCount = 0;

        /// <summary>
        /// Ids of the titles known to have sub-titles, gathered from each category's title list.
        /// </summary>
        private HashSet<int> parentBaslikIds = new HashSet<int>();

        private XtraTabPage tpGuncellemeGecmisi = null;

        public MainForm()
        {
            SplashScreenManager.ShowForm(this, typeof(MainSplashScreen), true, true, false);

            InitializeComponent();
            this.Icon = GenRes.main;

            LoadKategoriler();

            SplashScreenManager.CloseForm(false);
        }

        public MainForm(List<string> options)
            : this()
        {
            loadOptions = options;
        }

        public void SetStatusMessage(string message, StatusMessageType type)
        {
            lblDurum.Text = message;

            switch (type)
            {
                case StatusMessageType.Error:
                case StatusMessageType.Cancel:
                    lblDurum.ForeColor = Color.Red;
                    break;

                case StatusMessageType.Warning:
                    lblDurum.ForeColor = Color.DarkOrange;
                    break;

                default:
                    lblDurum.ForeColor = SystemColors.ControlText;
                    break;
            }
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            // Options are applied once the window exists, since the hosted forms report to
            // Program.StaticMainForm's status bar.
            ApplyLoadOptions();
        }

        /// <summary>
        /// Applies each option of the list once, in the order they were added.
        /// </summary>
        private void ApplyLoadOptions()
        {
            if (loadOptions == null)
                return;

            while (appliedOptionCount < loadOptions.Count)
            {
                string opt = loadOptions[appliedOptionCount++];

                switch (opt)
                {
                    case OPT_SHOW_UPDATE_HISTORY:
                        ShowUpdateLog();
                        break;
                }
            }
        }

        #region Kategoriler

        private static TreeNode CreatePlaceholderNode()
        {
            // The placeholder has no Tag; it marks a node whose children are loaded on first expand.
            return new TreeNode("Yükleniyor...");
        }

        /// <summary>
        /// Only the category tree loads sub-titles, so only its nodes get the placeholder.
        /// </summary>
        private TreeNode CreateBaslikNode(Baslik b, bool expandable)
        {
            TreeNode node = new TreeNode(b.BaslikMetni);
            node.Tag = b;

            if (b.Flag != 0)
                node.ForeColor = BOOKMARK_COLOR;

            if (expandable && parentBaslikIds.Contains(b.ID))
                node.Nodes.Add(CreatePlaceholderNode());

            return node;
        }

        private void LoadKategoriler()
        {
            tvKategoriler.BeginUpdate();
            tvKategoriler.Nodes.Clear();

            foreach (AnaKategori kat in dl.GetAnaKategoriler())
            {
                TreeNode node = new TreeNode(kat.Adi);
                node.Tag = kat;
                node.Nodes.Add(CreatePlaceholderNode());
                tvKategoriler.Nodes.Add(node);
            }

            tvKategoriler.EndUpdate();
        }

        private void tvKategoriler_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            TreeNode node = e.Node;

            if (node.Nodes.Count != 1 || node.Nodes[0].Tag != null)
                return;

            tvKategoriler.BeginUpdate();
            node.Nodes.Clear();

            if (node.Tag is AnaKategori)
            {
                // The list holds every title of the category at any depth. Those whose parent is
                // not in it hang right under the category; the rest come through GetBasliklar when
                // their parent is expanded.
                List<Baslik> basliklar = dl.GetBasliklarByTurID(((AnaKategori)node.Tag).ID);
                HashSet<int> ids = new HashSet<int>();

                foreach (Baslik b in basliklar)
                {
                    ids.Add(b.ID);
                    parentBaslikIds.Add(b.UstID);
                }

                foreach (Baslik b in basliklar)
                {
                    if (!ids.Contains(b.UstID))
                        node.Nodes.Add(CreateBaslikNode(b, true));
                }
            }
            else if (node.Tag is Baslik)
            {
                foreach (Baslik b in dl.GetBasliklar(((Baslik)node.Tag).ID))
                    node.Nodes.Add(CreateBaslikNode(b, true));
            }

            tvKategoriler.EndUpdate();
        }

        private void tvBaslik_MouseDown(object sender, MouseEventArgs e)
        {
            // A right click selects the node first, so the context menu acts on the clicked title.
            // MouseDown comes before the menu opens everywhere; NodeMouseClick comes after it
            // under Mono.
            TreeView tv = (TreeView)sender;
            TreeNode node = tv.GetNodeAt(e.X, e.Y);

            if (e.Button == MouseButtons.Right && node != null)
                tv.SelectedNode = node;
        }

        private void tvBaslik_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            Baslik b = e.Node.Tag as Baslik;

            // Opening reloads the links tree, so it runs after the tree has finished with the
            // clicked node.
            BeginInvoke(new MethodInvoker(() => OpenBaslik(b)));
        }

        /// <summary>
        /// Titles without a document (DosyaID 0) only group sub-titles, so nothing opens for them.
        /// </summary>
        private void OpenBaslik(Baslik b)
        {
            if (b == null || b.DosyaID <= 0)
                return;

            OpenDocument(b.DosyaID, null);
        }

        #endregion

        #region Arama

        private void btnAra_Click(object sender, EventArgs e)
        {
            Search();
        }

        private void txtArama_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                e.SuppressKeyPress = true;
                Search();
            }
        }

        private void Search()
        {
            string keyword = txtArama.Text.Trim();

            // An empty text matches nothing; the previous results are cleared instead of running
            // the search.
            if (keyword.Length == 0)
            {
                gcArama.DataSource = null;
                SetStatusMessage("Aramak istediğiniz kelime veya ifadeyi yazın", StatusMessageType.Warning);
                return;
            }

            List<FTS> results;
            Cursor = Cursors.WaitCursor;
            try
            {
                results = dl.GetBasliklarFTS(keyword);
            }
            catch (SQLiteException ex)
            {
                // The text goes to MATCH as it is typed, so a broken query (an unclosed quote, a
                // lone operator) is refused by SQLite.
                Log.Warning("Search failed for '{0}': {1}", keyword, ex.Message);
                SetStatusMessage("Arama ifadesi geçersiz: " + keyword, StatusMessageType.Error);
                return;
            }
            finally
            {
                Cursor = Cursors.Default;
            }

            gcArama.BeginUpdate();
            gcArama.DataSource = results;
            gcArama.EndUpdate();

            SetStatusMessage(String.Format("Aranan: {0} - {1} sonuç bulundu", keyword, results.Count),
                results.Count == 0 ? StatusMessageType.Warning : StatusMessageType.Info);
        }

        private void gvArama_DoubleClick(object sender, EventArgs e)
        {
            FTS row = gvArama.GetFocusedRow() as FTS;

            // The words found by the search are kept for highlighting in the document.
            if (row != null)
                OpenDocument(row.DosyaID, row.Keywords);
        }

        #endregion

        #region Belgeler

        /// <summary>
        /// Called by the update history with the DosyaId of a double-clicked row.
        /// </summary>
        private void OpenDocument(int dosyaId)
        {
            OpenDocument(dosyaId, null);
        }

        /// <summary>
        /// Opens the document in its own tab, or selects its tab when it is already open. The
        /// title's links are loaded into the links tab.
        /// </summary>
        private void OpenDocument(int dosyaId, string[] keywords)
        {
            string pageName = "tpDosya" + dosyaId;

            foreach (XtraTabPage page in tabBelgeler.TabPages)
            {
                if (page.Name == pageName)
                {
                    // The links tab follows the title opened last, so it is reloaded for this one.
                    tabBelgeler.SelectedTabPage = page;
                    if (page.Tag is Baslik)
                        LoadLinks(((Baslik)page.Tag).ID);
                    return;
                }
            }

            Dosya d = dl.GetDosyaByID(dosyaId);

            // GetDosyaByID leaves ID at 0 when the document could not be read.
            if (d.ID != dosyaId)
            {
                SetStatusMessage("Belge bulunamadı", StatusMessageType.Warning);
                return;
            }

            // An inactive or missing title comes back with ID 0: the document still opens, but
            // there is no title to bookmark and no links to list.
            Baslik b = dl.GetBaslikById(d.BaslikID);

            XtraTabPage tp = new XtraTabPage();
            tp.Name = pageName;
            tp.Text = (d.BaslikMetni.Length > 40 ? d.BaslikMetni.Substring(0, 40) + "..." : d.BaslikMetni);
            tp.Tag = (b.ID > 0 ? b : null);

            WebBrowser wb = new WebBrowser();
            wb.Dock = DockStyle.Fill;
            wb.DocumentCompleted += (s, e) => ApplyDocumentView(wb, d, keywords);
            tp.Controls.Add(wb);

            if (!string.IsNullOrEmpty(d.UserNotes.Data))
            {
                LabelControl lblNot = new LabelControl();
                lblNot.Dock = DockStyle.Top;
                lblNot.Text = "Not: " + d.UserNotes.Data;
                tp.Controls.Add(lblNot);
            }

            tabBelgeler.TabPages.Add(tp);
            tabBelgeler.SelectedTabPage = tp;

            wb.DocumentText = d.Icerik;

            if (b.ID > 0)
                LoadLinks(b.ID);

            SetStatusMessage(d.BaslikMetni, StatusMessageType.Info);
        }

        /// <summary>
        /// Applies the background colour from the settings and highlights the search words and the
        /// user's highlights once the browser has built the document.
        /// </summary>
        private void ApplyDocumentView(WebBrowser wb, Dosya d, string[] keywords)
        {
            // A browser without an engine (Mono) builds no DOM, so Document stays null.
            if (wb.Document == null)
                return;

            DOMHelper dom = new DOMHelper(wb.Document.DomDocument);
            dom.BackgroundColor = Program.appSettings.DocumentBackColor;

            if (keywords != null && keywords.Length > 0)
                dom.LabHighlight(keywords, "usk{ID}", "yellow", null);

            List<string> highlights = new List<string>();
            foreach (UserDataObject h in d.UserHighlights)
            {
                if (!string.IsNullOrEmpty(h.Data))
                    highlights.Add(h.Data);
            }

            if (highlights.Count > 0)
                dom.LabHighlight(highlights.ToArray(), "uhl{ID}", "#b4f0a0", null);
        }

        private void btnSekmeKapat_Click(object sender, EventArgs e)
        {
            XtraTabPage page = tabBelgeler.SelectedTabPage;
            if (page == null)
                return;

            if (page == tpGuncellemeGecmisi)
                tpGuncellemeGecmisi = null;

            tabBelgeler.TabPages.Remove(page);
            page.Dispose();
        }

        #endregion

        #region Bağlantılar

        /// <summary>
        /// Lists the title's links grouped by the category of the linked titles.
        /// </summary>
        private void LoadLinks(int baslikId)
        {
            List<LinkDetay> details = dl.GetLinkDetaylariByBaslikID(baslikId);

            tvBaglantilar.BeginUpdate();
            tvBaglantilar.Nodes.Clear();

            foreach (Link link in dl.GetLinkGruplariByBaslikID(baslikId))
            {
                TreeNode group = new TreeNode(String.Format("{0} ({1})", link.Tur, link.Count));
                group.Tag = link;

                foreach (LinkDetay ld in details)
                {
                    if (ld.BaslikDetay.TurID == link.TurID)
                        group.Nodes.Add(CreateBaslikNode(ld.BaslikDetay, false));
                }

                tvBaglantilar.Nodes.Add(group);
            }

            tvBaglantilar.EndUpdate();
        }

        #endregion

        #region Yer İmi

        /// <summary>
        /// The title the context menu was opened on: the selected node of either tree, or the
        /// title of the selected document tab.
        /// </summary>
        private Baslik GetContextBaslik()
        {
            TreeView tv = ctxBaslik.SourceControl as TreeView;
            if (tv != null)
                return (tv.SelectedNode == null ? null : tv.SelectedNode.Tag as Baslik);

            return (tabBelgeler.SelectedTabPage == null ? null : tabBelgeler.SelectedTabPage.Tag as Baslik);
        }

        private void ctxBaslik_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            Baslik b = GetContextBaslik();
            if (b == null)
            {
                e.Cancel = true;
                return;
            }

            miBaslikAc.Visible = (ctxBaslik.SourceControl is TreeView) && b.DosyaID > 0;
            miYerImi.Text = (b.Flag == 0 ? "Yer İmi Ekle" : "Yer İmini Kaldır");
        }

        private void miBaslikAc_Click(object sender, EventArgs e)
        {
            OpenBaslik(GetContextBaslik());
        }

        private void miYerImi_Click(object sender, EventArgs e)
        {
            Baslik b = GetContextBaslik();
            if (b == null)
                return;

            TreeView tv = ctxBaslik.SourceControl as TreeView;

            int prevFlag = b.Flag;
            b.Flag = (prevFlag == 0 ? 1 : 0);

            // As in the update history, the old value comes back when saving fails.
            if (!dl.SaveBaslikFlag(b))
            {
                b.Flag = prevFlag;
                StyleMsgForm.Show("Kayıt işleminde hata oluştu!", "Mevzuat Arşivi",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (tv != null && tv.SelectedNode != null)
                tv.SelectedNode.ForeColor = (b.Flag != 0 ? BOOKMARK_COLOR : Color.Empty);

            SetStatusMessage(b.Flag != 0 ? "Yer imi eklendi" : "Yer imi kaldırıldı", StatusMessageType.Info);
        }

        #endregion

        #region Güncelleme Geçmişi / Hakkında

        /// <summary>
        /// Hosts the update history as a borderless child form in a tab; an open one is only
        /// selected.
        /// </summary>
        private void ShowUpdateLog()
        {
            if (tpGuncellemeGecmisi != null)
            {
                tabBelgeler.SelectedTabPage = tpGuncellemeGecmisi;
                return;
            }

            UpdateLogForm ulf = new UpdateLogForm(new NewDocumentOpenRequestTrap(OpenDocument));
            ulf.TopLevel = false;
            ulf.Dock = DockStyle.Fill;

            tpGuncellemeGecmisi = new XtraTabPage();
            tpGuncellemeGecmisi.Name = "tpGuncellemeGecmisi";
            tpGuncellemeGecmisi.Text = ulf.Text;
            tpGuncellemeGecmisi.Controls.Add(ulf);

            tabBelgeler.TabPages.Add(tpGuncellemeGecmisi);
            tabBelgeler.SelectedTabPage = tpGuncellemeGecmisi;

            ulf.Show();
        }

        private void btnGuncellemeGecmisi_Click(object sender, EventArgs e)
        {
            ShowUpdateLog();
        }

        private void btnHakkinda_Click(object sender, EventArgs e)
        {
            using (AboutBox about = new AboutBox())
            {
                about.ShowDialog(this);
            }
        }

        #endregion
    }
}
