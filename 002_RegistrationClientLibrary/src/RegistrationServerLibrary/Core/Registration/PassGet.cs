/*
 * Serializable pair of a mail string and a password string.
 */
using System;

namespace RegistrationServerLibrary.Core.Registration
{
    [Serializable]
    public class PassGet
    {
        public string Mail { get; set; }

        public string Password { get; set; }
    }
}
