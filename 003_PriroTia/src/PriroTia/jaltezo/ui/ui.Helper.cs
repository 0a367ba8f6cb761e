/*
 * Static shortcuts for themed message boxes, each routed through MsgBoxBase to StyleMsgForm.Show
 * with a fixed icon, plus a DevExpress alert popup. The error and info boxes discard the dialog
 * result, while the warning box returns it because the caller chooses its buttons.
 */
using System;
using System.Windows.Forms;

namespace PriroTia.jaltezo.ui
{
    class UiHelper
    {
        public static DialogResult MsgBoxBase(String msg, String title, MessageBoxButtons btnType, MessageBoxIcon iconType)
        {
            return StyleMsgForm.Show(msg, title, btnType, iconType);
        }

        public static void ErrorMsgBox(String msg, String title)
        {
            UiHelper.MsgBoxBase(msg, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static DialogResult WarningMsgBox(String msg, String title, MessageBoxButtons btnType)
        {
            return UiHelper.MsgBoxBase(msg, title, btnType, MessageBoxIcon.Warning);
        }

        public static void InfoMsgBox(String msg, String title)
        {
            UiHelper.MsgBoxBase(msg, title, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// A new AlertControl is created on every call and shown without an owner form.
        /// </summary>
        public static void ShowNotificationPopup(String caption, String message, System.Drawing.Image img)
        {
            DevExpress.XtraBars.Alerter.AlertControl ac = new DevExpress.XtraBars.Alerter.AlertControl();
            ac.AlertClick += ac_AlertClick;
            ac.Show(null, caption, message, img);
        }

        /// <summary>
        /// Clicking the alert has no effect.
        /// </summary>
        static void ac_AlertClick(object sender, DevExpress.XtraBars.Alerter.AlertClickEventArgs e)
        {
        }

    }
}
