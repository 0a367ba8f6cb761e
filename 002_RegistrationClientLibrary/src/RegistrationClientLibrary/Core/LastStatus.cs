/*
 * Lists 34 status codes for registration, license, payment, customer and machine outcomes,
 * numbered in order from 0 to 33.
 */
namespace RegistrationClientLibrary.Core
{
    public enum LastStatus
    {
        /// <summary>
        /// Because UNKNOWN is zero, a default LastStatus value reads as UNKNOWN, not SUCCESS.
        /// </summary>
        UNKNOWN = 0,
        /// <summary>
        /// Later members take implicit consecutive values, so inserting or reordering one shifts
        /// every member after it.
        /// </summary>
        SUCCESS,
        NOT_IMPLEMENTED,
        INVALID_CUSTOMER_ID,
        CUSTOMER_TRIAL_LICENSE_LIMIT_END,
        INVALID_PAYMENT,
        INVALID_LICENSE,
        INVALID_PLAN,
        ALREADY_USE_TRIAL_LICENSE,
        PAYMENT_NOT_CHARGED_YET,
        LICENSE_EXPIRED,
        PAYMENT_REQUEST_ALREADY_SENT,
        CUSTOMER_MULTIPLE_LICENSE_LIMIT_EXCEEDED,
        UNSUITABLE_METHOD_CALLED,
        DIFFERENT_MACHINE_DETECTED,
        CORRUPTED_LICENSE_DATA,
        EXPIRATION_NOT_EXPIRED_YET,
        ALREADY_HAS_LICENSE,
        INVALID_LICENSE_OBTAIN_REQUEST,
        NO_PAYMENT_REQUEST,
        INTERNAL_SERVER_ERROR,
        NO_DATA,
        MACHINE_ALREADY_REGISTERED,
        CUSTOMER_MAIL_ALREADY_REGISTERED,
        NO_INTERNET_CONNECTIVITY,
        REQUEST_REJECTED,
        WRONG_CUSTOMER_LOGIN_DATA,
        FIX_MODE_DISABLED,
        LICENSE_NOT_FOUND,
        FEATURE_DISABLED,
        MACHINE_NOT_FOUND,
        INVALID_PARAMETER,
        UNHANDLED_DB_EXCEPTION,
        INVALID_REQUEST
    }
}
