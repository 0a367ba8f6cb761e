using System;
using System.Windows.Forms;

using DevExpress.XtraEditors;

namespace PriroTia
{
    /// <summary>
    /// Shown through WaiterForm while fix mode reads this machine's hardware id and sends the old
    /// one with the customer's account to the server (Api.FixCustomerFromOldMode). It has no
    /// button: WaiterForm.Dismiss closes it.
    /// </summary>
    public class FixModeWaitForm : XtraForm
    {
        public FixModeWaitForm()
        {
            InitializeComponent();
        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblMessage;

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
            this.SuspendLayout();
            // 
            // lblMessage
            // 
            this.lblMessage.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMessage.Location = new System.Drawing.Point(15, 15);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(271, 77);
            this.lblMessage.TabIndex = 0;
            this.lblMessage.Text = "Lisans bilgileriniz bu bilgisayar için onarılıyor. Lütfen bekleyin...";
            // 
            // FixModeWaitForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(295, 108);
            this.Controls.Add(this.lblMessage);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FixModeWaitForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Mevzuat Arşivi";
            this.TopMost = true;
            this.ResumeLayout(false);
        }
    }
}
