namespace PriroTia
{
    partial class MainForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlUst = new System.Windows.Forms.Panel();
            this.btnHakkinda = new DevExpress.XtraEditors.SimpleButton();
            this.btnSekmeKapat = new DevExpress.XtraEditors.SimpleButton();
            this.btnGuncellemeGecmisi = new DevExpress.XtraEditors.SimpleButton();
            this.splitAna = new System.Windows.Forms.SplitContainer();
            this.tabSol = new DevExpress.XtraTab.XtraTabControl();
            this.tpKategoriler = new DevExpress.XtraTab.XtraTabPage();
            this.tvKategoriler = new System.Windows.Forms.TreeView();
            this.ctxBaslik = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.miBaslikAc = new System.Windows.Forms.ToolStripMenuItem();
            this.miYerImi = new System.Windows.Forms.ToolStripMenuItem();
            this.tpArama = new DevExpress.XtraTab.XtraTabPage();
            this.gcArama = new DevExpress.XtraGrid.GridControl();
            this.gvArama = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gcolTip = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcolKategori = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcolAltKategori = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcolText = new DevExpress.XtraGrid.Columns.GridColumn();
            this.pnlArama = new System.Windows.Forms.Panel();
            this.txtArama = new DevExpress.XtraEditors.TextEdit();
            this.btnAra = new DevExpress.XtraEditors.SimpleButton();
            this.tpBaglantilar = new DevExpress.XtraTab.XtraTabPage();
            this.tvBaglantilar = new System.Windows.Forms.TreeView();
            this.tabBelgeler = new DevExpress.XtraTab.XtraTabControl();
            this.ssDurum = new System.Windows.Forms.StatusStrip();
            this.lblDurum = new System.Windows.Forms.ToolStripStatusLabel();
            this.pnlUst.SuspendLayout();
            this.splitAna.Panel1.SuspendLayout();
            this.splitAna.Panel2.SuspendLayout();
            this.splitAna.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabSol)).BeginInit();
            this.tabSol.SuspendLayout();
            this.tpKategoriler.SuspendLayout();
            this.ctxBaslik.SuspendLayout();
            this.tpArama.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcArama)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvArama)).BeginInit();
            this.pnlArama.SuspendLayout();
            this.tpBaglantilar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabBelgeler)).BeginInit();
            this.ssDurum.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlUst
            // 
            this.pnlUst.Controls.Add(this.btnHakkinda);
            this.pnlUst.Controls.Add(this.btnSekmeKapat);
            this.pnlUst.Controls.Add(this.btnGuncellemeGecmisi);
            this.pnlUst.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlUst.Location = new System.Drawing.Point(0, 0);
            this.pnlUst.Name = "pnlUst";
            this.pnlUst.Size = new System.Drawing.Size(1000, 40);
            this.pnlUst.TabIndex = 0;
            // 
            // btnHakkinda
            // 
            this.btnHakkinda.Location = new System.Drawing.Point(304, 7);
            this.btnHakkinda.Name = "btnHakkinda";
            this.btnHakkinda.Size = new System.Drawing.Size(100, 26);
            this.btnHakkinda.TabIndex = 2;
            this.btnHakkinda.Text = "Hakkında";
            this.btnHakkinda.Click += new System.EventHandler(this.btnHakkinda_Click);
            // 
            // btnSekmeKapat
            // 
            this.btnSekmeKapat.Location = new System.Drawing.Point(158, 7);
            this.btnSekmeKapat.Name = "btnSekmeKapat";
            this.btnSekmeKapat.Size = new System.Drawing.Size(140, 26);
            this.btnSekmeKapat.TabIndex = 1;
            this.btnSekmeKapat.Text = "Sekmeyi Kapat";
            this.btnSekmeKapat.Click += new System.EventHandler(this.btnSekmeKapat_Click);
            // 
            // btnGuncellemeGecmisi
            // 
            this.btnGuncellemeGecmisi.Location = new System.Drawing.Point(12, 7);
            this.btnGuncellemeGecmisi.Name = "btnGuncellemeGecmisi";
            this.btnGuncellemeGecmisi.Size = new System.Drawing.Size(140, 26);
            this.btnGuncellemeGecmisi.TabIndex = 0;
            this.btnGuncellemeGecmisi.Text = "Güncelleme Geçmişi";
            this.btnGuncellemeGecmisi.Click += new System.EventHandler(this.btnGuncellemeGecmisi_Click);
            // 
            // splitAna
            // 
            this.splitAna.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitAna.Location = new System.Drawing.Point(0, 40);
            this.splitAna.Name = "splitAna";
            // 
            // splitAna.Panel1
            // 
            this.splitAna.Panel1.Controls.Add(this.tabSol);
            // 
            // splitAna.Panel2
            // 
            this.splitAna.Panel2.Controls.Add(this.tabBelgeler);
            this.splitAna.Size = new System.Drawing.Size(1000, 588);
            this.splitAna.SplitterDistance = 320;
            this.splitAna.TabIndex = 1;
            // 
            // tabSol
            // 
            this.tabSol.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabSol.Location = new System.Drawing.Point(0, 0);
            this.tabSol.Name = "tabSol";
            this.tabSol.SelectedTabPage = this.tpKategoriler;
            this.tabSol.Size = new System.Drawing.Size(320, 588);
            this.tabSol.TabIndex = 0;
            this.tabSol.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tpKategoriler,
            this.tpArama,
            this.tpBaglantilar});
            // 
            // tpKategoriler
            // 
            this.tpKategoriler.Controls.Add(this.tvKategoriler);
            this.tpKategoriler.Name = "tpKategoriler";
            this.tpKategoriler.Size = new System.Drawing.Size(314, 560);
            this.tpKategoriler.Text = "Kategoriler";
            // 
            // tvKategoriler
            // 
            this.tvKategoriler.ContextMenuStrip = this.ctxBaslik;
            this.tvKategoriler.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvKategoriler.HideSelection = false;
            this.tvKategoriler.Location = new System.Drawing.Point(0, 0);
            this.tvKategoriler.Name = "tvKategoriler";
            this.tvKategoriler.Size = new System.Drawing.Size(314, 560);
            this.tvKategoriler.TabIndex = 0;
            this.tvKategoriler.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.tvKategoriler_BeforeExpand);
            this.tvKategoriler.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tvBaslik_MouseDown);
            this.tvKategoriler.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tvBaslik_NodeMouseDoubleClick);
            // 
            // ctxBaslik
            // 
            this.ctxBaslik.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miBaslikAc,
            this.miYerImi});
            this.ctxBaslik.Name = "ctxBaslik";
            this.ctxBaslik.Size = new System.Drawing.Size(170, 48);
            this.ctxBaslik.Opening += new System.ComponentModel.CancelEventHandler(this.ctxBaslik_Opening);
            // 
            // miBaslikAc
            // 
            this.miBaslikAc.Name = "miBaslikAc";
            this.miBaslikAc.Size = new System.Drawing.Size(169, 22);
            this.miBaslikAc.Text = "Aç";
            this.miBaslikAc.Click += new System.EventHandler(this.miBaslikAc_Click);
            // 
            // miYerImi
            // 
            this.miYerImi.Name = "miYerImi";
            this.miYerImi.Size = new System.Drawing.Size(169, 22);
            this.miYerImi.Text = "Yer İmi Ekle";
            this.miYerImi.Click += new System.EventHandler(this.miYerImi_Click);
            // 
            // tpArama
            // 
            this.tpArama.Controls.Add(this.gcArama);
            this.tpArama.Controls.Add(this.pnlArama);
            this.tpArama.Name = "tpArama";
            this.tpArama.Size = new System.Drawing.Size(314, 560);
            this.tpArama.Text = "Arama";
            // 
            // gcArama
            // 
            this.gcArama.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gcArama.Location = new System.Drawing.Point(0, 30);
            this.gcArama.MainView = this.gvArama;
            this.gcArama.Name = "gcArama";
            this.gcArama.Size = new System.Drawing.Size(314, 530);
            this.gcArama.TabIndex = 1;
            this.gcArama.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvArama});
            // 
            // gvArama
            // 
            this.gvArama.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gcolTip,
            this.gcolKategori,
            this.gcolAltKategori,
            this.gcolText});
            this.gvArama.GridControl = this.gcArama;
            this.gvArama.Name = "gvArama";
            this.gvArama.OptionsBehavior.Editable = false;
            this.gvArama.OptionsView.ShowIndicator = false;
            this.gvArama.DoubleClick += new System.EventHandler(this.gvArama_DoubleClick);
            // 
            // gcolTip
            // 
            this.gcolTip.Caption = "Tip";
            this.gcolTip.FieldName = "Tip";
            this.gcolTip.Name = "gcolTip";
            this.gcolTip.Visible = true;
            this.gcolTip.VisibleIndex = 0;
            this.gcolTip.Width = 50;
            // 
            // gcolKategori
            // 
            this.gcolKategori.Caption = "Kategori";
            this.gcolKategori.FieldName = "Kategori";
            this.gcolKategori.Name = "gcolKategori";
            this.gcolKategori.Visible = true;
            this.gcolKategori.VisibleIndex = 1;
            this.gcolKategori.Width = 70;
            // 
            // gcolAltKategori
            // 
            this.gcolAltKategori.Caption = "Alt Kategori";
            this.gcolAltKategori.FieldName = "AltKategori";
            this.gcolAltKategori.Name = "gcolAltKategori";
            this.gcolAltKategori.Visible = true;
            this.gcolAltKategori.VisibleIndex = 2;
            this.gcolAltKategori.Width = 70;
            // 
            // gcolText
            // 
            this.gcolText.Caption = "Metin";
            this.gcolText.FieldName = "Text";
            this.gcolText.Name = "gcolText";
            this.gcolText.Visible = true;
            this.gcolText.VisibleIndex = 3;
            this.gcolText.Width = 200;
            // 
            // pnlArama
            // 
            this.pnlArama.Controls.Add(this.txtArama);
            this.pnlArama.Controls.Add(this.btnAra);
            this.pnlArama.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlArama.Location = new System.Drawing.Point(0, 0);
            this.pnlArama.Name = "pnlArama";
            this.pnlArama.Padding = new System.Windows.Forms.Padding(3);
            this.pnlArama.Size = new System.Drawing.Size(314, 30);
            this.pnlArama.TabIndex = 0;
            // 
            // txtArama
            // 
            this.txtArama.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtArama.Location = new System.Drawing.Point(3, 3);
            this.txtArama.Name = "txtArama";
            this.txtArama.Size = new System.Drawing.Size(233, 20);
            this.txtArama.TabIndex = 0;
            this.txtArama.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtArama_KeyDown);
            // 
            // btnAra
            // 
            this.btnAra.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnAra.Location = new System.Drawing.Point(236, 3);
            this.btnAra.Name = "btnAra";
            this.btnAra.Size = new System.Drawing.Size(75, 24);
            this.btnAra.TabIndex = 1;
            this.btnAra.Text = "Ara";
            this.btnAra.Click += new System.EventHandler(this.btnAra_Click);
            // 
            // tpBaglantilar
            // 
            this.tpBaglantilar.Controls.Add(this.tvBaglantilar);
            this.tpBaglantilar.Name = "tpBaglantilar";
            this.tpBaglantilar.Size = new System.Drawing.Size(314, 560);
            this.tpBaglantilar.Text = "Bağlantılar";
            // 
            // tvBaglantilar
            // 
            this.tvBaglantilar.ContextMenuStrip = this.ctxBaslik;
            this.tvBaglantilar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvBaglantilar.HideSelection = false;
            this.tvBaglantilar.Location = new System.Drawing.Point(0, 0);
            this.tvBaglantilar.Name = "tvBaglantilar";
            this.tvBaglantilar.Size = new System.Drawing.Size(314, 560);
            this.tvBaglantilar.TabIndex = 0;
            this.tvBaglantilar.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tvBaslik_MouseDown);
            this.tvBaglantilar.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tvBaslik_NodeMouseDoubleClick);
            // 
            // tabBelgeler
            // 
            this.tabBelgeler.ContextMenuStrip = this.ctxBaslik;
            this.tabBelgeler.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabBelgeler.Location = new System.Drawing.Point(0, 0);
            this.tabBelgeler.Name = "tabBelgeler";
            this.tabBelgeler.Size = new System.Drawing.Size(676, 588);
            this.tabBelgeler.TabIndex = 0;
            // 
            // ssDurum
            // 
            this.ssDurum.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblDurum});
            this.ssDurum.Location = new System.Drawing.Point(0, 628);
            this.ssDurum.Name = "ssDurum";
            this.ssDurum.Size = new System.Drawing.Size(1000, 22);
            this.ssDurum.TabIndex = 2;
            // 
            // lblDurum
            // 
            this.lblDurum.Name = "lblDurum";
            this.lblDurum.Size = new System.Drawing.Size(985, 17);
            this.lblDurum.Spring = true;
            this.lblDurum.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1000, 650);
            this.Controls.Add(this.splitAna);
            this.Controls.Add(this.pnlUst);
            this.Controls.Add(this.ssDurum);
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Mevzuat Arşivi";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.pnlUst.ResumeLayout(false);
            this.splitAna.Panel1.ResumeLayout(false);
            this.splitAna.Panel2.ResumeLayout(false);
            this.splitAna.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabSol)).EndInit();
            this.tabSol.ResumeLayout(false);
            this.tpKategoriler.ResumeLayout(false);
            this.ctxBaslik.ResumeLayout(false);
            this.tpArama.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gcArama)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvArama)).EndInit();
            this.pnlArama.ResumeLayout(false);
            this.tpBaglantilar.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabBelgeler)).EndInit();
            this.ssDurum.ResumeLayout(false);
            this.ssDurum.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel pnlUst;
        private DevExpress.XtraEditors.SimpleButton btnGuncellemeGecmisi;
        private DevExpress.XtraEditors.SimpleButton btnSekmeKapat;
        private DevExpress.XtraEditors.SimpleButton btnHakkinda;
        private System.Windows.Forms.SplitContainer splitAna;
        private DevExpress.XtraTab.XtraTabControl tabSol;
        private DevExpress.XtraTab.XtraTabPage tpKategoriler;
        private System.Windows.Forms.TreeView tvKategoriler;
        private DevExpress.XtraTab.XtraTabPage tpArama;
        private System.Windows.Forms.Panel pnlArama;
        private DevExpress.XtraEditors.TextEdit txtArama;
        private DevExpress.XtraEditors.SimpleButton btnAra;
        private DevExpress.XtraGrid.GridControl gcArama;
        private DevExpress.XtraGrid.Views.Grid.GridView gvArama;
        private DevExpress.XtraGrid.Columns.GridColumn gcolTip;
        private DevExpress.XtraGrid.Columns.GridColumn gcolKategori;
        private DevExpress.XtraGrid.Columns.GridColumn gcolAltKategori;
        private DevExpress.XtraGrid.Columns.GridColumn gcolText;
        private DevExpress.XtraTab.XtraTabPage tpBaglantilar;
        private System.Windows.Forms.TreeView tvBaglantilar;
        private DevExpress.XtraTab.XtraTabControl tabBelgeler;
        private System.Windows.Forms.ContextMenuStrip ctxBaslik;
        private System.Windows.Forms.ToolStripMenuItem miBaslikAc;
        private System.Windows.Forms.ToolStripMenuItem miYerImi;
        private System.Windows.Forms.StatusStrip ssDurum;
        private System.Windows.Forms.ToolStripStatusLabel lblDurum;
    }
}
