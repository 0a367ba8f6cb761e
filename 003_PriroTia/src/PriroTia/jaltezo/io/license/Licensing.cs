using System;
using System.IO;
using System.Xml.Serialization;
using PriroTia.jaltezo.io.data.log;
using RegistrationClientLibrary.Core;
using RegistrationClientLibrary.Core.Util;
using RegistrationServerLibrary.Core.Registration;

namespace PriroTia.jaltezo.io.license
{
    /// <summary>
    /// Owns the licensing files beside the program: license.lcn (licence data as the server sent
    /// it), customer.info (the customer as XML, the form the server sends as customerData) and
    /// wp.pym (the payment id of a waiting extra licence request). Loading fills
    /// Program.currentRegKey and Program.currentCustomer.
    /// </summary>
    static class Licensing
    {
        private const string LICENSE_FILE = "license.lcn";
        private const string CUSTOMER_FILE = "customer.info";
        private const string PAYMENT_FILE = "wp.pym";

        /// <summary>
        /// Licence data opens only with the public key of PublicKeyRes. Any failure, a missing key
        /// included, leaves currentRegKey null.
        /// </summary>
        public static bool LoadLicense(bool tryLegacyOnFail)
        {
            Program.currentRegKey = null;

            if (!File.Exists(Program.MakeProgramPath(LICENSE_FILE)))
                return false;

            try
            {
                Program.currentRegKey = ObjectizeLicense(File.ReadAllText(Program.MakeProgramPath(LICENSE_FILE)), tryLegacyOnFail);
                return true;
            }
            catch (Exception ex)
            {
                Log.Error("License could not be loaded: {0}", ex.Message);
                return false;
            }
        }

        public static bool LoadLicense()
        {
            return LoadLicense(false);
        }

        /// <summary>
        /// Only data that opens as licence data is written; anything else leaves the licence file
        /// as it was.
        /// </summary>
        public static bool WriteLicense(string license, bool tryLegacyOnFail)
        {
            if (string.IsNullOrEmpty(license))
                return false;

            try
            {
                ObjectizeLicense(license, tryLegacyOnFail);
                File.WriteAllText(Program.MakeProgramPath(LICENSE_FILE), license);
                return true;
            }
            catch (Exception ex)
            {
                Log.Error("License could not be written: {0}", ex.Message);
                return false;
            }
        }

        public static bool WriteLicense(string license)
        {
            return WriteLicense(license, false);
        }

        private static RegistrationKeyInformation ObjectizeLicense(string license, bool tryLegacyOnFail)
        {
            return Utils.ObjectizeLicenseData(PublicKeyRes._public, license, tryLegacyOnFail);
        }

        /// <summary>
        /// customerData is the server's customer text; it is written only when it reads as a
        /// customer.
        /// </summary>
        public static bool WriteCustomerInfo(string customerData)
        {
            if (ReadCustomer(customerData) == null)
            {
                Log.Error("Customer data is not valid");
                return false;
            }

            try
            {
                File.WriteAllText(Program.MakeProgramPath(CUSTOMER_FILE), customerData);
                return true;
            }
            catch (Exception ex)
            {
                Log.Error("Customer data could not be written: {0}", ex.Message);
                return false;
            }
        }

        public static bool SaveCustomerInformation(CustomerInfo info)
        {
            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(Customer));

                using (StringWriter sw = new StringWriter())
                {
                    serializer.Serialize(sw, info.customer);
                    File.WriteAllText(Program.MakeProgramPath(CUSTOMER_FILE), sw.ToString());
                }
                return true;
            }
            catch (Exception ex)
            {
                Log.Error("Customer information could not be saved: {0}", ex.Message);
                return false;
            }
        }

        /// <summary>
        /// currentCustomer is null when the file is missing or unreadable; a customer without an
        /// id is kept but is not Valid.
        /// </summary>
        public static bool LoadCustomerInformation()
        {
            Program.currentCustomer = null;

            if (!File.Exists(Program.MakeProgramPath(CUSTOMER_FILE)))
                return false;

            Customer customer;

            try
            {
                customer = ReadCustomer(File.ReadAllText(Program.MakeProgramPath(CUSTOMER_FILE)));
            }
            catch (Exception ex)
            {
                Log.Error("Customer information could not be read: {0}", ex.Message);
                return false;
            }

            if (customer == null)
                return false;

            Program.currentCustomer = new CustomerInfo() { customer = customer, customerId = customer.CustomerID.ToString() };

            return Program.currentCustomer.Valid;
        }

        private static Customer ReadCustomer(string customerData)
        {
            if (string.IsNullOrEmpty(customerData))
                return null;

            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(Customer));

                using (StringReader sr = new StringReader(customerData))
                {
                    return serializer.Deserialize(sr) as Customer;
                }
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Loads both files and names the first thing missing: the customer, then the licence, then
        /// the machine the licence was given for, then its period.
        /// </summary>
        public static LicenseState GatherLicenseState()
        {
            bool customerLoaded = LoadCustomerInformation();
            bool licenseLoaded = LoadLicense(true);

            if (!File.Exists(Program.MakeProgramPath(CUSTOMER_FILE)))
                return LicenseState.CustomerNotRegistered;

            if (!customerLoaded)
                return LicenseState.CustomerIsNotValid;

            if (!File.Exists(Program.MakeProgramPath(LICENSE_FILE)))
                return LicenseState.ProductIsNotLicensed;

            if (!licenseLoaded)
                return LicenseState.ProductLicenseIsNotValid;

            if (!Api.IsMachineKeyValid(Program.currentRegKey.HardwareId))
                return LicenseState.InvalidMachine;

            if (Program.currentRegKey.Expired)
                return Program.currentRegKey.IsTrialKey ? LicenseState.TrialExpired : LicenseState.ProductLicenseExpired;

            if (Program.currentRegKey.IsTrialKey)
                return LicenseState.ProductTrial;

            return LicenseState.ProductLicensed;
        }

        public static string TryObtainExtraLicense(string paymentId, out string customerInfo)
        {
            return Api.TryObtainExtraLicense(paymentId, Program.CurrentVersion.ToString(), out customerInfo);
        }

        /// <summary>
        /// Obtains and installs the licence that the ticket stands for.
        /// </summary>
        public static bool ObtainLicenseByTicketCode(string ticket)
        {
            string customerData;

            string license = Api.ObtainLicenseByTicketCode(ticket, false, Program.CurrentVersion.ToString(), out customerData);

            return InstallLicense(license, customerData);
        }

        /// <summary>
        /// Writes a licence from the server with the customer data that came with it, then loads
        /// both. Nothing is written when the licence does not open as licence data.
        /// </summary>
        public static bool InstallLicense(string license, string customerData)
        {
            if (!WriteLicense(license, true))
                return false;

            if (!string.IsNullOrEmpty(customerData))
                WriteCustomerInfo(customerData);

            LoadCustomerInformation();

            return LoadLicense(true);
        }

        /// <summary>
        /// Asks for the renewal of an extra licence. The payment id is kept in wp.pym, so the
        /// licence is fetched at a later start once the payment is made.
        /// </summary>
        public static string RequestRenewExtraLicense(string licenseId, out decimal price)
        {
            string paymentId = Api.RequestExtraLicense(licenseId, true, out price);

            if (!string.IsNullOrEmpty(paymentId))
                File.WriteAllText(Program.MakeProgramPath(PAYMENT_FILE), paymentId);

            return paymentId;
        }

        /// <summary>
        /// Updates run only for a valid customer with a licence that has not expired.
        /// </summary>
        public static bool PermitToUpdate
        {
            get
            {
                return Program.currentCustomer != null && Program.currentCustomer.Valid &&
                    Program.currentRegKey != null && !Program.currentRegKey.Expired;
            }
        }
    }
}
