/*
 * Lets the user pick a plan fetched through Api, send a payment request for it, and save the
 * returned payment id to a text file. On load a background task fills availPlans, and the combo
 * box gets one name per plan in the same order, so the selected index maps straight onto the
 * array. The first selection reveals the plan details and enables the send button. A request
 * stores paymentId, and a non-empty id swaps the plan panel for the success panel, whose save
 * button reads selectedPlan and paymentId. IsSuccess reports whether a non-empty id was shown.
 */
using System;
using System.Windows.Forms;
using RegistrationClientLibrary.Core;

namespace PriroTia
{
    public partial class PlanChooiseFrm : DevExpress.XtraEditors.XtraForm
    {
        public PlanChooiseFrm()
        {
            // Starts false, so IsSuccess stays false if the form closes before any payment id
            // arrives.
            success = false;
            InitializeComponent();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            SaveFileDialog savePlanDialog = new SaveFileDialog();
            savePlanDialog.FileName = "odeme_referans_id";
            savePlanDialog.DefaultExt = "txt";
            savePlanDialog.Filter = "Metin dosyası (*.txt)|*.txt";
            savePlanDialog.Title = "Kaydet";
            if (savePlanDialog.ShowDialog() == DialogResult.OK)
            {
                // Nothing is written if the dialog is cancelled; append is false, so a file
                // already at the chosen path is overwritten.
                using (System.IO.StreamWriter writer = new System.IO.StreamWriter(savePlanDialog.FileName, false, System.Text.Encoding.UTF8))
                {
                    writer.WriteLine("Lisans Ödeme İsteği");
                    writer.WriteLine("Tarih: {0}", DateTime.Now);
                    // selectedPlan and paymentId are both set here, because this button's panel is
                    // only shown after a plan was selected and a non-empty paymentId came back.
                    writer.WriteLine("Plan Adı: {0}", selectedPlan.Name);
                    writer.WriteLine("Plan Süresi: {0}", selectedPlan.DayLength);
                    writer.WriteLine("Plan Ücreti: {0} TL", selectedPlan.Price);
                    writer.WriteLine("Ödeme Kimlik No: {0}", paymentId);
                }
            }
        }

        private void PlanChooise_Load(object sender, EventArgs e)
        {
            AsyncTask<Null, Null> availPlansGetter = new AsyncTask<Null, Null>(this); 

            availPlansGetter.doInBackground = delegate
            {
                // The result goes into the field rather than the task's return value; the
                // post-execute step reads it from there.
                availPlans = Api.GetAvailablePlans();
                return null;
            };

            availPlansGetter.onPostExecute = delegate(Null n)
            {
                lblLoading.Visible = false;
                // On a null or empty result only the loading label is hidden; the combo box stays
                // disabled, so no plan can be chosen and the send button stays disabled.
                if (availPlans != null && availPlans.Length > 0)
                {
                    foreach (AvailablePlan plan in availPlans)
                    {
                        // Names are added in array order, so combo index i is availPlans[i], which
                        // comboBox1_SelectedIndexChanged relies on.
                        cbPlan.Items.Add(plan.Name);
                    }
                    // Setting index 0 raises SelectedIndexChanged, which shows the detail labels
                    // and enables the send button.
                    this.cbPlan.SelectedIndex = 0;
                    this.cbPlan.Enabled = true;
                }

                return;
            };

            availPlansGetter.Execute(System.Threading.ApartmentState.MTA);
        }

        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // This runs only on the first selection, because the button is never disabled again.
            if (!btnSendPaymentRequest.Enabled)
            {
                btnSendPaymentRequest.Enabled = true;
                lblPlanDay.Visible = true;
                lblPlanPrice.Visible = true;
                lblPlanName.Visible = true;
                lblSlash.Visible = true;
            }
            selectedPlan = availPlans[cbPlan.SelectedIndex];
            lblPlanName.Text = selectedPlan.Name;
            // For example, DayLength 30 and Price 32.5 are shown as "30 Gün" and "32.5 TL".
            lblPlanDay.Text = selectedPlan.DayLength.ToString() + " Gün";
            lblPlanPrice.Text = selectedPlan.Price.ToString() + " TL";
        }

        private void btnSendPaymentRequest_Click(object sender, EventArgs e)
        {
            AsyncTask<Null, Null> payReqSender = new AsyncTask<Null, Null>(this);

            // A request is allowed only when a key exists and it is a trial key or has expired; a
            // non-expired full key is refused.
            if (Program.currentRegKey == null)
            {
                StyleMsgForm.Show("Öncelikle en az bir trial mode lisansı gerekmektedir.", 
                    "Mevzuat Arşivi", MessageBoxButtons.OK, MessageBoxIcon.None);
                return;
            }
            else if (!Program.currentRegKey.IsTrialKey && !Program.currentRegKey.Expired)
            {
                StyleMsgForm.Show("Ödeme isteği gönderebilmeniz için ya deneme sürümü yahut tam sürüm lisansınızın süresi dolmuş olmalıdır.",
                    "Mevzuat Arşivi", MessageBoxButtons.OK, MessageBoxIcon.None);
                return;
            }

            payReqSender.doInBackground = delegate
            {
                paymentId = Api.CreatePaymentRequest(
                    Program.currentCustomer.customer.CustomerID, selectedPlan.Id);
                if(Api.ApiLastStatus == LastStatus.PAYMENT_REQUEST_ALREADY_SENT)
                {
                    StyleMsgForm.Show("Daha önceden bir ödeme isteği göndermişsiniz. Önceki ödeme isteği kimliği sisteme yeniden yüklenecek",
                    "Mevzuat Arşivi", MessageBoxButtons.OK, MessageBoxIcon.None);
                } 
                return null;
            };

            payReqSender.onPostExecute = delegate(Null n)
            {
                // An empty or null id leaves the form on plan selection and success unchanged.
                if (!String.IsNullOrEmpty(paymentId))
                {
                    // The designer places the success panel off to the side at x=334, so it takes
                    // over the plan panel's exact area before being shown.
                    pnlSuccess.Location = pnlPlanSelect.Location;
                    pnlSuccess.Size = pnlPlanSelect.Size;
                    pnlPlanSelect.Visible = false;
                    txtPaymentId.Text = paymentId;
                    pnlSuccess.Visible = true;
                    success = !String.IsNullOrEmpty(paymentId);
                }

                return;
            };

            payReqSender.Execute(System.Threading.ApartmentState.MTA);
        }

        /// <summary>
        /// True once a non-empty payment id has been shown; callers can read it after the form
        /// closes.
        /// </summary>
        public bool IsSuccess
        {
            get
            {
                return success;
            }
        }

        /// <summary>
        /// Written by the background fetch in PlanChooise_Load and indexed by the combo box
        /// selection.
        /// </summary>
        private AvailablePlan[] availPlans;
        private AvailablePlan selectedPlan;
        private string paymentId;
        private bool success;

        private void pnlPlanSelect_Paint(object sender, PaintEventArgs e)
        {

        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
