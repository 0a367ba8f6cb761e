using System;
using System.Threading;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using PriroTia.jaltezo.io.license;

using RegistrationClientLibrary.Core;

namespace PriroTia
{
    /// <summary>
    /// Asks the server, on load, for the licence of this machine under the loaded customer's
    /// account; the server gives a trial to a customer who has no licence yet. A request that
    /// would become a paid extra licence is not sent. trialLicenseAcquired is read by the caller
    /// after the form closes.
    /// </summary>
    public class TrialLicenseLoaderForm : XtraForm
    {
        public TrialLicenseLoaderForm()
        {
            InitializeComponent();
        }

        public bool trialLicenseAcquired;

        private AsyncTask<bool> task;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblMessage;
        private DevExpress.XtraEditors.SimpleButton btnClose;

        private void TrialLicenseLoaderForm_Load(object sender, EventArgs e)
        {
            // The account's mail and password come from the customer file.
            string mail = Program.currentCustomer.customer.MailAddress;
            string password = Program.currentCustomer.customer.Password;
            bool extraOnly = false;

            task = new AsyncTask<bool>(this);
            task.doInBackground = () =>
            {
                // The first call only asks which kind of licence the account would get.
                var reqResult = Api.ObtainLicenseWithCustomerAccount(mail, password, true, Program.CurrentVersion.ToString());

                if (reqResult == null)
                    return false;

                if (reqResult.Type == AccountBasedLicenseRequestResult.RequestType.ExtraRequest)
                {
                    extraOnly = true;
                    return false;
                }

                reqResult = Api.ObtainLicenseWithCustomerAccount(mail, password, false, Program.CurrentVersion.ToString());

                if (reqResult == null || reqResult.Type != AccountBasedLicenseRequestResult.RequestType.LinkedCustomerAccount)
                    return false;

                return Licensing.InstallLicense(reqResult.Content, reqResult.Extra as string);
            };

            task.onPostExecute = result =>
            {
                trialLicenseAcquired = result;

                if (result)
                    lblMessage.Text = String.Format("Deneme sürümü lisansınız alındı. Lisansınız {0} tarihine kadar geçerlidir.", Program.currentRegKey.Expiration.ToShortDateString());
                else if (extraOnly)
                    lblMessage.Text = "Müşteri hesabınızın lisans limiti dolu olduğundan deneme sürümü lisansı alınamadı. Bu bilgisayar için ek lisans talebinde bulunabilirsiniz.";
                else if (Api.ApiLastStatus == LastStatus.SUCCESS)
                    lblMessage.Text = "Sunucudan gelen lisans verisi geçersiz. Deneme sürümü lisansı alınamadı.";
                else
                    lblMessage.Text = String.Format("Deneme sürümü lisansı alınamadı. Sebebi, {0}", Api.LastStatusString);

                btnClose.Enabled = true;
            };

            task.Execute(ApartmentState.MTA);
        }

        private void btnClose_Click(object sender, EventArgs e)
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
            this.btnClose = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // lblMessage
            // 
            this.lblMessage.Location = new System.Drawing.Point(18, 14);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(300, 67);
            this.lblMessage.TabIndex = 0;
            this.lblMessage.Text = "Deneme sürümü lisansı alınıyor. Lütfen bekleyin...";
            // 
            // btnClose
            // 
            this.btnClose.Enabled = false;
            this.btnClose.Location = new System.Drawing.Point(213, 88);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(105, 31);
            this.btnClose.TabIndex = 1;
            this.btnClose.Text = "Tamam";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // TrialLicenseLoaderForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(330, 131);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.lblMessage);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TrialLicenseLoaderForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Mevzuat Arşivi Lisans Yöneticisi";
            this.Load += new System.EventHandler(this.TrialLicenseLoaderForm_Load);
            this.ResumeLayout(false);

        }
    }
}
