/*
 * Carries the outcome of an account-based license request: a content string, whether it was a
 * linked customer account or an extra request, and an untyped extra payload. One constructor sets
 * all three; the other sets only the type, from a status string.
 */
using System;

using System.Xml.Serialization;

using RegistrationServerLibrary.Core.Registration;
using RegistrationClientLibrary.Core.Util;

namespace RegistrationClientLibrary.Core
{
    public class AccountBasedLicenseRequestResult
    {
        public enum RequestType { LinkedCustomerAccount, ExtraRequest };

        public AccountBasedLicenseRequestResult(string content, RequestType type, object extra)
        {
            Content = content;
            Type = type;
            Extra = extra;
        }

        public AccountBasedLicenseRequestResult(string status)
        {
            Content = null;
            // Only the exact, case-sensitive status "EXTRA" gives ExtraRequest. Any other string,
            // including an empty one, gives LinkedCustomerAccount, and a null status throws.
            Type = status.Equals("EXTRA") ? RequestType.ExtraRequest : RequestType.LinkedCustomerAccount;
            Extra = null;
        }

        public string Content { get; private set; }
        public RequestType Type { get; private set; }
        public object Extra { get; private set; }
    }
}
