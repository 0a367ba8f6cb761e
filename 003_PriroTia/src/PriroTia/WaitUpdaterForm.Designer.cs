namespace PriroTia
{
  partial class WaitUpdaterForm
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

    #region Windows Form Designer generated code

    private void InitializeComponent()
    {
      this.label1 = new System.Windows.Forms.Label();
      this.SuspendLayout();
      // 
      // label1
      // 
      this.label1.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.label1.Location = new System.Drawing.Point(15, 15);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(271, 77);
      this.label1.TabIndex = 0;
      this.label1.Text = "Yazılım güncelleyici sonlanıyor. Lütfen bekleyin. İşlem tamamlandığında PriroTia uygulaması otomatik olarak başlayacak.";
      // 
      // WaitUpdaterForm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(295, 108);
      this.Controls.Add(this.label1);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "WaitUpdaterForm";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "PriroTia";
      this.Load += new System.EventHandler(this.WaitUpdaterForm_Load);
      this.ResumeLayout(false);
    }

    #endregion

    private System.Windows.Forms.Label label1;
  }
}
