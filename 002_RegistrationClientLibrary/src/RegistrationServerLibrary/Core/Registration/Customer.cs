/*
 * Plain serializable data holder for one customer: name, company, phone numbers, mail and post
 * addresses, state, password, numeric ID, a limit on linked licenses and a lock flag, all
 * auto-properties with no checks, so any value including null is accepted.
 */
using System;

namespace RegistrationServerLibrary.Core.Registration
{
    [Serializable()]
    public class Customer
    {
        #region Properties

        public string NameSurname
        {
            get;
            set;
        }

        public string CompanyName
        {
            get;
            set;
        }

        public string PhoneNumber
        {
            get;
            set;
        }

        public string CellPhoneNumber
        {
            get;
            set;
        }

        public string MailAddress
        { 
            get; 
            set; 
        }

        public string State
        {
            get;
            set;
        }

        public string PostAddress
        {
            get;
            set;
        }

        public string Password
        {
            get;
            set;
        }

        public int CustomerID
        { get; set; }

        /// <summary>
        /// Int16, so the limit lies between -32768 and 32767.
        /// </summary>
        public Int16 LinkedLicenseLimit
        {
            get;
            set;
        }

        public bool Locked
        { get; set; }
        #endregion
    }
}
