namespace PriroTia
{
    partial class AboutBox
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.btnSend = new DevExpress.XtraEditors.SimpleButton();
            this.txtNameSurname = new DevExpress.XtraEditors.TextEdit();
            this.txtMessage = new DevExpress.XtraEditors.MemoEdit();
            this.gcProgramDetaylari = new DevExpress.XtraEditors.GroupControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.lblProgramName = new DevExpress.XtraEditors.LabelControl();
            this.lblMail = new DevExpress.XtraEditors.LabelControl();
            this.lblWeb = new DevExpress.XtraEditors.LabelControl();
            this.lblTel2 = new DevExpress.XtraEditors.LabelControl();
            this.lblTel1 = new DevExpress.XtraEditors.LabelControl();
            this.lblFirmName = new DevExpress.XtraEditors.LabelControl();
            this.gpKullaniciGeriBildirim = new DevExpress.XtraEditors.GroupControl();
            this.lblClientMessage = new DevExpress.XtraEditors.LabelControl();
            this.lblClientName = new DevExpress.XtraEditors.LabelControl();
            this.gcLisansDetaylari = new DevExpress.XtraEditors.GroupControl();
            this.lblClientExpireDays = new DevExpress.XtraEditors.LabelControl();
            this.lblClientExpireDate = new DevExpress.XtraEditors.LabelControl();
            this.lblClientTrial = new DevExpress.XtraEditors.LabelControl();
            this.lblClientMail = new DevExpress.XtraEditors.LabelControl();
            this.lblClientNameSurname = new DevExpress.XtraEditors.LabelControl();
            this.lblClientExpireDaysLabel = new DevExpress.XtraEditors.LabelControl();
            this.lblClientExpireDateLabel = new DevExpress.XtraEditors.LabelControl();
            this.lblClientTrialLabel = new DevExpress.XtraEditors.LabelControl();
            this.lblClientMailLabel = new DevExpress.XtraEditors.LabelControl();
            this.lblClientNameSurnameLabel = new DevExpress.XtraEditors.LabelControl();
            this.chkSendLogs = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNameSurname.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMessage.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcProgramDetaylari)).BeginInit();
            this.gcProgramDetaylari.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gpKullaniciGeriBildirim)).BeginInit();
            this.gpKullaniciGeriBildirim.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcLisansDetaylari)).BeginInit();
            this.gcLisansDetaylari.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkSendLogs.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::PriroTia.Properties.Resources.logo;
            this.pictureBox1.Location = new System.Drawing.Point(16, 34);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(236, 79);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // btnSend
            // 
            this.btnSend.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSend.Location = new System.Drawing.Point(205, 420);
            this.btnSend.Name = "btnSend";
            this.btnSend.Size = new System.Drawing.Size(121, 23);
            this.btnSend.TabIndex = 9;
            this.btnSend.Text = "Gönder";
            this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
            // 
            // txtNameSurname
            // 
            this.txtNameSurname.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtNameSurname.Enabled = false;
            this.txtNameSurname.Location = new System.Drawing.Point(13, 53);
            this.txtNameSurname.Name = "txtNameSurname";
            this.txtNameSurname.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.txtNameSurname.Size = new System.Drawing.Size(313, 20);
            this.txtNameSurname.TabIndex = 10;
            // 
            // txtMessage
            // 
            this.txtMessage.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtMessage.Location = new System.Drawing.Point(13, 98);
            this.txtMessage.Name = "txtMessage";
            this.txtMessage.Size = new System.Drawing.Size(313, 291);
            this.txtMessage.TabIndex = 11;
            // 
            // gcProgramDetaylari
            // 
            this.gcProgramDetaylari.Controls.Add(this.labelControl1);
            this.gcProgramDetaylari.Controls.Add(this.pictureBox2);
            this.gcProgramDetaylari.Controls.Add(this.lblProgramName);
            this.gcProgramDetaylari.Controls.Add(this.lblMail);
            this.gcProgramDetaylari.Controls.Add(this.lblWeb);
            this.gcProgramDetaylari.Controls.Add(this.lblTel2);
            this.gcProgramDetaylari.Controls.Add(this.lblTel1);
            this.gcProgramDetaylari.Controls.Add(this.lblFirmName);
            this.gcProgramDetaylari.Controls.Add(this.pictureBox1);
            this.gcProgramDetaylari.Location = new System.Drawing.Point(9, 9);
            this.gcProgramDetaylari.Name = "gcProgramDetaylari";
            this.gcProgramDetaylari.Size = new System.Drawing.Size(269, 306);
            this.gcProgramDetaylari.TabIndex = 12;
            this.gcProgramDetaylari.Text = "Program Detayları";
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl1.Location = new System.Drawing.Point(87, 256);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(95, 13);
            this.labelControl1.TabIndex = 8;
            this.labelControl1.Text = "Yazılım Geliştirici";
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = global::PriroTia.Properties.Resources.tblogo;
            this.pictureBox2.Location = new System.Drawing.Point(46, 275);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(177, 24);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox2.TabIndex = 7;
            this.pictureBox2.TabStop = false;
            this.pictureBox2.Click += new System.EventHandler(this.pictureBox2_Click);
            // 
            // lblProgramName
            // 
            this.lblProgramName.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblProgramName.Location = new System.Drawing.Point(16, 135);
            this.lblProgramName.Name = "lblProgramName";
            this.lblProgramName.Size = new System.Drawing.Size(84, 13);
            this.lblProgramName.TabIndex = 6;
            this.lblProgramName.Text = "Mevzuat Arşivi";
            // 
            // lblMail
            // 
            this.lblMail.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline);
            this.lblMail.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.lblMail.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblMail.Location = new System.Drawing.Point(16, 230);
            this.lblMail.Name = "lblMail";
            this.lblMail.Size = new System.Drawing.Size(117, 13);
            this.lblMail.TabIndex = 5;
            this.lblMail.Text = "info@vendor.example";
            this.lblMail.Click += new System.EventHandler(this.lblMail_Click);
            // 
            // lblWeb
            // 
            this.lblWeb.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline);
            this.lblWeb.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.lblWeb.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblWeb.Location = new System.Drawing.Point(16, 211);
            this.lblWeb.Name = "lblWeb";
            this.lblWeb.Size = new System.Drawing.Size(117, 13);
            this.lblWeb.TabIndex = 4;
            this.lblWeb.Text = "www.vendor.example";
            this.lblWeb.Click += new System.EventHandler(this.lblWeb_Click);
            // 
            // lblTel2
            // 
            this.lblTel2.Location = new System.Drawing.Point(16, 192);
            this.lblTel2.Name = "lblTel2";
            this.lblTel2.Size = new System.Drawing.Size(92, 13);
            this.lblTel2.TabIndex = 3;
            this.lblTel2.Text = "+90 000 000 00 02";
            // 
            // lblTel1
            // 
            this.lblTel1.Location = new System.Drawing.Point(16, 173);
            this.lblTel1.Name = "lblTel1";
            this.lblTel1.Size = new System.Drawing.Size(92, 13);
            this.lblTel1.TabIndex = 2;
            this.lblTel1.Text = "+90 000 000 00 01";
            // 
            // lblFirmName
            // 
            this.lblFirmName.Location = new System.Drawing.Point(16, 154);
            this.lblFirmName.Name = "lblFirmName";
            this.lblFirmName.Size = new System.Drawing.Size(190, 13);
            this.lblFirmName.TabIndex = 1;
            this.lblFirmName.Text = "Örnek Bilgi Teknolojileri A.Ş.";
            // 
            // gpKullaniciGeriBildirim
            // 
            this.gpKullaniciGeriBildirim.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.gpKullaniciGeriBildirim.Controls.Add(this.chkSendLogs);
            this.gpKullaniciGeriBildirim.Controls.Add(this.lblClientMessage);
            this.gpKullaniciGeriBildirim.Controls.Add(this.lblClientName);
            this.gpKullaniciGeriBildirim.Controls.Add(this.btnSend);
            this.gpKullaniciGeriBildirim.Controls.Add(this.txtMessage);
            this.gpKullaniciGeriBildirim.Controls.Add(this.txtNameSurname);
            this.gpKullaniciGeriBildirim.Location = new System.Drawing.Point(287, 9);
            this.gpKullaniciGeriBildirim.Margin = new System.Windows.Forms.Padding(10, 3, 3, 3);
            this.gpKullaniciGeriBildirim.Name = "gpKullaniciGeriBildirim";
            this.gpKullaniciGeriBildirim.Size = new System.Drawing.Size(339, 448);
            this.gpKullaniciGeriBildirim.TabIndex = 13;
            this.gpKullaniciGeriBildirim.Text = "Bizimle Düşüncelerinizi Paylaşın";
            // 
            // lblClientMessage
            // 
            this.lblClientMessage.Location = new System.Drawing.Point(15, 79);
            this.lblClientMessage.Name = "lblClientMessage";
            this.lblClientMessage.Size = new System.Drawing.Size(43, 13);
            this.lblClientMessage.TabIndex = 13;
            this.lblClientMessage.Text = "Mesajınız";
            // 
            // lblClientName
            // 
            this.lblClientName.Location = new System.Drawing.Point(13, 34);
            this.lblClientName.Name = "lblClientName";
            this.lblClientName.Size = new System.Drawing.Size(90, 13);
            this.lblClientName.TabIndex = 12;
            this.lblClientName.Text = "Kullanıcı Adı Soyadı";
            // 
            // gcLisansDetaylari
            // 
            this.gcLisansDetaylari.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.gcLisansDetaylari.Controls.Add(this.lblClientExpireDays);
            this.gcLisansDetaylari.Controls.Add(this.lblClientExpireDate);
            this.gcLisansDetaylari.Controls.Add(this.lblClientTrial);
            this.gcLisansDetaylari.Controls.Add(this.lblClientMail);
            this.gcLisansDetaylari.Controls.Add(this.lblClientNameSurname);
            this.gcLisansDetaylari.Controls.Add(this.lblClientExpireDaysLabel);
            this.gcLisansDetaylari.Controls.Add(this.lblClientExpireDateLabel);
            this.gcLisansDetaylari.Controls.Add(this.lblClientTrialLabel);
            this.gcLisansDetaylari.Controls.Add(this.lblClientMailLabel);
            this.gcLisansDetaylari.Controls.Add(this.lblClientNameSurnameLabel);
            this.gcLisansDetaylari.Location = new System.Drawing.Point(9, 321);
            this.gcLisansDetaylari.Name = "gcLisansDetaylari";
            this.gcLisansDetaylari.Size = new System.Drawing.Size(269, 139);
            this.gcLisansDetaylari.TabIndex = 14;
            this.gcLisansDetaylari.Text = "Lisans Detayları";
            this.gcLisansDetaylari.Paint += new System.Windows.Forms.PaintEventHandler(this.gcLisansDetaylari_Paint);
            // 
            // lblClientExpireDays
            // 
            this.lblClientExpireDays.Location = new System.Drawing.Point(115, 112);
            this.lblClientExpireDays.Name = "lblClientExpireDays";
            this.lblClientExpireDays.Size = new System.Drawing.Size(91, 13);
            this.lblClientExpireDays.TabIndex = 9;
            this.lblClientExpireDays.Text = "lblClientExpireDays";
            // 
            // lblClientExpireDate
            // 
            this.lblClientExpireDate.Location = new System.Drawing.Point(115, 93);
            this.lblClientExpireDate.Name = "lblClientExpireDate";
            this.lblClientExpireDate.Size = new System.Drawing.Size(90, 13);
            this.lblClientExpireDate.TabIndex = 8;
            this.lblClientExpireDate.Text = "lblClientExpireDate";
            // 
            // lblClientTrial
            // 
            this.lblClientTrial.Location = new System.Drawing.Point(115, 74);
            this.lblClientTrial.Name = "lblClientTrial";
            this.lblClientTrial.Size = new System.Drawing.Size(57, 13);
            this.lblClientTrial.TabIndex = 7;
            this.lblClientTrial.Text = "lblClientTrial";
            // 
            // lblClientMail
            // 
            this.lblClientMail.Location = new System.Drawing.Point(115, 55);
            this.lblClientMail.Name = "lblClientMail";
            this.lblClientMail.Size = new System.Drawing.Size(55, 13);
            this.lblClientMail.TabIndex = 6;
            this.lblClientMail.Text = "lblClientMail";
            // 
            // lblClientNameSurname
            // 
            this.lblClientNameSurname.Location = new System.Drawing.Point(115, 36);
            this.lblClientNameSurname.Name = "lblClientNameSurname";
            this.lblClientNameSurname.Size = new System.Drawing.Size(106, 13);
            this.lblClientNameSurname.TabIndex = 5;
            this.lblClientNameSurname.Text = "lblClientNameSurname";
            // 
            // lblClientExpireDaysLabel
            // 
            this.lblClientExpireDaysLabel.Location = new System.Drawing.Point(16, 112);
            this.lblClientExpireDaysLabel.Name = "lblClientExpireDaysLabel";
            this.lblClientExpireDaysLabel.Size = new System.Drawing.Size(55, 13);
            this.lblClientExpireDaysLabel.TabIndex = 4;
            this.lblClientExpireDaysLabel.Text = "Kalan Süre:";
            // 
            // lblClientExpireDateLabel
            // 
            this.lblClientExpireDateLabel.Location = new System.Drawing.Point(16, 93);
            this.lblClientExpireDateLabel.Name = "lblClientExpireDateLabel";
            this.lblClientExpireDateLabel.Size = new System.Drawing.Size(60, 13);
            this.lblClientExpireDateLabel.TabIndex = 3;
            this.lblClientExpireDateLabel.Text = "Lisans Sonu:";
            // 
            // lblClientTrialLabel
            // 
            this.lblClientTrialLabel.Location = new System.Drawing.Point(16, 74);
            this.lblClientTrialLabel.Name = "lblClientTrialLabel";
            this.lblClientTrialLabel.Size = new System.Drawing.Size(84, 13);
            this.lblClientTrialLabel.TabIndex = 2;
            this.lblClientTrialLabel.Text = "Deneme Kullanım:";
            // 
            // lblClientMailLabel
            // 
            this.lblClientMailLabel.Location = new System.Drawing.Point(16, 55);
            this.lblClientMailLabel.Name = "lblClientMailLabel";
            this.lblClientMailLabel.Size = new System.Drawing.Size(55, 13);
            this.lblClientMailLabel.TabIndex = 1;
            this.lblClientMailLabel.Text = "Mail Adresi:";
            // 
            // lblClientNameSurnameLabel
            // 
            this.lblClientNameSurnameLabel.Location = new System.Drawing.Point(16, 36);
            this.lblClientNameSurnameLabel.Name = "lblClientNameSurnameLabel";
            this.lblClientNameSurnameLabel.Size = new System.Drawing.Size(54, 13);
            this.lblClientNameSurnameLabel.TabIndex = 0;
            this.lblClientNameSurnameLabel.Text = "Adı Soyadı:";
            // 
            // chkSendLogs
            // 
            this.chkSendLogs.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.chkSendLogs.EditValue = true;
            this.chkSendLogs.Location = new System.Drawing.Point(145, 395);
            this.chkSendLogs.Name = "chkSendLogs";
            this.chkSendLogs.Properties.Caption = "Log ve Teknik Verileri de Gönder";
            this.chkSendLogs.Size = new System.Drawing.Size(181, 19);
            this.chkSendLogs.TabIndex = 14;
            // 
            // AboutBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(635, 466);
            this.Controls.Add(this.gcLisansDetaylari);
            this.Controls.Add(this.gpKullaniciGeriBildirim);
            this.Controls.Add(this.gcProgramDetaylari);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutBox";
            this.Padding = new System.Windows.Forms.Padding(9);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "AboutBox";
            this.Load += new System.EventHandler(this.AboutBox_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNameSurname.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMessage.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcProgramDetaylari)).EndInit();
            this.gcProgramDetaylari.ResumeLayout(false);
            this.gcProgramDetaylari.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gpKullaniciGeriBildirim)).EndInit();
            this.gpKullaniciGeriBildirim.ResumeLayout(false);
            this.gpKullaniciGeriBildirim.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcLisansDetaylari)).EndInit();
            this.gcLisansDetaylari.ResumeLayout(false);
            this.gcLisansDetaylari.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkSendLogs.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.PictureBox pictureBox1;
        private DevExpress.XtraEditors.SimpleButton btnSend;
        private DevExpress.XtraEditors.TextEdit txtNameSurname;
        private DevExpress.XtraEditors.MemoEdit txtMessage;
        private DevExpress.XtraEditors.GroupControl gcProgramDetaylari;
        private DevExpress.XtraEditors.GroupControl gpKullaniciGeriBildirim;
        private DevExpress.XtraEditors.LabelControl lblClientMessage;
        private DevExpress.XtraEditors.LabelControl lblClientName;
        private DevExpress.XtraEditors.LabelControl lblFirmName;
        private DevExpress.XtraEditors.LabelControl lblProgramName;
        private DevExpress.XtraEditors.LabelControl lblMail;
        private DevExpress.XtraEditors.LabelControl lblWeb;
        private DevExpress.XtraEditors.LabelControl lblTel2;
        private DevExpress.XtraEditors.LabelControl lblTel1;
        private DevExpress.XtraEditors.GroupControl gcLisansDetaylari;
        private DevExpress.XtraEditors.LabelControl lblClientExpireDaysLabel;
        private DevExpress.XtraEditors.LabelControl lblClientExpireDateLabel;
        private DevExpress.XtraEditors.LabelControl lblClientTrialLabel;
        private DevExpress.XtraEditors.LabelControl lblClientMailLabel;
        private DevExpress.XtraEditors.LabelControl lblClientNameSurnameLabel;
        private DevExpress.XtraEditors.LabelControl lblClientNameSurname;
        private DevExpress.XtraEditors.LabelControl lblClientMail;
        private DevExpress.XtraEditors.LabelControl lblClientTrial;
        private DevExpress.XtraEditors.LabelControl lblClientExpireDate;
        private DevExpress.XtraEditors.LabelControl lblClientExpireDays;
        private System.Windows.Forms.PictureBox pictureBox2;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.CheckEdit chkSendLogs;
    }
}
