/*
 * Splash screen shown while the application loads. The constructor moves the labels and the logo
 * onto the background picture, so their transparent backgrounds show that image. The loading
 * label's position is first converted from form coordinates to the picture's coordinates. The
 * constructor then sets the loading text and a caption built from Program.CurrentVersion.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using PriroTia.jaltezo.lg.sys;
using PriroTia.jaltezo.io.data.log;
using System.Runtime.CompilerServices;
using Microsoft.Win32;

namespace PriroTia
{
  public partial class MainSplashScreen : DevExpress.XtraSplashScreen.SplashScreen
  {
    public MainSplashScreen()
    {
      InitializeComponent();
      // Screen coordinates are the common ground between the form and picBack; without the
      // conversion the label would shift by picBack's offset.
      Point pt = this.PointToScreen(lblYukleniyor.Location);
      pt = picBack.PointToClient(pt);

      lblYukleniyor.Parent = picBack;      
      lblYukleniyor.Location = pt;
      lblYukleniyor.BackColor = Color.Transparent;

      lblCopyright.Parent = picBack;
      lblCopyright.BackColor = Color.Transparent;

      picDrawer.Parent = picBack;
      picDrawer.BackColor = Color.Transparent;

      lblYukleniyor.Text = "Yükleniyor...";
      lblCopyright.Text = "Mevzuat Arşivi " + Program.CurrentVersion.ToString();
    }
    #region Overrides

    public override void ProcessCommand(Enum cmd, object arg)
    {
      base.ProcessCommand(cmd, arg);
    }

    #endregion
  }

}
