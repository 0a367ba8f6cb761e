/*
 * Shows the latest update log entries in a grid and lets the user open, remove or color-flag them.
 * The constructor keeps the delegate used to open documents, and loading binds the list from a
 * DataLayer as the grid's data source. Context-menu items remove entries through
 * RemoveBaslikUpdateDate or write a new Flag through SaveGuncellemeFlag, and the Flag column draws
 * that value as one of four pin images.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;

namespace PriroTia
{
    public class UpdateLogForm : XtraForm
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraGrid.GridControl gcUpdateLog;
        private DevExpress.XtraGrid.Views.Grid.GridView gwLogResult;
        private DevExpress.XtraGrid.Columns.GridColumn gcolDate;
        private DevExpress.XtraGrid.Columns.GridColumn gcolBaslik;
        private DevExpress.XtraGrid.Views.Layout.LayoutView layoutView1;
        private DevExpress.XtraGrid.Views.Layout.LayoutViewCard layoutViewCard1;
        private System.Windows.Forms.ContextMenuStrip gridCtxMenu;
        private System.Windows.Forms.ToolStripMenuItem mnRemoveUpdateLog;
        private System.Windows.Forms.ToolStripMenuItem mnRemoveAllLogs;
        private System.Windows.Forms.ToolStripMenuItem miDurumAtamasi;
        private System.Windows.Forms.ToolStripMenuItem miDurumKırmızı;
        private System.Windows.Forms.ToolStripMenuItem miDurumMavi;
        private System.Windows.Forms.ToolStripMenuItem miDurumYesil;
        private System.Windows.Forms.ToolStripMenuItem miDurumGri;
        private DevExpress.XtraGrid.Columns.GridColumn gcolDurum;
        private DevExpress.Utils.ImageCollection mnTreeNodeStates;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryItemImageComboBox1;
        private DevExpress.XtraGrid.Columns.GridColumn gcolTepeTur;

        /// <summary>
        /// Used by miDurumAta_Click; the other handlers create their own DataLayer.
        /// </summary>
        private DataLayer dl = new DataLayer();

        /// <summary>
        /// Invoked directly with a row's DosyaId on double-click, so it must be non-null.
        /// </summary>
        private NewDocumentOpenRequestTrap newDocumentRequest;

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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UpdateLogForm));
            this.gcUpdateLog = new DevExpress.XtraGrid.GridControl();
            this.gwLogResult = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gcolDurum = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemImageComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.mnTreeNodeStates = new DevExpress.Utils.ImageCollection(this.components);
            this.gcolDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcolTepeTur = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcolBaslik = new DevExpress.XtraGrid.Columns.GridColumn();
            this.layoutView1 = new DevExpress.XtraGrid.Views.Layout.LayoutView();
            this.layoutViewCard1 = new DevExpress.XtraGrid.Views.Layout.LayoutViewCard();
            this.gridCtxMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnRemoveUpdateLog = new System.Windows.Forms.ToolStripMenuItem();
            this.mnRemoveAllLogs = new System.Windows.Forms.ToolStripMenuItem();
            this.miDurumAtamasi = new System.Windows.Forms.ToolStripMenuItem();
            this.miDurumKırmızı = new System.Windows.Forms.ToolStripMenuItem();
            this.miDurumMavi = new System.Windows.Forms.ToolStripMenuItem();
            this.miDurumYesil = new System.Windows.Forms.ToolStripMenuItem();
            this.miDurumGri = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.gcUpdateLog)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gwLogResult)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mnTreeNodeStates)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewCard1)).BeginInit();
            this.gridCtxMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // gcUpdateLog
            // 
            this.gcUpdateLog.Dock = System.Windows.Forms.DockStyle.Fill;
            gridLevelNode1.RelationName = "Level1";
            this.gcUpdateLog.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode1});
            this.gcUpdateLog.Location = new System.Drawing.Point(0, 0);
            this.gcUpdateLog.MainView = this.gwLogResult;
            this.gcUpdateLog.Margin = new System.Windows.Forms.Padding(0);
            this.gcUpdateLog.Name = "gcUpdateLog";
            this.gcUpdateLog.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemImageComboBox1});
            this.gcUpdateLog.Size = new System.Drawing.Size(468, 377);
            this.gcUpdateLog.TabIndex = 0;
            this.gcUpdateLog.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gwLogResult,
            this.layoutView1});
            // 
            // gwLogResult
            // 
            this.gwLogResult.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.gwLogResult.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gcolDurum,
            this.gcolDate,
            this.gcolTepeTur,
            this.gcolBaslik});
            this.gwLogResult.GridControl = this.gcUpdateLog;
            this.gwLogResult.Images = this.mnTreeNodeStates;
            this.gwLogResult.Name = "gwLogResult";
            this.gwLogResult.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.True;
            this.gwLogResult.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.True;
            this.gwLogResult.OptionsBehavior.Editable = false;
            this.gwLogResult.OptionsView.ShowIndicator = false;
            this.gwLogResult.DoubleClick += new System.EventHandler(this.gwLogResult_DoubleClick);
            // 
            // gcolDurum
            // 
            this.gcolDurum.AppearanceCell.Options.UseTextOptions = true;
            this.gcolDurum.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gcolDurum.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gcolDurum.Caption = "Durum";
            this.gcolDurum.ColumnEdit = this.repositoryItemImageComboBox1;
            this.gcolDurum.FieldName = "Flag";
            this.gcolDurum.ImageAlignment = System.Drawing.StringAlignment.Center;
            this.gcolDurum.MaxWidth = 50;
            this.gcolDurum.MinWidth = 50;
            this.gcolDurum.Name = "gcolDurum";
            this.gcolDurum.Visible = true;
            this.gcolDurum.VisibleIndex = 0;
            this.gcolDurum.Width = 50;
            // 
            // repositoryItemImageComboBox1
            // 
            this.repositoryItemImageComboBox1.AutoHeight = false;
            this.repositoryItemImageComboBox1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemImageComboBox1.GlyphAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.repositoryItemImageComboBox1.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 0, 0),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 1, 1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 2, 2),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 3, 3)});
            this.repositoryItemImageComboBox1.LargeImages = this.mnTreeNodeStates;
            this.repositoryItemImageComboBox1.Name = "repositoryItemImageComboBox1";
            this.repositoryItemImageComboBox1.SmallImages = this.mnTreeNodeStates;
            // 
            // mnTreeNodeStates
            // 
            this.mnTreeNodeStates.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("mnTreeNodeStates.ImageStream")));
            this.mnTreeNodeStates.Images.SetKeyName(0, "red_pin.png");
            this.mnTreeNodeStates.Images.SetKeyName(1, "blue_pin.png");
            this.mnTreeNodeStates.Images.SetKeyName(2, "1383875196_Map-Marker-Push-Pin--Chartreuse.png");
            this.mnTreeNodeStates.Images.SetKeyName(3, "1383875190_Map-Marker-Push-Pin--Gray2.png");
            // 
            // gcolDate
            // 
            this.gcolDate.Caption = "Tarih";
            this.gcolDate.FieldName = "Tarih";
            this.gcolDate.Name = "gcolDate";
            this.gcolDate.OptionsColumn.FixedWidth = true;
            this.gcolDate.Visible = true;
            this.gcolDate.VisibleIndex = 1;
            this.gcolDate.Width = 68;
            // 
            // gcolTepeTur
            // 
            this.gcolTepeTur.Caption = "Tepe Tür";
            this.gcolTepeTur.FieldName = "TepeTur";
            this.gcolTepeTur.Name = "gcolTepeTur";
            this.gcolTepeTur.OptionsColumn.FixedWidth = true;
            this.gcolTepeTur.Visible = true;
            this.gcolTepeTur.VisibleIndex = 2;
            this.gcolTepeTur.Width = 105;
            // 
            // gcolBaslik
            // 
            this.gcolBaslik.Caption = "Başlık";
            this.gcolBaslik.FieldName = "Baslik";
            this.gcolBaslik.Name = "gcolBaslik";
            this.gcolBaslik.Visible = true;
            this.gcolBaslik.VisibleIndex = 3;
            this.gcolBaslik.Width = 245;
            // 
            // layoutView1
            // 
            this.layoutView1.GridControl = this.gcUpdateLog;
            this.layoutView1.Name = "layoutView1";
            this.layoutView1.TemplateCard = this.layoutViewCard1;
            // 
            // layoutViewCard1
            // 
            this.layoutViewCard1.ExpandButtonLocation = DevExpress.Utils.GroupElementLocation.BeforeText;
            this.layoutViewCard1.Name = "layoutViewTemplateCard";
            // 
            // gridCtxMenu
            // 
            this.gridCtxMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnRemoveUpdateLog,
            this.mnRemoveAllLogs,
            this.miDurumAtamasi});
            this.gridCtxMenu.Name = "gridCtxMenu";
            this.gridCtxMenu.Size = new System.Drawing.Size(224, 70);
            // 
            // mnRemoveUpdateLog
            // 
            this.mnRemoveUpdateLog.Name = "mnRemoveUpdateLog";
            this.mnRemoveUpdateLog.Size = new System.Drawing.Size(223, 22);
            this.mnRemoveUpdateLog.Text = "Güncelleme kaydından çıkar";
            this.mnRemoveUpdateLog.Click += new System.EventHandler(this.mnRemoveUpdateLog_Click);
            // 
            // mnRemoveAllLogs
            // 
            this.mnRemoveAllLogs.Name = "mnRemoveAllLogs";
            this.mnRemoveAllLogs.Size = new System.Drawing.Size(223, 22);
            this.mnRemoveAllLogs.Text = "Tüm kayıtları sil";
            this.mnRemoveAllLogs.Click += new System.EventHandler(this.mnRemoveAllLogs_Click);
            // 
            // miDurumAtamasi
            // 
            this.miDurumAtamasi.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miDurumKırmızı,
            this.miDurumMavi,
            this.miDurumYesil,
            this.miDurumGri});
            this.miDurumAtamasi.Name = "miDurumAtamasi";
            this.miDurumAtamasi.Size = new System.Drawing.Size(223, 22);
            this.miDurumAtamasi.Text = "Durum Ataması";
            // 
            // miDurumKırmızı
            // 
            this.miDurumKırmızı.Name = "miDurumKırmızı";
            this.miDurumKırmızı.Size = new System.Drawing.Size(139, 22);
            this.miDurumKırmızı.Tag = "0";
            this.miDurumKırmızı.Text = "Kırmızı Renk";
            this.miDurumKırmızı.Click += new System.EventHandler(this.miDurumAta_Click);
            // 
            // miDurumMavi
            // 
            this.miDurumMavi.Name = "miDurumMavi";
            this.miDurumMavi.Size = new System.Drawing.Size(139, 22);
            this.miDurumMavi.Tag = "1";
            this.miDurumMavi.Text = "Mavi Renk";
            this.miDurumMavi.Click += new System.EventHandler(this.miDurumAta_Click);
            // 
            // miDurumYesil
            // 
            this.miDurumYesil.Name = "miDurumYesil";
            this.miDurumYesil.Size = new System.Drawing.Size(139, 22);
            this.miDurumYesil.Tag = "2";
            this.miDurumYesil.Text = "Yeşil Renk";
            this.miDurumYesil.Click += new System.EventHandler(this.miDurumAta_Click);
            // 
            // miDurumGri
            // 
            this.miDurumGri.Name = "miDurumGri";
            this.miDurumGri.Size = new System.Drawing.Size(139, 22);
            this.miDurumGri.Tag = "3";
            this.miDurumGri.Text = "Gri Renk";
            this.miDurumGri.Click += new System.EventHandler(this.miDurumAta_Click);
            // 
            // UpdateLogForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(468, 377);
            this.ContextMenuStrip = this.gridCtxMenu;
            this.Controls.Add(this.gcUpdateLog);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UpdateLogForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Güncelleme Geçmişi";
            this.Load += new System.EventHandler(this.UpdateLogForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gcUpdateLog)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gwLogResult)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mnTreeNodeStates)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewCard1)).EndInit();
            this.gridCtxMenu.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        public UpdateLogForm(NewDocumentOpenRequestTrap docOpenRequest)
        {
            newDocumentRequest = docOpenRequest;
            InitializeComponent();
        }

        private void UpdateLogForm_Load(object sender, EventArgs e)
        {
            DataLayer dl = new DataLayer();
            List<UpdateLog> logs = dl.GetLastUpdateLogs();
            // With no logs the method returns before binding, so the grid gets no data source and
            // only the status bar reports it.
            if (logs.Count == 0)
            {
                Program.StaticMainForm.SetStatusMessage("Geçerli bir güncelleme kaydı yok",
                    StatusMessageType.Info);
                return;
            }
            Program.StaticMainForm.SetStatusMessage(String.Format("{0} adet güncelleme geçmişi görüntüleniyor", logs.Count),
                StatusMessageType.Info);
            gcUpdateLog.BeginUpdate();
            gcUpdateLog.DataSource = logs;
            gcUpdateLog.EndUpdate();
        }

        private void gwLogResult_DoubleClick(object sender, EventArgs e)
        {
            // The row acted on is the focused one; the count check only stops the handler when
            // nothing is selected.
            if (gwLogResult.SelectedRowsCount > 0)
            {
                UpdateLog row = (UpdateLog)gwLogResult.GetFocusedRow();
                newDocumentRequest.Invoke(row.DosyaId);
            }
        }

        private void mnRemoveAllLogs_Click(object sender, EventArgs e)
        {
            DataLayer dl = new DataLayer();
            // Passes -1 rather than a row's BaslikId, then clears the data source so the grid
            // empties without reading the logs again.
            dl.RemoveBaslikUpdateDate(-1);
            gcUpdateLog.BeginUpdate();
            gcUpdateLog.DataSource = null;
            gcUpdateLog.EndUpdate();
        }

        private void mnRemoveUpdateLog_Click(object sender, EventArgs e)
        {
            DataLayer dl = new DataLayer();
            if (gwLogResult.SelectedRowsCount > 0)
            {
                UpdateLog row = (UpdateLog)gwLogResult.GetFocusedRow();
                // The stored entry is removed first, then the selected rows leave the bound list.
                dl.RemoveBaslikUpdateDate(row.BaslikId);
                gwLogResult.DeleteSelectedRows();
            }
        }

        private void miDurumAta_Click(object sender, EventArgs e)
        {
            // Acts only when exactly one row is selected.
            if (gwLogResult.SelectedRowsCount == 1)
            {
                UpdateLog row = (UpdateLog)gwLogResult.GetFocusedRow();
                // Each color item's Tag holds its flag as text; for example Gri Renk has Tag "3",
                // so nFlag is 3 and the Flag column shows image 3 of mnTreeNodeStates.
                int nFlag = Convert.ToInt32(((ToolStripMenuItem)sender).Tag);
                // Kept so the row can be put back if saving fails; the refresh below runs either
                // way, so the grid shows the value the row ends with.
                int nPrevFlag = row.Flag;
                row.Flag = nFlag;
                if (!dl.SaveGuncellemeFlag(row))
                {
                    row.Flag = nPrevFlag;
                    StyleMsgForm.Show("Kayıt işleminde hata oluştu!", "Mevzuat Arşivi",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                gwLogResult.RefreshRow(gwLogResult.FocusedRowHandle);
            }
        }
    }
}
