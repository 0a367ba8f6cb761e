/*
 * Describes one registration key: hardware and customer IDs, trial and extra-license flags, client
 * public key, license ID, expiry date and 32 feature flags, with remaining days and expiry
 * computed from the local clock each time they are read.
 */
using System;
using System.Security.Cryptography;
using RegistrationServerLibrary.Core.Registration.Util;

namespace RegistrationServerLibrary.Core.Registration
{
    [Serializable()]
    public class RegistrationKeyInformation
    {
        #region CTOR

        public RegistrationKeyInformation()
        {
            // Every key starts with 32 feature flags, all false.
            ProductFeatures = new bool[32];
        }

        public RegistrationKeyInformation(string hardwareId, int customerId, bool isTrial, int expirationDay)
            : this()
        {
            HardwareId = hardwareId;
            CustomerId = customerId;
            IsTrialKey = isTrial;
            // Expiry is the local time at construction plus expirationDay days; a negative count
            // gives a date already passed.
            Expiration = DateTime.Now.AddDays(expirationDay);
        }
           
        #endregion

        #region Calculation

        public int RemainDays
        {
            get
            {
                int rDays;
                TimeSpan ts = Expiration - DateTime.Now;
                // Truncates toward zero and never goes below 0: 2.7 days left gives 2, and half a
                // day left gives 0 even though Expired is still false then.
                rDays = (int)new TimeSpan(ts.Ticks).TotalDays;
                if (rDays > 0)
                    return rDays;
                else
                    return 0;
            }
        }

        public bool Expired
        {
            get
            {
                TimeSpan ts = Expiration - DateTime.Now;
                // Expired once no positive time remains, so it turns true at the exact Expiration
                // moment.
                return !(new TimeSpan(ts.Ticks).TotalDays > 0);
            }
        }
        #endregion

        public string ClientPublicKey
        {
            get;
            set;
        }

        public string LicenseId
        {
            get;
            set;
        }

        public string HardwareId
        {
            get;
            set;
        }

        public int CustomerId
        {
            get;
            set;
        }

        public bool IsTrialKey
        {
            get;
            set;
        }

        public bool IsExtraLicense
        {
            get;
            set;
        }

        public DateTime Expiration
        {
            get;
            set;
        }

        public bool[] ProductFeatures
        {
            get;
            set;
        }
    }
}
