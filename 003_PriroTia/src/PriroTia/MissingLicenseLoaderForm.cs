using System;
using System.Threading;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using PriroTia.jaltezo.io.license;

using RegistrationClientLibrary.Core;

namespace PriroTia
{
    /// <summary>
    /// Shown when the customer is known but this machine has no licence file. The customer's mail
    /// and password, asked through AccountLoginForm, fetch the licence already given on the
    /// server. licenseLoaded is read by the caller after the form closes.
    /// </summary>
    public class MissingLicenseLoaderForm : XtraForm
    {
        public MissingLicenseLoaderForm()
        {
            InitializeComponent();
        }

        public bool licenseLoaded;

        private AsyncTask<bool> task;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblMessage;
        private DevExpress.XtraEditors.SimpleButton btnLoad;
        private DevExpress.XtraEditors.SimpleButton btnCancel;

        private void btnLoad_Click(object sender, EventArgs e)
        {
            AccountLoginForm login = new AccountLoginForm("Daha önce aldığınız lisansı bu bilgisayara yüklemek için müşteri mail ve parolanızı girin.");
            login.ShowDialog(this);

            // Mail stays null when the login form was closed without its checks passing.
            if (login.Mail == null)
                return;

            LoadExistingLicense(login.Mail, login.Password);
        }

        private void LoadExistingLicense(string mail, string password)
        {
            btnLoad.Enabled = false;
            lblMessage.Text = "Lisansınız aranıyor. Lütfen bekleyin...";

            task = new AsyncTask<bool>(this);
            task.doInBackground = () =>
            {
                string customerData;
                string license = Api.GetExistsLicense(out customerData, mail, password);

                if (string.IsNullOrEmpty(license))
                    return false;

                return Licensing.InstallLicense(license, customerData);
            };

            task.onPostExecute = result =>
            {
                licenseLoaded = result;

                if (result)
                {
                    StyleMsgForm.Show("Lisansınız başarıyla yüklendi", "Mevzuat Arşivi", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Close();
                    return;
                }

                // A successful call whose licence did not open leaves the status at success.
                if (Api.ApiLastStatus == LastStatus.SUCCESS)
                    lblMessage.Text = "Sunucudan gelen lisans verisi geçersiz. Lisans yüklenemedi.";
                else
                    lblMessage.Text = String.Format("Lisans yüklenemedi. Sebebi, {0}", Api.LastStatusString);

                btnLoad.Enabled = true;
            };

            task.Execute(ApartmentState.MTA);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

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
            this.lblMessage = new System.Windows.Forms.Label();
            this.btnLoad = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // lblMessage
            // 
            this.lblMessage.Location = new System.Drawing.Point(18, 14);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(300, 67);
            this.lblMessage.TabIndex = 0;
            this.lblMessage.Text = "Bu bilgisayar için lisans dosyası bulunamadı. Müşteri hesabınıza ait bir lisansınız varsa sunucudan yeniden yükleyebilirsiniz.";
            // 
            // btnLoad
            // 
            this.btnLoad.Location = new System.Drawing.Point(88, 88);
            this.btnLoad.Name = "btnLoad";
            this.btnLoad.Size = new System.Drawing.Size(119, 31);
            this.btnLoad.TabIndex = 1;
            this.btnLoad.Text = "Lisansımı Yükle";
            this.btnLoad.Click += new System.EventHandler(this.btnLoad_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(213, 88);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(105, 31);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Vazgeç";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // MissingLicenseLoaderForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(330, 131);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnLoad);
            this.Controls.Add(this.lblMessage);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MissingLicenseLoaderForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Mevzuat Arşivi Lisans Yöneticisi";
            this.ResumeLayout(false);

        }
    }
}
