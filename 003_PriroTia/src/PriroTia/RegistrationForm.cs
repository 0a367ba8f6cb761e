/*
 * Drives a three-tab license registration dialog: creating a new customer and then obtaining a
 * license with the ticket the server returns, fetching an existing customer's details or asking
 * for a forgotten password, and obtaining a license linked to an existing customer account or
 * filing a paid extra-license request. The two long operations run through AsyncTask objects built
 * once in the constructor; each click assigns their doInBackground and onPostExecute delegates
 * again before calling Execute. The regOk flag is shared by both flows, so once it is set the next
 * button click closes the form instead of repeating the work. OperationType records which path
 * completed and is exposed through a public getter with a private setter.
 */
#region

using System;
using System.IO;
using System.Text;
using System.Threading;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using PriroTia.jaltezo.io.data.log;
using PriroTia.jaltezo.io.license;
using PriroTia.jaltezo.ui;
using RegistrationClientLibrary.Core;
using RegistrationServerLibrary.Core.Registration;
using RegistrationServerLibrary.Core.REST.Util;

#endregion

using System.Windows.Forms;
using System.Drawing;

namespace PriroTia
{
    public partial class RegistrationForm : XtraForm
    {
        public RegistrationForm()
        {
            InitializeComponent();

            // Starting at None means a form closed before any operation finishes reports None.
            OperationType = RegistrationFormOpType.None;

            // Both tasks are created once and reused, so every click overwrites the delegates
            // assigned by the previous click.
            regTask = new AsyncTask<Null, bool>(this);
            obtainMultipleTask = new AsyncTask<Null, bool>(this);
        }

        /// <summary>
        /// Set from the id that Api.CreateNewCustomer returns; only a value above zero is treated
        /// as a created customer.
        /// </summary>
        public int CustomerID;

        private AsyncTask<Null, bool> regTask;
        /// <summary>
        /// Shared by the new-customer and obtain flows; once true, both btnRegister_Click and
        /// btnObtain_Click close the form at their first step.
        /// </summary>
        private bool regOk;
        /// <summary>
        /// Filled by reference in CreateNewCustomer and later passed to
        /// Licensing.ObtainLicenseByTicketCode.
        /// </summary>
        private string obtainTicket;

        public RegistrationFormOpType OperationType { get; private set; }

        #region Yeni Müsteri Kaydı

        /// <summary>
        /// Checks run in a fixed order: required fields, then normalisation of the inputs, then
        /// mail validation, and only then the background registration.
        /// </summary>
        private void btnRegister_Click(object sender, EventArgs e)
        {
            if (regOk)
            {
                Close();
                return;
            }

            lblMessage.Text = "";

            if (!String.IsNullOrWhiteSpace(txtNameSurname.Text) && !String.IsNullOrWhiteSpace(txtCellPhoneNumber.Text) &&
                !String.IsNullOrWhiteSpace(txtMailAddress.Text) && !String.IsNullOrWhiteSpace(txtPassword.Text))
            {
                // The normalised values are written back into the text boxes, so the user sees
                // what is sent; spaces are removed from both phone numbers, turning "0532 111 22
                // 33" into "05321112233".
                txtNameSurname.Text = StringHelper.Capitalize(txtNameSurname.Text);
                txtMailAddress.Text = StringHelper.TrLower(txtMailAddress.Text);
                txtPhoneNumber.Text = txtPhoneNumber.Text.Replace(" ", "").Trim();
                txtCellPhoneNumber.Text = txtCellPhoneNumber.Text.Replace(" ", "").Trim();

                if (Stat.validMail(txtMailAddress.Text.Trim()))
                {
                    var customer = new RegistrationServerLibrary.Core.Registration.Customer();
                    // Every free-text field goes through EscapeSQLChars; State is taken from the
                    // combo without it, because the designer disables its text editor, so the
                    // value can only be one of the listed items.
                    customer.NameSurname = StringHelper.EscapeSQLChars(txtNameSurname.Text);
                    customer.CompanyName = StringHelper.EscapeSQLChars(txtCompanyName.Text);
                    customer.PhoneNumber = StringHelper.EscapeSQLChars(txtPhoneNumber.Text);
                    customer.CellPhoneNumber = StringHelper.EscapeSQLChars(txtCellPhoneNumber.Text.Replace(" ", ""));
                    customer.MailAddress = StringHelper.EscapeSQLChars(txtMailAddress.Text);
                    customer.State = cbStates.SelectedItem.ToString();
                    customer.PostAddress = StringHelper.EscapeSQLChars(txtPostAddress.Text);
                    customer.Password = StringHelper.EscapeSQLChars(txtPassword.Text);
                    customer.LinkedLicenseLimit = 4;
                    regTask.doInBackground = delegate()
                    {
                        // The id is returned and the ticket arrives through the ref argument; a
                        // non-positive id ends the task with false.
                        CustomerID = Api.CreateNewCustomer(customer, ref obtainTicket);
                        if (CustomerID > 0)
                        {
                            CustomerInfo cus = new CustomerInfo();
                            cus.customer = customer;
                            cus.customer.CustomerID = CustomerID;
                            cus.customerId = CustomerID.ToString();
                            // Customer information is saved locally, with the new id copied into
                            // both the customer object and the string field, before OperationType
                            // and DialogResult are set.
                            Licensing.SaveCustomerInformation(cus);
                            OperationType = RegistrationFormOpType.NewCustomerCreation;
                            this.DialogResult = System.Windows.Forms.DialogResult.OK;
                            return true;
                        }
                        else
                            return false;
                    };

                    regTask.onPostExecute = result =>
                    {
                        // On failure the server's last status text is appended to the error
                        // dialog, and regOk stays false, so the user can correct the fields and
                        // try again.
                        if (!result)
                        {
                            lblMessage.Text = "Müşteri kaydı oluşturulamadı.";
                            UiHelper.ErrorMsgBox(
                                GenRes.CUSTOMER_NOT_REGISTERED_TEXT + "\n\n" + Api.LastStatusString, "Hata");
                            return;
                        }

                        // Only controls whose names start with "txt" or "cb" are disabled; labels
                        // and buttons stay enabled, so btnRegister remains usable for the "Devam
                        // et" step.
                        foreach (Control c in tpYeniKullanici.Controls)
                        {
                            if (c.Name.StartsWith("txt"))
                                c.Enabled = false;
                            else if (c.Name.StartsWith("cb"))
                                c.Enabled = false;
                        }

                        lblMessage.Text = "Lisans alınıyor...";
                        lblMessage.ForeColor = System.Drawing.Color.Green;

                        // If the license cannot be obtained with the ticket, the server status is
                        // shown and the whole process exits with code 0.
                        if (!Licensing.ObtainLicenseByTicketCode(obtainTicket))
                        {
                            StyleMsgForm.Show(RegistrationClientLibrary.Core.Api.LastStatusString, "Lisans", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                            Environment.Exit(0);
                        }

                        lblMessage.Text = "İşlem başarılı";
                        regOk = true;
                        btnRegister.Text = "Devam et";
                    };

                    lblMessage.Text = "Müşteri kaydediliyor...";
                    regTask.Execute(ApartmentState.MTA);
                }
                else
                {
                    lblMessage.Text = "Hatalı mail adresi girdiniz.";
                }
            }
            else
                lblMessage.Text = "Zorunlu olan alanlar * ile işaretlidir.";
        }

        #endregion

        #region Mevcut Kullanıcı

        /// <summary>
        /// The server lookup runs directly on the click, not through an AsyncTask, and blank mail
        /// or password fields never reach the server.
        /// </summary>
        private void btnBilgilerimiGetir_Click(object sender, EventArgs e)
        {
            if (!String.IsNullOrWhiteSpace(txtMevcutMail.Text) && !String.IsNullOrWhiteSpace(txtMevcutSifre.Text))
            {
                Customer customer = RegistrationClientLibrary.Core.Api.GetCustomerDetails(new RegistrationServerLibrary.Core.Registration.PassGet()
                {
                    Mail = txtMevcutMail.Text.Trim(),
                    Password = txtMevcutSifre.Text.Trim()
                });

                if (customer != null && customer.CustomerID > 0)
                {
                    // Customer information is loaded again only when saving reports success;
                    // OperationType and DialogResult are set either way once the server returns a
                    // positive id.
                    if (Licensing.SaveCustomerInformation(new CustomerInfo() { customer = customer, customerId = CustomerID.ToString() }))
                    {
                        Licensing.LoadCustomerInformation();
                    }

                    OperationType = RegistrationFormOpType.GetMissingCustomerInfo;

                    DialogResult = DialogResult.OK;
                }
                else
                {
                    lblMessage2.Text = "Hatalı bilgi girişi.";
                }
            }
            else
                lblMessage2.Text = "Zorunlu olan alanlar * ile işaretlidir.";
        }

        /// <summary>
        /// Only the mail address is sent, with an empty password; DialogResult is left unchanged,
        /// so the form stays open after a successful request.
        /// </summary>
        private void btnSifremiUnuttum_Click(object sender, EventArgs e)
        {
            if (!String.IsNullOrWhiteSpace(txtMevcutMail.Text))
            {
                if (RegistrationClientLibrary.Core.Api.ForgetPassword(new PassGet() { Mail = txtMevcutMail.Text.Trim(), Password = "" }))
                {
                    lblMessage2.Text = "Şifreniz mail adresinize gönderilmiştir.";

                    OperationType = RegistrationFormOpType.ForgottenPassword;
                }
                else
                {
                    lblMessage2.Text = "Hatalı bilgi girişi.";
                }
            }
            else
                lblMessage2.Text = "Mail adresi girilmesi zorunludur.";
        }

        #endregion Mevcut Customer
        private void chkMultipleLicense_CheckedChanged(object sender, EventArgs e)
        {
            // The license count label and field are visible only while the checkbox is checked.
            lblLicenseLimit.Visible = txtLicenseLimit.Visible = chkMultipleLicense.Checked;
        }

        /// <summary>
        /// Writes the payment details of an extra-license request to a UTF-8 text file, overwriting
        /// any existing file of that name.
        /// </summary>
        private void SaveExtraLicenseRequestInfo()
        {
            SaveFileDialog save = new SaveFileDialog();
            save.FileName = "Ek Lisans istegi";
            save.DefaultExt = "txt";
            save.Filter = "Metin dosyası (*.txt)|*.txt";
            save.Title = "Kaydet";

            // If the save dialog is not confirmed, the file goes to the user's Personal folder as
            // ek_lisans_istegi.txt instead of being skipped.
            if (save.ShowDialog() != DialogResult.OK)
            {
                save.FileName = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\ek_lisans_istegi.txt";
                StyleMsgForm.Show(String.Format("Bilgiler {0} dosyasına kaydedildi", save.FileName), "Mevzuat Arşivi", MessageBoxButtons.OK, MessageBoxIcon.None);
            }

            using (StreamWriter sw = new StreamWriter(save.FileName, false, System.Text.Encoding.UTF8))
            {
                sw.WriteLine("Ek Lisans İsteği");
                sw.WriteLine("Tarih: {0}", DateTime.Now);
                sw.WriteLine("Ücreti: {0} TL", price);
                sw.WriteLine("Ödeme Kimlik No: {0}", extraRequestPaymentId);
            }

            StyleMsgForm.Show(String.Format("Bilgiler {0} dosyasına kaydedildi", save.FileName), "Mevzuat Arşivi", MessageBoxButtons.OK, MessageBoxIcon.None);
        }
        /// <summary>
        /// Holds the result of the last obtain task; the payment file is written only when it is
        /// true.
        /// </summary>
        public bool ticketOperationSuccess;
        private AsyncTask<Null, bool> obtainMultipleTask;
        /// <summary>
        /// Filled from reqResult.Content, and price from reqResult.Extra, when the server answers
        /// with an extra request.
        /// </summary>
        private string extraRequestPaymentId;
        private decimal price;
        private void btnObtain_Click(object sender, EventArgs e)
        {
            string mail = null, passw = null;
            AccountBasedLicenseRequestResult reqResult = null;

            // A click after the task has finished closes the form, first saving the payment
            // details if the extra request succeeded.
            if (regOk)
            {
                switch (OperationType)
                {
                    case RegistrationFormOpType.ExtraLicenseRequest:
                        if (ticketOperationSuccess)
                            SaveExtraLicenseRequestInfo();
                        break;
                }

                Close();
                return;
            }

            // Only empty fields are rejected here; whitespace-only values pass this check and go
            // to the server.
            if (string.IsNullOrEmpty(txtCustomerMail.Text) || string.IsNullOrEmpty(txtCustomerPassword.Text))
            {
                StyleMsgForm.Show("Müşteri mail veya parola alanını doldurun.", "Mevzuat Arşivi", MessageBoxButtons.OK, MessageBoxIcon.None);
                return;
            }

            lblStatus.Text = "İşlem yapılıyor. Bekleyin...";
            picProgressAnim.Visible = true;
            lblStatus.Visible = true;
            btnObtain.Enabled = false;

            obtainMultipleTask.doInBackground = delegate()
            {
                // The text boxes are read through AccessSafe inside the background delegate, and
                // the values reach the server calls through the captured locals.
                obtainMultipleTask.AccessSafe((MethodInvoker)delegate()
                {
                    mail = txtCustomerMail.Text;
                    passw = txtCustomerPassword.Text;
                });

                // The result of this first call, made with true, is checked only for the
                // ExtraRequest type and is then replaced by the second call, made with false.
                reqResult = RegistrationClientLibrary.Core.Api.ObtainLicenseWithCustomerAccount(mail, passw, true, Program.CurrentVersion.ToString());

                if (reqResult != null && reqResult.Type == AccountBasedLicenseRequestResult.RequestType.ExtraRequest)
                {
                    bool willContinue = false;
   
                    obtainMultipleTask.AccessSafe((MethodInvoker)delegate()
                    {
                        willContinue = StyleMsgForm.Show("Varsayılan dahili müşteri lisans limiti doldu. Bu lisans ekstra lisans isteği olarak gönderilecek. Devam etmek istiyor musunuz?", "Mevzuat Arşivi",  MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
                    });

                    // Declining cancels the task and returns false, so no second request is sent.
                    if (!willContinue)
                    {
                        obtainMultipleTask.Cancel();
                        return false;
                    }
                }

                reqResult = RegistrationClientLibrary.Core.Api.ObtainLicenseWithCustomerAccount(mail, passw, false, Program.CurrentVersion.ToString());

                if (reqResult == null)
                    return false;

                // ExtraRequest counts as success only with a non-empty payment id, and Extra is
                // cast to decimal as the price; LinkedCustomerAccount always succeeds; any other
                // type is logged and fails.
                switch (reqResult.Type)
                {
                    case AccountBasedLicenseRequestResult.RequestType.ExtraRequest:
                        OperationType = RegistrationFormOpType.ExtraLicenseRequest;
                        extraRequestPaymentId = reqResult.Content;
                        price = (decimal)reqResult.Extra;

                        if (!string.IsNullOrEmpty(extraRequestPaymentId))
                            return true;
                        else
                            return false;

                    case AccountBasedLicenseRequestResult.RequestType.LinkedCustomerAccount:
                        OperationType = RegistrationFormOpType.LicenseObtainByTicketCode;
                        return true;

                    default:
                        Log.Error("LICENSING SYSTEM CORRUPT!!! -> {0}", (int)OperationType);
                        return false;
                }
            };

            obtainMultipleTask.onPostExecute = result =>
            {
                // regOk is set whatever the result, so after any attempt the next click closes the
                // form instead of retrying.
                regOk = true;
                ticketOperationSuccess = result;
                picProgressAnim.Visible = false;

                switch (OperationType)
                {
                    case RegistrationFormOpType.LicenseObtainByTicketCode:
                        lblStatus.Text = result ? "İlgili müşteriye bağlı lisans başarıyla alındı." : RegistrationClientLibrary.Core.Api.LastStatusString;
                        lblStatus.ForeColor = Color.Green;
                        // For a linked account, Extra carries the customer information and Content
                        // the license; both are written before being loaded again.
                        Licensing.WriteCustomerInfo(reqResult.Extra.ToString());
                        Licensing.WriteLicense(reqResult.Content);
                        Licensing.LoadCustomerInformation();
                        Licensing.LoadLicense(true);
                        break;

                    case RegistrationFormOpType.ExtraLicenseRequest:

                        if (result)
                            lblStatus.Text = String.Format("Ek lisans isteği başarıyla kayda alındı. Ödeme kodunuz {0}. Ek lisans ücreti: {1} Tl. Ödemenizi yaptıktan sonra ilgili ödeme kodunuUlaştırdıktan sonra lisansınızı uygulamanın bir sonraki açılışında otomatik olarak yüklenecektir.",
                                extraRequestPaymentId, price);
                        else
                            lblStatus.Text = RegistrationClientLibrary.Core.Api.LastStatusString;

                        break;

                    // A refused request leaves OperationType at None: the server's answer replaces
                    // the waiting text.
                    default:
                        lblStatus.Text = RegistrationClientLibrary.Core.Api.LastStatusString;
                        break;
                }

                // regOk was set at the start of this delegate, so the button always shows "Devam"
                // here.
                if (regOk)
                    btnObtain.Text = "Devam";

                // Re-enables the button that was disabled before the task started.
                btnObtain.Enabled = true;
            };

            obtainMultipleTask.Execute(ApartmentState.MTA);
        }

        private void btnCopyTicket_Click(object sender, EventArgs e)
        {
            // Copies the ticket code text box; the designer creates this button hidden.
            Clipboard.SetText(txtTicketCode.Text);
        }
    }
}
