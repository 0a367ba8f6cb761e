/*
 * Dialog that shows a caller-supplied message and collects a mail address and password. Once the
 * OK button passes basic checks, the values are exposed through Mail and Password. If the form is
 * closed any other way, both stay null.
 */
using System;
using System.Windows.Forms;
using PriroTia.jaltezo.ui;
using DevExpress.XtraEditors;

namespace PriroTia
{
    public partial class AccountLoginForm : XtraForm
    {
        string msgString;

        public AccountLoginForm(string message)
        {
            msgString = message;
            InitializeComponent();
        }

        private void chkShowAsPlain_CheckedChanged(object sender, EventArgs e)
        {
            // '\0' turns masking off, so the password shows as plain text.
            txtPassword.PasswordChar = chkShowAsPlain.Checked ? '\0' : '•';
            txtPassword.TextAlign = chkShowAsPlain.Checked ? HorizontalAlignment.Left : HorizontalAlignment.Center;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (String.IsNullOrEmpty(txtMail.Text) || String.IsNullOrEmpty(txtPassword.Text))
            {
                StyleMsgForm.Show("Gerekli bilgileri eksiksiz giriniz", "Mevzuat Arşivi", MessageBoxButtons.OK, MessageBoxIcon.None);
                return;
            }
            // Only checks that '@' and '.' appear somewhere in the text, so "a.b@c" passes.
            if (!txtMail.Text.Contains("@") || !txtMail.Text.Contains("."))
            {
                StyleMsgForm.Show("Geçerli bir mail adresi giriniz", "Mevzuat Arşivi", MessageBoxButtons.OK, MessageBoxIcon.None);
                return;
            }

            this.Mail = txtMail.Text;
            this.Password = txtPassword.Text;

            this.Close();
        }

        public string Mail { get; private set; }
        public string Password { get; private set; }


        private void AccountLoginForm_Load(object sender, EventArgs e)
        {
            // Set on Load, replacing the default text that InitializeComponent assigned.
            lblMessage.Text = msgString;
        }
    }
}
