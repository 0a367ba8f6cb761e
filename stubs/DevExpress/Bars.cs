// DevExpress stand-in (see README): the alert popup UiHelper.ShowNotificationPopup shows, a small
// window at the bottom right of the screen. Written from the program's own calls; nothing here comes
// from DevExpress.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraBars.Alerter
{
    public class AlertClickEventArgs : EventArgs
    {
    }

    /// <summary>
    /// Shows alerts: each Show opens a popup with the image, the caption in bold and the text, at
    /// the bottom right of the owner's screen (the main screen when there is no owner), above the
    /// alerts still open. It closes by itself after AutoFormDelay ms; a click raises AlertClick and
    /// closes it.
    /// </summary>
    public class AlertControl : Component
    {
        private const int AutoFormDelay = 7000;
        private int openCount;

        public event EventHandler<AlertClickEventArgs> AlertClick;

        public void Show(Form owner, string caption, string text, Image image)
        {
            Form popup = new AlertForm();
            popup.FormBorderStyle = FormBorderStyle.None;
            popup.ShowInTaskbar = false;
            popup.TopMost = true;
            popup.StartPosition = FormStartPosition.Manual;
            popup.ClientSize = new Size(320, 84);
            popup.BackColor = SystemColors.Info;

            PictureBox pic = new PictureBox { Image = image, Location = new Point(8, 10), Size = new Size(48, 48), SizeMode = PictureBoxSizeMode.Zoom };
            Label lblCaption = new Label { Text = caption, Location = new Point(64, 8), Size = new Size(248, 18) };
            lblCaption.Font = new Font(popup.Font, FontStyle.Bold);
            Label lblText = new Label { Text = text, Location = new Point(64, 28), Size = new Size(248, 50) };
            popup.Controls.AddRange(new Control[] { pic, lblCaption, lblText });

            Rectangle area = (owner != null ? Screen.FromControl(owner) : Screen.PrimaryScreen).WorkingArea;
            popup.Location = new Point(area.Right - popup.Width - 8, area.Bottom - (popup.Height + 8) * (openCount + 1));

            Timer life = new Timer { Interval = AutoFormDelay };
            life.Tick += delegate { popup.Close(); };
            EventHandler click = delegate
            {
                if (AlertClick != null)
                    AlertClick(this, new AlertClickEventArgs());
                popup.Close();
            };
            foreach (Control c in popup.Controls)
                c.Click += click;
            popup.Click += click;
            popup.FormClosed += delegate
            {
                life.Dispose();
                openCount--;
            };

            openCount++;
            popup.Show();
            life.Start();
        }

        /// <summary>
        /// The popup does not take the focus from the window the user works in.
        /// </summary>
        private class AlertForm : Form
        {
            protected override bool ShowWithoutActivation
            {
                get { return true; }
            }
        }
    }
}
