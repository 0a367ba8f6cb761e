/*
 * Sends a request to renew an extra license when the form loads, then shows the payment code and
 * amount that come back. The load handler runs the request through an AsyncTask, whose delegate
 * stores paymentId and price in fields. The save button is revealed only when the request
 * succeeds. Clicking it writes those stored values to a text file the user picks.
 */
using System;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;

using PriroTia.jaltezo.ui;
using DevExpress.XtraEditors;
using PriroTia.jaltezo.io.license;

using RegistrationClientLibrary;
using RegistrationClientLibrary.Core;


namespace PriroTia
{
    public class ExtraLicenseRequest : XtraForm
    {
        public ExtraLicenseRequest()
        {
            InitializeComponent();
        }
        private AsyncTask<bool> task;
        /// <summary>
        /// Set by the background delegate and read by btnSave_Click; the save button stays hidden
        /// until this holds a non-empty value.
        /// </summary>
        private string paymentId;
        /// <summary>
        /// Always assigned through the out parameter, even when the request fails, but then nothing
        /// shows or saves it.
        /// </summary>
        private decimal price;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblMessage;
        private DevExpress.XtraEditors.SimpleButton btnSave;

        private void ExtraLicenseRequest_Load(object sender, EventArgs e)
        {
            task = new AsyncTask<bool>(this);
            task.doInBackground = () =>
            {
                // Reads the license id from Program.currentRegKey, so that key must be set before
                // this form loads.
                paymentId = PriroTia.jaltezo.io.license.Licensing.RequestRenewExtraLicense(Program.currentRegKey.LicenseId, out price);
                // A null or empty payment id counts as failure, and the message shows whatever
                // Api.LastStatusString holds after the call.
                if (String.IsNullOrEmpty(paymentId))
                {
                    task.AccessSafe(new MethodInvoker(() =>
                    {
                        lblMessage.Text = String.Format("İstek başarısız. Sebebi, {0}", Api.LastStatusString);
                    }));
                    return false;
                }

                // Enabling and showing btnSave only here is what keeps the save handler from
                // running before a payment id exists.
                task.AccessSafe(new MethodInvoker(() =>
                {
                    lblMessage.Text = String.Format("İstek başarıyla gönderildi.\r\nÖdeme kodunuz: {0}, ödeyeceğiniz tutar ise {1} TL'dir.", paymentId, price);
                    btnSave.Enabled = true;
                    btnSave.Visible = true;
                }));
                return true;
            };
            task.Execute(ApartmentState.MTA);
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveFileDlg = new SaveFileDialog
            {
                FileName = "odeme_referans_id",
                DefaultExt = "txt",
                Filter = "Metin dosyası (*.txt)|*.txt",
                Title = "Kaydet",
            };
            if (saveFileDlg.ShowDialog() == DialogResult.OK)
            {
                // With append: false an existing file of the same name is overwritten; it gets
                // four UTF-8 lines: a heading, the current local time, the price and the payment
                // id.
                using (StreamWriter sw = new StreamWriter(saveFileDlg.FileName, append: false, encoding: Encoding.UTF8))
                {
                    sw.WriteLine("Lisans Ödeme İsteği");
                    sw.WriteLine("Tarih: {0}", DateTime.Now);
                    sw.WriteLine("Ücret: {0} TL", price);
                    sw.WriteLine("Ödeme Kimlik No: {0}", paymentId);
                }
                UiHelper.InfoMsgBox("Kaydedildi", "PriroTia");
            }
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
            this.btnSave = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // lblMessage
            // 
            this.lblMessage.Location = new System.Drawing.Point(18, 14);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(285, 67);
            this.lblMessage.TabIndex = 0;
            this.lblMessage.Text = "Ek lisans yenileme isteği gönderiliyor. Lütfen bekleyin...";
            // 
            // btnSave
            // 
            this.btnSave.Enabled = false;
            this.btnSave.Location = new System.Drawing.Point(167, 84);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(119, 31);
            this.btnSave.TabIndex = 11;
            this.btnSave.Text = "Bilgileri Kaydet";
            this.btnSave.Visible = false;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // ExtraLicenseRequest
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(307, 127);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.lblMessage);
            this.Name = "ExtraLicenseRequest";
            this.Text = "ExtraLicenseRequest";
            this.Load += new System.EventHandler(this.ExtraLicenseRequest_Load);
            this.ResumeLayout(false);

        }
    }
}
