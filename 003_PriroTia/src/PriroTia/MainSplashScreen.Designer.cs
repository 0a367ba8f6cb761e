namespace PriroTia
{
  partial class MainSplashScreen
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainSplashScreen));
      this.lblYukleniyor = new DevExpress.XtraEditors.LabelControl();
      this.lblCopyright = new System.Windows.Forms.Label();
      this.mrqStart = new DevExpress.XtraEditors.MarqueeProgressBarControl();
      this.picDrawer = new System.Windows.Forms.PictureBox();
      this.picBack = new DevExpress.XtraEditors.PictureEdit();
      ((System.ComponentModel.ISupportInitialize)(this.mrqStart.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.picDrawer)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.picBack.Properties)).BeginInit();
      this.SuspendLayout();
      // 
      // lblYukleniyor
      // 
      this.lblYukleniyor.Location = new System.Drawing.Point(16, 174);
      this.lblYukleniyor.Margin = new System.Windows.Forms.Padding(4);
      this.lblYukleniyor.Name = "lblYukleniyor";
      this.lblYukleniyor.Size = new System.Drawing.Size(84, 16);
      this.lblYukleniyor.TabIndex = 18;
      this.lblYukleniyor.Text = "Lisans Süresi: ";
      // 
      // lblCopyright
      // 
      this.lblCopyright.AutoSize = true;
      this.lblCopyright.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
      this.lblCopyright.Location = new System.Drawing.Point(400, 175);
      this.lblCopyright.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.lblCopyright.Name = "lblCopyright";
      this.lblCopyright.Size = new System.Drawing.Size(125, 17);
      this.lblCopyright.TabIndex = 17;
      this.lblCopyright.Text = "[VERSION STRING]";
      // 
      // mrqStart
      // 
      this.mrqStart.EditValue = 0;
      this.mrqStart.Location = new System.Drawing.Point(16, 197);
      this.mrqStart.Margin = new System.Windows.Forms.Padding(4);
      this.mrqStart.Name = "mrqStart";
      this.mrqStart.Properties.LookAndFeel.SkinName = "Office 2010 Silver";
      this.mrqStart.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
      this.mrqStart.Size = new System.Drawing.Size(539, 15);
      this.mrqStart.TabIndex = 15;
      // 
      // picDrawer
      // 
      this.picDrawer.BackColor = System.Drawing.Color.Transparent;
      this.picDrawer.Image = global::PriroTia.Properties.Resources.mevzuat_logo96;
      this.picDrawer.Location = new System.Drawing.Point(419, 66);
      this.picDrawer.Margin = new System.Windows.Forms.Padding(4);
      this.picDrawer.Name = "picDrawer";
      this.picDrawer.Size = new System.Drawing.Size(96, 96);
      this.picDrawer.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
      this.picDrawer.TabIndex = 19;
      this.picDrawer.TabStop = false;
      // 
      // picBack
      // 
      this.picBack.EditValue = resources.GetObject("picBack.EditValue");
      this.picBack.Location = new System.Drawing.Point(1, 1);
      this.picBack.Margin = new System.Windows.Forms.Padding(4);
      this.picBack.Name = "picBack";
      this.picBack.Properties.AllowFocused = false;
      this.picBack.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
      this.picBack.Properties.Appearance.Options.UseBackColor = true;
      this.picBack.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.picBack.Properties.ShowMenu = false;
      this.picBack.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Stretch;
      this.picBack.Size = new System.Drawing.Size(567, 222);
      this.picBack.TabIndex = 16;
      // 
      // MainSplashScreen
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(569, 224);
      this.Controls.Add(this.picDrawer);
      this.Controls.Add(this.lblYukleniyor);
      this.Controls.Add(this.lblCopyright);
      this.Controls.Add(this.mrqStart);
      this.Controls.Add(this.picBack);
      this.Margin = new System.Windows.Forms.Padding(4);
      this.Name = "MainSplashScreen";
      this.Text = "Form1";
      ((System.ComponentModel.ISupportInitialize)(this.mrqStart.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.picDrawer)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.picBack.Properties)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion

    private DevExpress.XtraEditors.LabelControl lblYukleniyor;
    private System.Windows.Forms.Label lblCopyright;
    private DevExpress.XtraEditors.MarqueeProgressBarControl mrqStart;
    private DevExpress.XtraEditors.PictureEdit picBack;
    private System.Windows.Forms.PictureBox picDrawer;
  }
}
