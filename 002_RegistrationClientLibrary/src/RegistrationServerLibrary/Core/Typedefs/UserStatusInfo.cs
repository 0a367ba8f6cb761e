namespace RegistrationServerLibrary.Core.Typedefs
{
    /// <summary>
    /// What the server asks of this machine (GetUserStatusByMachine): restart the client, fetch the
    /// customer file or the license file again.
    /// </summary>
    public class UserStatusInfo
    {
        public bool RestartRequired { get; set; }
        public bool RefreshCustomerFile { get; set; }
        public bool RefreshLicenseFile { get; set; }
    }
}
