using System;
using System.Collections;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using PriroTia.jaltezo.io.license;
using PriroTia.jaltezo.lg.sys;
using RegistrationClientLibrary.Core;
using RegistrationServerLibrary.Core.REST.Util.JsonObject;
using RegistrationServerLibrary.Core.Registration;
using Xunit;

namespace PriroTia.Tests
{
    /// <summary>
    /// The licensing files live beside the program (Program.MakeProgramPath, the test host's
    /// folder here); each test starts and ends without them.
    /// </summary>
    [Collection("RegistrationApi")]
    public class LicensingTests : IDisposable
    {
        static readonly string[] Files = { "license.lcn", "customer.info", "wp.pym" };

        public LicensingTests()
        {
            Dispose();
        }

        public void Dispose()
        {
            foreach (var f in Files)
                File.Delete(Program.MakeProgramPath(f));
            Program.currentCustomer = null;
            Program.currentRegKey = null;
        }

        /// <summary>
        /// Plays the registration server: records each request (URL, body) and answers with the
        /// JSON that reply gives for the function name.
        /// </summary>
        sealed class Server : IDisposable
        {
            readonly HttpListener listener = new HttpListener();
            public readonly BlockingCollection<Tuple<Uri, string>> Requests = new BlockingCollection<Tuple<Uri, string>>();

            public Server(Func<string, string> reply)
            {
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                int port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();

                listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
                listener.Start();
                new Thread(() =>
                {
                    while (true)
                    {
                        HttpListenerContext c;
                        try { c = listener.GetContext(); } catch { return; }
                        string body = new StreamReader(c.Request.InputStream).ReadToEnd();
                        Requests.Add(Tuple.Create(c.Request.Url, body));
                        byte[] b = Encoding.UTF8.GetBytes(reply(c.Request.Url.Segments.Last()));
                        c.Response.OutputStream.Write(b, 0, b.Length);
                        c.Response.Close();
                    }
                }) { IsBackground = true }.Start();

                Api.Initialize("127.0.0.1:" + port);
            }

            public Tuple<Uri, string> Next()
            {
                Tuple<Uri, string> r;
                Assert.True(Requests.TryTake(out r, 10000), "no request reached the server");
                return r;
            }

            public void Dispose()
            {
                listener.Close();
            }
        }

        static object Get(object o, string name)
        {
            return o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(o);
        }

        static void Call(object o, string name, params object[] args)
        {
            o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, args);
        }

        static void WaitFor(Func<bool> cond)
        {
            for (int i = 0; i < 100 && !cond(); i++)
                Thread.Sleep(100);
            Assert.True(cond());
        }

        /// <summary>
        /// Closes the message boxes a worker thread opened (each runs its own loop).
        /// </summary>
        static void CloseMessageBoxes()
        {
            WaitFor(() => Application.OpenForms.OfType<StyleMsgForm>().Any());
            foreach (var f in Application.OpenForms.OfType<StyleMsgForm>().ToArray())
                f.Invoke(new MethodInvoker(f.Close));
        }

        static void SetCustomer(int id)
        {
            Program.currentCustomer = new CustomerInfo() { customer = new Customer() { CustomerID = id, MailAddress = "ali@ornek.com", Password = "x" }, customerId = id.ToString() };
        }

        [Fact] // J2
        public void GatherLicenseState_FollowsTheFilesOnDisk()
        {
            Assert.Equal(LicenseState.CustomerNotRegistered, Licensing.GatherLicenseState());

            File.WriteAllText(Program.MakeProgramPath("customer.info"), "bozuk");
            Assert.Equal(LicenseState.CustomerIsNotValid, Licensing.GatherLicenseState());

            SetCustomer(7);
            Assert.True(Licensing.SaveCustomerInformation(Program.currentCustomer));
            Assert.Equal(LicenseState.ProductIsNotLicensed, Licensing.GatherLicenseState());
            Assert.Equal("7", Program.currentCustomer.customerId);

            // Not licence data: it does not open, the more so as the public key ships empty.
            File.WriteAllText(Program.MakeProgramPath("license.lcn"), "bm90IGEgbGljZW5jZQ==");
            Assert.Equal(LicenseState.ProductLicenseIsNotValid, Licensing.GatherLicenseState());
            Assert.Null(Program.currentRegKey);
            Assert.False(Licensing.PermitToUpdate);
        }

        static Form NewCustomerForm(string mail)
        {
            var form = new RegistrationForm();
            ((Control)Get(form, "txtNameSurname")).Text = "ali veli";
            ((Control)Get(form, "txtCellPhoneNumber")).Text = "0555 111 22 33";
            ((Control)Get(form, "txtMailAddress")).Text = mail;
            ((Control)Get(form, "txtPassword")).Text = "gizli";
            return form;
        }

        [Fact] // J6
        public void NewCustomer_InvalidMail_MakesNoRequest()
        {
            using (var server = new Server(f => "{\"status\":\"SUCCESS\"}"))
            using (var form = NewCustomerForm("ali.ornek.com"))
            {
                Call(form, "btnRegister_Click", null, EventArgs.Empty);

                Assert.Equal("Hatalı mail adresi girdiniz.", ((Control)Get(form, "lblMessage")).Text);
                Thread.Sleep(500);
                Assert.Empty(server.Requests);
            }
        }

        [Fact] // J6
        public void NewCustomer_SendsTheCustomer_RefusalLeavesNoCustomerFile()
        {
            using (var server = new Server(f => "{\"status\":\"CUSTOMER_MAIL_ALREADY_REGISTERED\"}"))
            using (var form = NewCustomerForm("Ali@Ornek.com"))
            {
                Call(form, "btnRegister_Click", null, EventArgs.Empty);

                var req = server.Next();
                Assert.EndsWith("/Customer/CreateNewCustomer", req.Item1.AbsolutePath);
                var sent = (Hashtable)((Hashtable)JOM.Decode(req.Item2, true))["JSONOBJECT"];
                Assert.Equal("ali@ornek.com", sent["MailAddress"]);
                Assert.Equal("Ali Veli", sent["NameSurname"]);

                WaitFor(() => ((Control)Get(form, "lblMessage")).Text == "Müşteri kaydı oluşturulamadı.");
                CloseMessageBoxes();
                Assert.False(File.Exists(Program.MakeProgramPath("customer.info")));
                Assert.Equal(0, ((RegistrationForm)form).CustomerID);
            }
        }

        [Fact] // J7
        public void AccountLicence_Refused_ShowsTheServersAnswer()
        {
            using (var server = new Server(f => "{\"status\":\"WRONG_CUSTOMER_LOGIN_DATA\"}"))
            using (var form = new RegistrationForm())
            {
                ((Control)Get(form, "txtCustomerMail")).Text = "ali@ornek.com";
                ((Control)Get(form, "txtCustomerPassword")).Text = "yanlis";
                Call(form, "btnObtain_Click", null, EventArgs.Empty);

                WaitFor(() => ((Control)Get(form, "btnObtain")).Enabled);
                Assert.Equal("Müşteri kullanıcı mail veya parolası geçersiz", ((Control)Get(form, "lblStatus")).Text);
                Assert.Equal(RegistrationFormOpType.None, form.OperationType);
            }
        }

        [Fact] // J10
        public void MissingLicense_SendsTheAccount_RefusalIsShown()
        {
            using (var server = new Server(f => "{\"status\":\"WRONG_CUSTOMER_LOGIN_DATA\"}"))
            using (var form = new MissingLicenseLoaderForm())
            {
                Call(form, "LoadExistingLicense", "ali+is@ornek.com", "gizli şifre&1=2");

                var req = server.Next();
                Assert.EndsWith("/Management/License/GetGetExistsLicenseWithVersion", req.Item1.AbsolutePath);
                Assert.Equal("ali+is@ornek.com", WebUtility.UrlDecode(req.Item1.Query.Split('&').First(a => a.StartsWith("custMail=")).Substring(9)));
                Assert.Equal("gizli şifre&1=2", WebUtility.UrlDecode(req.Item1.Query.Split('&').First(a => a.StartsWith("custPassword=")).Substring(13)));
                WaitFor(() => ((Control)Get(form, "btnLoad")).Enabled);

                Assert.Equal("Lisans yüklenemedi. Sebebi, Müşteri kullanıcı mail veya parolası geçersiz", ((Control)Get(form, "lblMessage")).Text);
                Assert.False(form.licenseLoaded);
            }
        }

        [Fact] // J7/J10
        public void LicenceReplyThatIsNotLicenceData_IsNotWritten()
        {
            string reply = "{\"status\":\"SUCCESS\",\"license\":\"bm90IGEgbGljZW5jZQ==\",\"customerData\":\"<Customer><CustomerID>7</CustomerID></Customer>\"}";
            using (var server = new Server(f => reply))
            using (var form = new MissingLicenseLoaderForm())
            {
                Call(form, "LoadExistingLicense", "ali@ornek.com", "gizli");

                var req = server.Next();
                Assert.Equal("ali@ornek.com", WebUtility.UrlDecode(req.Item1.Query.Split('&').First(a => a.StartsWith("custMail=")).Substring(9)));
                WaitFor(() => ((Control)Get(form, "btnLoad")).Enabled);

                Assert.False(form.licenseLoaded);
                Assert.False(File.Exists(Program.MakeProgramPath("license.lcn")));
                Assert.False(File.Exists(Program.MakeProgramPath("customer.info")));
                Assert.Null(Program.currentRegKey);
            }
        }

        [Fact] // J8
        public void Plans_FillTheList_PaymentRequestAnsweredUnpaid()
        {
            Program.currentRegKey = new RegistrationKeyInformation("hw", 7, true, 30);
            SetCustomer(7);
            using (var server = new Server(f => f == "GetAvailablePlans"
                ? "[{\"PLAN_ID\":3,\"PLAN_NAME\":\"Yıllık\",\"PLAN_DAYLEN\":365,\"PLAN_PRICE\":\"120\"}]"
                : "{\"status\":\"PAYMENT_NOT_CHARGED_YET\"}"))
            using (var form = new PlanChooiseFrm())
            {
                Call(form, "PlanChooise_Load", null, EventArgs.Empty);
                var cbPlan = (ComboBox)Get(form, "cbPlan");
                WaitFor(() => cbPlan.Enabled);
                Assert.Equal(new object[] { "Yıllık" }, cbPlan.Items.Cast<object>().ToArray());

                Assert.EndsWith("/GetAvailablePlans", server.Next().Item1.AbsolutePath);
                Call(form, "btnSendPaymentRequest_Click", null, EventArgs.Empty);
                var req = server.Next();
                Assert.EndsWith("/Management/Payment/CreatePaymentRequest", req.Item1.AbsolutePath);
                Assert.Contains("customerId=7", req.Item1.Query);
                Assert.Contains("planId=3", req.Item1.Query);
                Thread.Sleep(500);
                Assert.False(form.IsSuccess);
            }
        }

        [Fact] // J9
        public void ExtraLicenseRenewal_KeepsThePaymentIdForTheNextStart()
        {
            Program.currentRegKey = new RegistrationKeyInformation("hw", 7, false, -1) { LicenseId = "L-9", IsExtraLicense = true };
            using (var server = new Server(f => "{\"status\":\"SUCCESS\",\"paymentId\":\"P-41\",\"price\":\"40\"}"))
            using (var form = new ExtraLicenseRequest())
            {
                Call(form, "ExtraLicenseRequest_Load", null, EventArgs.Empty);

                var req = server.Next();
                Assert.EndsWith("/Management/License/RequestExtraLicense", req.Item1.AbsolutePath);
                Assert.Contains("data=L-9", req.Item1.Query);
                WaitFor(() => ((Control)Get(form, "btnSave")).Enabled);
                Assert.Equal("P-41", File.ReadAllText(Program.MakeProgramPath("wp.pym")));
                Assert.Contains("40 TL", ((Control)Get(form, "lblMessage")).Text);
            }
        }

        [Fact] // J12
        public void QueuedFeedback_IsDeliveredWithCustomerIdAndText()
        {
            SetCustomer(7);
            using (var server = new Server(f => "{\"status\":\"SUCCESS\"}"))
            using (var form = new FeedbackDispatchWaitForm())
            {
                SystemFeedbackDispatcher.DeliverMessage("disk-dolu");
                Call(form, "FeedbackDispatchWaitForm_Load", null, EventArgs.Empty);

                WaitFor(() => server.Requests.ToArray().Any(r => r.Item1.Query.Contains("feedbackMessage=disk-dolu")));
                var sent = server.Requests.ToArray().First(r => r.Item1.Query.Contains("feedbackMessage=disk-dolu"));
                Assert.EndsWith("/Customer/SendFeedback", sent.Item1.AbsolutePath);
                Assert.Contains("customerId=7", sent.Item1.Query);
                Assert.False(SystemFeedbackDispatcher.HasUndeliveredFeedback);
            }
        }
    }
}
