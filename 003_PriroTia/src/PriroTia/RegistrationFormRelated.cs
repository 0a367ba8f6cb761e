/*
 * Declares status message kinds, numbered explicitly from zero to five with None last, and
 * registration form operation kinds with None first.
 */
namespace PriroTia
{
    public enum StatusMessageType
    {
        Info = 0,
        Warning = 1,
        Cancel = 2,
        Wait = 3,
        Error = 4,
        None = 5,
    }
    public enum RegistrationFormOpType
    {
        None,
        NewCustomerCreation,
        ForgottenPassword,
        GetMissingCustomerInfo,
        LicenseObtainByTicketCode,
        ExtraLicenseRequest,
    }
}
