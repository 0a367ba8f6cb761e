namespace PriroTia
{
    partial class PlanChooiseFrm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PlanChooiseFrm));
            this.lblLoading = new System.Windows.Forms.Label();
            this.pnlSuccess = new System.Windows.Forms.Panel();
            this.btnSave = new DevExpress.XtraEditors.SimpleButton();
            this.txtPaymentId = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.pnlPlanSelect = new System.Windows.Forms.Panel();
            this.btnSendPaymentRequest = new DevExpress.XtraEditors.SimpleButton();
            this.cbPlan = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lblPlanName = new System.Windows.Forms.Label();
            this.lblSlash = new System.Windows.Forms.Label();
            this.lblPlanDay = new System.Windows.Forms.Label();
            this.lblPlanPrice = new System.Windows.Forms.Label();
            this.pnlSuccess.SuspendLayout();
            this.pnlPlanSelect.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblLoading
            // 
            this.lblLoading.AutoSize = true;
            this.lblLoading.Location = new System.Drawing.Point(16, 21);
            this.lblLoading.Name = "lblLoading";
            this.lblLoading.Size = new System.Drawing.Size(288, 17);
            this.lblLoading.TabIndex = 7;
            this.lblLoading.Text = "Planlar sistemden yüklenirken lütfen bekleyin...";
            // 
            // pnlSuccess
            // 
            this.pnlSuccess.Controls.Add(this.btnSave);
            this.pnlSuccess.Controls.Add(this.txtPaymentId);
            this.pnlSuccess.Controls.Add(this.label4);
            this.pnlSuccess.Location = new System.Drawing.Point(334, 0);
            this.pnlSuccess.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.pnlSuccess.Name = "pnlSuccess";
            this.pnlSuccess.Size = new System.Drawing.Size(307, 265);
            this.pnlSuccess.TabIndex = 11;
            this.pnlSuccess.Visible = false;
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(148, 204);
            this.btnSave.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(145, 39);
            this.btnSave.TabIndex = 12;
            this.btnSave.Text = "Kaydet";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // txtPaymentId
            // 
            this.txtPaymentId.Location = new System.Drawing.Point(21, 148);
            this.txtPaymentId.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtPaymentId.Name = "txtPaymentId";
            this.txtPaymentId.ReadOnly = true;
            this.txtPaymentId.Size = new System.Drawing.Size(271, 23);
            this.txtPaymentId.TabIndex = 11;
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(17, 14);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(275, 106);
            this.label4.TabIndex = 8;
            this.label4.Text = resources.GetString("label4.Text");
            // 
            // pnlPlanSelect
            // 
            this.pnlPlanSelect.Controls.Add(this.btnSendPaymentRequest);
            this.pnlPlanSelect.Controls.Add(this.lblLoading);
            this.pnlPlanSelect.Controls.Add(this.cbPlan);
            this.pnlPlanSelect.Controls.Add(this.label1);
            this.pnlPlanSelect.Controls.Add(this.lblPlanName);
            this.pnlPlanSelect.Controls.Add(this.lblSlash);
            this.pnlPlanSelect.Controls.Add(this.lblPlanDay);
            this.pnlPlanSelect.Controls.Add(this.lblPlanPrice);
            this.pnlPlanSelect.Location = new System.Drawing.Point(0, 0);
            this.pnlPlanSelect.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.pnlPlanSelect.Name = "pnlPlanSelect";
            this.pnlPlanSelect.Size = new System.Drawing.Size(307, 265);
            this.pnlPlanSelect.TabIndex = 10;
            // 
            // btnSendPaymentRequest
            // 
            this.btnSendPaymentRequest.Enabled = false;
            this.btnSendPaymentRequest.Location = new System.Drawing.Point(134, 204);
            this.btnSendPaymentRequest.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnSendPaymentRequest.Name = "btnSendPaymentRequest";
            this.btnSendPaymentRequest.Size = new System.Drawing.Size(145, 39);
            this.btnSendPaymentRequest.TabIndex = 10;
            this.btnSendPaymentRequest.Text = "Ödeme İsteği Gönder";
            this.btnSendPaymentRequest.Click += new System.EventHandler(this.btnSendPaymentRequest_Click);
            // 
            // cbPlan
            // 
            this.cbPlan.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPlan.Enabled = false;
            this.cbPlan.FormattingEnabled = true;
            this.cbPlan.Location = new System.Drawing.Point(59, 49);
            this.cbPlan.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cbPlan.Name = "cbPlan";
            this.cbPlan.Size = new System.Drawing.Size(227, 24);
            this.cbPlan.TabIndex = 0;
            this.cbPlan.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(16, 53);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(38, 17);
            this.label1.TabIndex = 1;
            this.label1.Text = "Plan:";
            // 
            // lblPlanName
            // 
            this.lblPlanName.AutoSize = true;
            this.lblPlanName.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPlanName.Location = new System.Drawing.Point(52, 92);
            this.lblPlanName.Name = "lblPlanName";
            this.lblPlanName.Size = new System.Drawing.Size(243, 39);
            this.lblPlanName.TabIndex = 2;
            this.lblPlanName.Text = "[PLAN_NAME]";
            this.lblPlanName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblPlanName.Visible = false;
            // 
            // lblSlash
            // 
            this.lblSlash.AutoSize = true;
            this.lblSlash.Font = new System.Drawing.Font("Microsoft Sans Serif", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSlash.Location = new System.Drawing.Point(157, 148);
            this.lblSlash.Name = "lblSlash";
            this.lblSlash.Size = new System.Drawing.Size(28, 42);
            this.lblSlash.TabIndex = 5;
            this.lblSlash.Text = "/";
            this.lblSlash.Visible = false;
            // 
            // lblPlanDay
            // 
            this.lblPlanDay.AutoSize = true;
            this.lblPlanDay.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPlanDay.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lblPlanDay.Location = new System.Drawing.Point(55, 155);
            this.lblPlanDay.Name = "lblPlanDay";
            this.lblPlanDay.Size = new System.Drawing.Size(83, 25);
            this.lblPlanDay.TabIndex = 3;
            this.lblPlanDay.Text = "100 gün";
            this.lblPlanDay.Visible = false;
            // 
            // lblPlanPrice
            // 
            this.lblPlanPrice.AutoSize = true;
            this.lblPlanPrice.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPlanPrice.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.lblPlanPrice.Location = new System.Drawing.Point(208, 153);
            this.lblPlanPrice.Name = "lblPlanPrice";
            this.lblPlanPrice.Size = new System.Drawing.Size(93, 29);
            this.lblPlanPrice.TabIndex = 4;
            this.lblPlanPrice.Text = "32.5 TL";
            this.lblPlanPrice.Visible = false;
            // 
            // PlanChooiseFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(307, 263);
            this.Controls.Add(this.pnlSuccess);
            this.Controls.Add(this.pnlPlanSelect);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PlanChooiseFrm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Plan Seçimi";
            this.Load += new System.EventHandler(this.PlanChooise_Load);
            this.pnlSuccess.ResumeLayout(false);
            this.pnlSuccess.PerformLayout();
            this.pnlPlanSelect.ResumeLayout(false);
            this.pnlPlanSelect.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label lblLoading;
        private System.Windows.Forms.Panel pnlSuccess;
        private System.Windows.Forms.TextBox txtPaymentId;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Panel pnlPlanSelect;
        private System.Windows.Forms.ComboBox cbPlan;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblPlanName;
        private System.Windows.Forms.Label lblSlash;
        private System.Windows.Forms.Label lblPlanDay;
        private System.Windows.Forms.Label lblPlanPrice;
        private DevExpress.XtraEditors.SimpleButton btnSendPaymentRequest;
        private DevExpress.XtraEditors.SimpleButton btnSave;
    }
}
