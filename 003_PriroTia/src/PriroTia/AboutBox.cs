/*
 * Fills an about and feedback dialog from the program's current customer and registration key when
 * it loads. It sends the user's feedback through the registration API, first dispatching technical
 * data if the check box is ticked. It opens web and mail links through the Windows shell. The
 * result of a send appears on the main form's status line, not in the dialog.
 */
using System;
using System.Windows.Forms;

using DevExpress.Utils;
using System.Runtime.InteropServices;
using PriroTia.jaltezo.lg.sys;
using RegistrationClientLibrary;
using RegistrationClientLibrary.Core;


namespace PriroTia
{
    internal partial class AboutBox : Form
    {
        public AboutBox()
        {
            InitializeComponent();
        }




        /// <summary>
        /// Designer-wired load handler; it reads Program.currentCustomer and Program.currentRegKey,
        /// so both must be set before the dialog is shown.
        /// </summary>
        private void AboutBox_Load(object sender, EventArgs e)
        {
            txtNameSurname.Text = Program.currentCustomer.customer.NameSurname;

            // Appends to the designer text, so the label reads the program name, a space, then the
            // version.
            lblProgramName.Text += " " + Program.CurrentVersion.ToString();

            lblClientNameSurname.Text = Program.currentCustomer.customer.NameSurname;

            lblClientMail.Text = Program.currentCustomer.customer.MailAddress;

            lblClientTrial.Text = Program.currentRegKey.IsTrialKey ? "Evet" : "Hayır";

            lblClientExpireDate.Text = Program.currentRegKey.Expiration.ToShortDateString();

            lblClientExpireDays.Text = Program.currentRegKey.RemainDays.ToString() + " Gün";

        }


        private void btnSend_Click(object sender, EventArgs e)
        {
            if (chkSendLogs.Checked)
            {
                // Runs before the feedback call, so technical data is sent even when the feedback
                // send then fails.
                TechnicalInfoDispatcher.DispatchToServer(true, true, true);
            }

            // The message box is cleared only on success; on failure the text stays so the user
            // can retry.
            if (Api.SendUserFeedback(Program.currentCustomer.customer.CustomerID, txtMessage.Text.Trim()))
            {
                txtMessage.Text = "";
                Program.StaticMainForm.SetStatusMessage("İletiniz başarıyla gönderilmiştir, teşekkür ederiz!", StatusMessageType.Info);

            }
            else
                Program.StaticMainForm.SetStatusMessage("İletiniz gönderilirken hata oluştu, lütfen daha sonra tekrar deneyiniz.", StatusMessageType.Cancel);
        }

        /// <summary>
        /// Passes the target to the shell's "open" verb, so the default browser or mail client
        /// handles it; the returned handle is ignored.
        /// </summary>
        [DllImport("shell32.dll")] static extern IntPtr ShellExecute(IntPtr hwnd, string oper, string file, string param, string dir, int showstyle);

        private void lblWeb_Click(object sender, EventArgs e)
        {
            ShellExecute(IntPtr.Zero, "open", "http://www.vendor.example", string.Empty, string.Empty, 5);
        }

        private void lblMail_Click(object sender, EventArgs e)
        {
            ShellExecute(IntPtr.Zero, "open", "mailto:info@vendor.example", string.Empty, string.Empty, 5);
        }

        private void gcLisansDetaylari_Paint(object sender, PaintEventArgs e)
        {

        }

        private void pictureBox2_Click(object sender, EventArgs e)
        {
            ShellExecute(IntPtr.Zero, "open", "http://www.developer.example", string.Empty, string.Empty, 5);
        }
    }
}
