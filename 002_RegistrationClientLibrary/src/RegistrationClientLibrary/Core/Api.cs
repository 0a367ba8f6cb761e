/*
 * Static client for a registration and licensing REST server. Initialize must run first: it
 * computes the hardware id and stores the server host. Each public call then builds a RestRequest
 * through CreateRestInfo, which always adds machineId and may stop early when the internet-status
 * handler reports offline. It sends the request with RestWebRequest.MakeRequest and runs
 * GetLastStatus to record the server's status and notify OnApiError subscribers. Typed values are
 * then pulled from the JSON hashtable with GetJsonResultHash. Host, hardware id, last status and
 * handlers are static fields shared by every caller, so ApiLastStatus reflects only the most
 * recent request made from any thread.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.IO;
using System.Collections;
using RegistrationClientLibrary.Core.RestfulIo;
using RegistrationServerLibrary.Core.REST.Util.JsonObject;
using RegistrationServerLibrary.Core.Registration;
using RegistrationServerLibrary.Core.Typedefs;
using System.Xml.Serialization;
using RegistrationServerLibrary.Core.REST.Util;

namespace RegistrationClientLibrary.Core
{
    /// <summary>
    /// Signature for OnApiError subscribers; the handler receives the non-success status that
    /// GetLastStatus or the offline check has just stored.
    /// </summary>
    public delegate void ApiErrorHandler(LastStatus status);

    public class Api
    {
        /// <summary>
        /// Hardware id computed by Initialize and sent as the machineId argument on every request;
        /// it stays null until Initialize runs.
        /// </summary>
        private static string machineId = null;
        /// <summary>
        /// Written only by AcquireTransportSessionToken; nothing else in this class reads it.
        /// </summary>
        private static string sessToken = null;
        /// <summary>
        /// Server base address handed to every RestRequest; set by Initialize.
        /// </summary>
        private static string remoteHost = null;
        /// <summary>
        /// Status of the most recent call. GetLastStatus resets it to SUCCESS at the start of each
        /// response, and every request from any caller overwrites it.
        /// </summary>
        private static LastStatus lastStatus = LastStatus.SUCCESS;

        /// <summary>
        /// User-facing messages indexed by the integer value of LastStatus, so entries must stay in
        /// the order of the enum members named in the trailing comments. An enum value past the end
        /// of this array makes LastStatusString throw IndexOutOfRangeException.
        /// </summary>
        static readonly string[] API_STATUS_STRINGS = new string[]{
            "Bilinmeyen durum",                                           //UNKNOWN
            "İşlem başarılı",                                             //SUCCESS
            "Bu işlev henüz gerçeklenmemiş",                              //NOT_IMPLEMENTED
            "Geçersiz müşteri kimliği",                                   //INVALID_CUSTOMER
            "Bu müşterinin deneme sürüm kullanma limiti doldu",           //MAX_TRIAL_COUNT_REACHED
            "Geçersiz ödeme",                                             //INVALID_PAYMENT
            "Geçersiz lisans",                                            //INVALID_LICENSE
            "Geçersiz plan",                                              //INVALID_PLAN
            "Daha önceden deneme sürüm lisans hakkınızı kullanmışsınız",  //TRIAL_ALREADY_TAKEN
            "Henüz ödeme yapılmamış",                                     //PAYMENT_NOT_DONE
            "Lisansın süresi doldu",                                      //LICENSE_EXPIRED
            "Zaten bir ödeme isteğinde bulunulmuş",                       //PAYMENT_ALREADY_REQUESTED
            "Bu müşteri için maksimum lisans limiti doldu",               //MAX_LICENSE_COUNT_REACHED
            "Uygun olmayan metod çağrımı",                                //INCOMPATIBLE_METHOD_CALL
            "Farklı bir makina tespit edildi",                            //DIFFERENT_MACHINE_DETECTED
            "Bozuk lisans içeriği. Lütfen durumu müşteri temsilcisine iletiniz",                        //BAD_LICENSE
            "Henüz aktif lisansınızın bitiş süresi dolmadı. Bitiş süresi dolmadan yeni bir ödeme isteğinde bulunamazsınız", //ACTIVE_LICENSE_EXISTS
            "Zaten bilgisayarınıza kayıt edilmiş bir lisans mevcut",    //LICENSE_ALREADY_EXISTS
            "Geçersiz lisans alım isteği",                              //INVALID_LICENSE_REQUEST
            "Henüz bir ödeme isteği yok",                               //NO_PAYMENT_HAS_BEEN_DONE
            "İç sunucu hatası",                                         //INTERNAL_SERVER_ERROR
            "Bir veri döndürülmedi",                                     //NO_DATA
            "Bu bilgisayar önceden sisteme kaydedilmiş",                  //ALREADY_REGISTERED_MACHINE
            "Bu mail adresi daha önceden kayıt edilmiş",                  //ALREADY_REGISTERED_MAIL
            "İnternet bağlantısı mevcut değil",                           //NO_INTERNET_CONNECTIVITY
            "İstek reddedildi. Bu işlemi gerçekleştirme hakkınız yok",    //ACCESS_DENIED
            "Müşteri kullanıcı mail veya parolası geçersiz",                  //INVALID_CUSTOMER_LOGIN
            "Makine tanımlayıcı kodu düzeltme isteğinize izin verilmemiş", //FIX_MODE_DISABLED
            "Lisans bulunamadı",                                          //LICENSE_NOT_FOUND
            "Bu özellik devre dışı",                                      //FEATURE_DISABLED
            "Bu bilgisayar sistemde kayıtlı değil",                       //MACHINE_NOT_FOUND
            "Geçersiz parametre",                                         //INVALID_PARAMETER
            "Sunucu veritabanı hatası",                                   //UNHANDLED_DB_EXCEPTION
            "Geçersiz istek"                                              //INVALID_REQUEST
            };
        
        /// <summary>
        /// Looks up the message for ApiLastStatus by casting the enum to its integer index into
        /// API_STATUS_STRINGS.
        /// </summary>
        public static string LastStatusString
        {
            get
            {
                int idx = (int)ApiLastStatus;

                return API_STATUS_STRINGS[idx];
            }
        }

        /// <summary>
        /// Multicast delegates behind the OnApiError and OnRequestInternetStatus events. The event
        /// accessors replace them atomically, and the request helpers read them directly.
        /// </summary>
        static ApiErrorHandler apiErrorHandler = null;
        static RequestInternetStatusHandler internetStatusHandler = null;

        /// <summary>
        /// Derives lastStatus from a response. It starts from SUCCESS and, only when the response
        /// is keyed and has a "status" entry, parses that entry by enum member name. Any
        /// non-success value is pushed to apiErrorHandler. Because of the empty catch, an unknown
        /// status name leaves SUCCESS in place, and an exception thrown by a handler is swallowed
        /// after lastStatus has already been set.
        /// </summary>
        private static void GetLastStatus(RestWebRequest rwr)
        {
            lastStatus = LastStatus.SUCCESS;

            if (rwr.IsKeySet)
            {
                Hashtable r = rwr.JsonResult<Hashtable>();

                if (r.ContainsKey("status"))
                {
                    try
                    {
                        lastStatus = (LastStatus)Enum.Parse(typeof(LastStatus), r["status"].ToString());

                        if (lastStatus != LastStatus.SUCCESS && Api.apiErrorHandler != null)
                            Api.apiErrorHandler(lastStatus);
                    }
                    catch { }
                }
            }
        }

        public static string HardwareId
        {
            get { return machineId; }
        }

        public static LastStatus ApiLastStatus
        {
            get { return lastStatus; }
        }

        /// <summary>
        /// Reads one value from the keyed JSON result and coerces it to TResult. A missing or null
        /// entry yields defValue, and an entry whose runtime type is exactly TResult is cast
        /// directly. Anything else is read as a string and passed to TypeHelper.ConvertType, with
        /// defValue returned if that conversion throws. For example, a boxed bool under
        /// "MailResult" returns directly for TResult bool, while a string-valued entry goes through
        /// ConvertType.
        /// </summary>
        private static TResult GetJsonResultHash<TResult>(RestWebRequest rwr, string key, TResult defValue)
        {
            object obj = null;
            TResult retVal = defValue;
            
            obj = rwr.JsonResult<Hashtable>()[key];

            if (obj == null)
                return retVal;

            if (obj.GetType() == typeof(TResult))
                return (TResult)obj;

            string val = rwr.JsonResult<Hashtable>()[key] as string;
            Type ttype = TypeHelper.DetermineType(val);

            try
            {
                retVal = TypeHelper.ConvertType<TResult>(val);

                return retVal;
            }
            catch { }

            return defValue;
        }

        /// <summary>
        /// Same lookup with default(TResult) as the fallback, so a missing bool reads as false, an
        /// int as 0 and a string as null.
        /// </summary>
        private static TResult GetJsonResultHash<TResult>(RestWebRequest rwr, string key)
        {
            return Api.GetJsonResultHash<TResult>(rwr, key, default(TResult));
        }

        /// <summary>
        /// True only when the response reads as a hashtable containing key; any exception while
        /// reading the result counts as the key being absent.
        /// </summary>
        private static bool KeyExists(RestWebRequest rwr,string key)
        {
            try
            {
                return rwr.JsonResult<Hashtable>().ContainsKey(key);
            }
            catch { }

            return false;
        }

        private static TResult GetJsonResultList<TResult>(RestWebRequest rwr, string key)
        {
            return default(TResult);
        }

        /// <summary>
        /// Builds a request without a body for the given path and function, always adding
        /// machineId. If the internet-status handler reports offline and an error handler is
        /// subscribed, it records NO_INTERNET_CONNECTIVITY, notifies the handler and returns a
        /// RestRequest with null host, namespace and function. With no error handler subscribed,
        /// the offline answer is ignored and the normal request is built.
        /// </summary>
        private static RestRequest CreateRestInfo(string nameSpace, string func)
        {
            if (internetStatusHandler != null)
                if (!internetStatusHandler())
                {
                    if (apiErrorHandler != null)
                    {
                        lastStatus = LastStatus.NO_INTERNET_CONNECTIVITY;
                        apiErrorHandler(LastStatus.NO_INTERNET_CONNECTIVITY);
                        return new RestRequest(null, null, null);
                    }
                }

            RestRequest ri = new RestRequest(remoteHost, nameSpace, func);

            ri.AddArgument("machineId", machineId);

            return ri;
        }

        /// <summary>
        /// Wraps sendObject in a hashtable under the key "JSONOBJECT", encodes it with JOM.Encode
        /// and sends it as the request body. It applies the same offline check and machineId
        /// argument as the bodiless overload.
        /// </summary>
        private static RestRequest CreateRestInfo(string nameSpace, string func, object sendObject)
        {
            if (internetStatusHandler != null)
                if (!internetStatusHandler())
                    if (apiErrorHandler != null)
                    {
                        lastStatus = LastStatus.NO_INTERNET_CONNECTIVITY;
                        apiErrorHandler(LastStatus.NO_INTERNET_CONNECTIVITY);
                        return new RestRequest(null, null, null);
                    }

            RestRequest ri;

            Hashtable h = new Hashtable();
            h["JSONOBJECT"] = sendObject;

            ri = new RestRequest(remoteHost, nameSpace, func, JOM.Encode(h, true));

            ri.AddArgument("machineId", machineId);

            return ri;
        }
        /// <summary>
        /// Compares key with the stored hardware id using string.CompareTo, which is
        /// culture-sensitive; machineId must already have been set by Initialize.
        /// </summary>
        public static bool IsMachineKeyValid(string key)
        {
            return machineId.CompareTo(key) == 0;
        }

        /// <summary>
        /// Must be called before any request. An empty hardware id throws before remoteHost is
        /// stored, so the host keeps its previous value.
        /// </summary>
        public static void Initialize(string remoteHost)
        {
            machineId = HardwareInfo.GetCurrentHardwareInfo().ToString();

            if (string.IsNullOrEmpty(machineId))
                throw new Exception("Hardware ID could not be computed!");

            Api.remoteHost = remoteHost;
        }

        /// <summary>
        /// Runs its own offline check and returns null, rather than an empty request, when offline
        /// with an error handler subscribed. Otherwise it delegates to CreateRestInfo, which checks
        /// again.
        /// </summary>
        private static RestWebRequest CreateRestRequest(string nameSpace, string func)
        {
            if (internetStatusHandler != null)
                if (!internetStatusHandler())
                    if (apiErrorHandler != null)
                    {
                        lastStatus = LastStatus.NO_INTERNET_CONNECTIVITY;
                        apiErrorHandler(LastStatus.NO_INTERNET_CONNECTIVITY);
                        return null;
                    }

            RestRequest ri = CreateRestInfo(nameSpace, func);
            return RestWebRequest.Create(ri);
        }

        [Obsolete("This function is obsolete.")]
        public static string AcquireTransportSessionToken()
        {
            RestRequest ri = CreateRestInfo("/Management/Session/", "AcquireTransportSessionToken");
            RestWebRequest rwr = RestWebRequest.Create(ri);

            if (!rwr.MakeRequest())
                return null;

            // Stores the token in sessToken as well as returning it; a response without a "token"
            // key throws here.
            return sessToken = rwr.JsonResult<Hashtable>()["token"].ToString();
        }

        /// <summary>
        /// Copies fields in order until the first missing key, after which the empty catch returns
        /// the partly filled Customer; GetCustomerDetails returns null in that case. A transport
        /// failure returns null. The id key is "customerId" while the other keys are PascalCase.
        /// </summary>
        public static Customer IsExistingCustomer()
        {
            RestRequest ri = CreateRestInfo("/Customer/", "IsExistingCustomer");
            RestWebRequest rwr = RestWebRequest.Create(ri);

            if (!rwr.MakeRequest())
                return null;

            GetLastStatus(rwr);

            Customer retVal = new Customer();

            try
            {
                retVal.CellPhoneNumber = rwr.JsonResult<Hashtable>()["CellPhoneNumber"].ToString();
                retVal.CompanyName = rwr.JsonResult<Hashtable>()["CompanyName"].ToString();
                retVal.CustomerID = Convert.ToInt32(rwr.JsonResult<Hashtable>()["customerId"].ToString());
                retVal.MailAddress = rwr.JsonResult<Hashtable>()["MailAddress"].ToString();
                retVal.NameSurname = rwr.JsonResult<Hashtable>()["NameSurname"].ToString();
                retVal.Password = rwr.JsonResult<Hashtable>()["Password"].ToString();
                retVal.PhoneNumber = rwr.JsonResult<Hashtable>()["PhoneNumber"].ToString();
                retVal.PostAddress = rwr.JsonResult<Hashtable>()["PostAddress"].ToString();
                retVal.State = rwr.JsonResult<Hashtable>()["State"].ToString();
            }
            catch { }

            return retVal;
        }

        /// <summary>
        /// Sends pass as the JSON body and reports the server's "MailResult" flag; the result is
        /// false when the request fails or the flag is absent.
        /// </summary>
        public static bool ForgetPassword(PassGet pass)
        {
            RestRequest ri = CreateRestInfo("/Customer/", "ForgetPassword", pass);
            RestWebRequest rwr = RestWebRequest.Create(ri);

            if (!rwr.MakeRequest())
                return false;

            GetLastStatus(rwr);

            return GetJsonResultHash<bool>(rwr, "MailResult");
        }

        /// <summary>
        /// Returns null on transport failure, on NO_DATA, or when any expected field is missing;
        /// otherwise it returns a fully populated Customer.
        /// </summary>
        public static Customer GetCustomerDetails(PassGet pass)
        {
            RestRequest ri = CreateRestInfo("/Customer/", "GetCustomerDetails", pass);
            RestWebRequest rwr = RestWebRequest.Create(ri);
            Customer retVal = null;

            if (!rwr.MakeRequest())
                return null;

            GetLastStatus(rwr);

            if (lastStatus == LastStatus.NO_DATA)
                return null;

            try
            {
                retVal = new Customer();

                retVal.CellPhoneNumber = rwr.JsonResult<Hashtable>()["CellPhoneNumber"].ToString();
                retVal.CompanyName = rwr.JsonResult<Hashtable>()["CompanyName"].ToString();
                retVal.CustomerID = Convert.ToInt32(rwr.JsonResult<Hashtable>()["customerId"].ToString());
                retVal.MailAddress = rwr.JsonResult<Hashtable>()["MailAddress"].ToString();
                retVal.NameSurname = rwr.JsonResult<Hashtable>()["NameSurname"].ToString();
                retVal.Password = rwr.JsonResult<Hashtable>()["Password"].ToString();
                retVal.PhoneNumber = rwr.JsonResult<Hashtable>()["PhoneNumber"].ToString();
                retVal.PostAddress = rwr.JsonResult<Hashtable>()["PostAddress"].ToString();
                retVal.State = rwr.JsonResult<Hashtable>()["State"].ToString();
            }
            catch
            {
                return null;
            }

            return retVal;
        }

        /// <summary>
        /// Returns the server-assigned customer id, or 0 on transport failure or any non-success
        /// status. obtainTicket is cleared first, so it is null on every failure path and filled
        /// from "obtainTicket" only on success.
        /// </summary>
        public static int CreateNewCustomer(Customer customer, ref string obtainTicket)
        {
            RestRequest ri = CreateRestInfo("/Customer/", "CreateNewCustomer", customer);
            RestWebRequest rwr = RestWebRequest.Create(ri);

            obtainTicket = null;

            if (!rwr.MakeRequest())
                return 0;

            GetLastStatus(rwr);

            if (ApiLastStatus != LastStatus.SUCCESS)
                return 0;

            obtainTicket = GetJsonResultHash<string>(rwr, "obtainTicket");

            return GetJsonResultHash<int>(rwr, "customerId");
        }

        /// <summary>
        /// Truncates the message to its first 500 characters, so a 620-character message is sent as
        /// characters 0 to 499. Priority is sent as its integer value, and the result is true only
        /// when the server reports SUCCESS.
        /// </summary>
        internal static bool SendFeedback(int customerId, string feedbackMessage, FeedbackPriority priority)
        {
            RestRequest ri = CreateRestInfo("/Customer/", "SendFeedback");

            if (feedbackMessage.Length > 500)
                feedbackMessage = feedbackMessage.Substring(0, 500);

            ri.AddArgument("customerId", customerId.ToString());
            ri.AddArgument("feedbackMessage", feedbackMessage);
            ri.AddArgument("priority", (int)priority);

            RestWebRequest rwr = RestWebRequest.Create(ri);

            if (!rwr.MakeRequest())
                return false;

            GetLastStatus(rwr);

            return ApiLastStatus == LastStatus.SUCCESS;
        }

        /// <summary>
        /// Only the exception's Message is sent, not its type or stack trace.
        /// </summary>
        public static bool SendSystemFeedback(int customerId, Exception exception, FeedbackPriority priority)
        {
            return SendFeedback(customerId, exception.Message, priority);
        }

        public static bool SendUserFeedback(int customerId, string feedbackMessage)
        {
            return SendFeedback(customerId, feedbackMessage, FeedbackPriority.UserLevel);
        }

        /// <summary>
        /// Returns null on transport failure or when the response has no "shouldRestart" key;
        /// otherwise it returns the three flags, each false if absent. resetAfterRead is forwarded
        /// to the server unchanged.
        /// </summary>
        public static UserStatusInfo GetUserStatusByMachine(bool resetAfterRead)
        {
            UserStatusInfo retVal = null;

            RestRequest ri = CreateRestInfo("/Customer/", "GetUserStatusByMachine");
            ri.AddArgument("resetAfterRead", resetAfterRead);

            RestWebRequest rwr = RestWebRequest.Create(ri);

            if (!rwr.MakeRequest())
                return null;

            GetLastStatus(rwr);

            if (KeyExists(rwr, "shouldRestart"))
            {
                retVal = new UserStatusInfo();

                retVal.RestartRequired = GetJsonResultHash<bool>(rwr, "shouldRestart");
                retVal.RefreshCustomerFile = GetJsonResultHash<bool>(rwr, "refreshCustomerFile");
                retVal.RefreshLicenseFile = GetJsonResultHash<bool>(rwr, "refreshLicenseFile");
            }

            return retVal;
        }

        /// <summary>
        /// Every GetExistsLicense overload funnels into the five-argument version. Overloads that
        /// don't expose customerData pass loadCustomerAlso false, and those that expose it without
        /// an explicit flag pass true.
        /// </summary>
        public static string GetExistsLicense()
        {
            string customerData;

            return GetExistsLicense(out customerData, false);
        }

        public static string GetExistsLicense(string clientVersion)
        {
            string customerData;

            return GetExistsLicense(out customerData, false, null, null, clientVersion);
        }

        public static string GetExistsLicense(out string customerData)
        {
            return GetExistsLicense(out customerData, true);
        }

        public static string GetExistsLicense(out string customerData,string custMail,string custPassword)
        {
            return GetExistsLicense(out customerData, true, custMail, custPassword);
        }

        public static string GetExistsLicense(out string customerData, bool loadCustomerAlso)
        {
            return GetExistsLicense(out customerData, loadCustomerAlso, null, null);
        }

        public static string GetExistsLicense(out string customerData, bool loadCustomerAlso,string custMail,string custPassword)
        {
            return GetExistsLicense(out customerData, loadCustomerAlso, custMail, custPassword, null);
        }

        /// <summary>
        /// Sends optional customer credentials and client version to the versioned license
        /// endpoint, passing null arguments to AddArgument as they are. It returns "license" on
        /// SUCCESS and null otherwise. customerData is filled from "customerData" only when
        /// loadCustomerAlso is true and the status is SUCCESS.
        /// </summary>
        public static string GetExistsLicense(out string customerData, bool loadCustomerAlso, string custMail, string custPassword,string clientVersion)
        {
            customerData = null;

            RestRequest ri = CreateRestInfo("/Management/License/", "GetGetExistsLicenseWithVersion");
            ri.AddArgument("loadCustomerAlso", loadCustomerAlso);
            ri.AddArgument("custMail", custMail);
            ri.AddArgument("custPassword", custPassword);
            ri.AddArgument("clientVersion", clientVersion);

            RestWebRequest rwr = RestWebRequest.Create(ri);

            if (!rwr.MakeRequest())
                return null;

            GetLastStatus(rwr);

            if (lastStatus != LastStatus.SUCCESS)
                return null;

            if (loadCustomerAlso)
                customerData = GetJsonResultHash<string>(rwr, "customerData");

            return GetJsonResultHash<string>(rwr, "license");
        }

        /// <summary>
        /// True only when the server reports SUCCESS for updating the license's last-update date.
        /// </summary>
        public static bool SetLastUpdateDateOfLicense(string licenseId)
        {
            RestRequest ri = CreateRestInfo("/Management/License/", "SetLastUpdateDateOfLicense");

            ri.AddArgument("licenseId", licenseId);

            RestWebRequest rwr = RestWebRequest.Create(ri);

            if (!rwr.MakeRequest())
                return false;

            GetLastStatus(rwr);

            return lastStatus == LastStatus.SUCCESS;
        }
        
        /// <summary>
        /// Overload that discards the customer data returned by the extended call.
        /// </summary>
        public static string ObtainLicenseByTicketCode(string data, bool renewMode,string clientVersion)
        {
            string ignoredData;

            return ObtainLicenseByTicketCode(data, renewMode, clientVersion, out ignoredData);
        }

        /// <summary>
        /// Returns null on transport failure or non-success. With checkStatus set and an "ltstatus"
        /// key present, the result carries only that status. Otherwise the presence of "paymentId"
        /// decides the kind. Without it the result is a linked account holding license and customer
        /// data. With it the result is an extra request holding the payment id and price, which is
        /// 0 if "price" is absent.
        /// </summary>
        public static AccountBasedLicenseRequestResult ObtainLicenseWithCustomerAccount(string customerMail, string password, bool checkStatus,string clientVersion)
        {
            AccountBasedLicenseRequestResult retVal = null;

            RestRequest ri = CreateRestInfo("/Management/License/", "ObtainLicenseWithCustomerAccountEx");

            ri.AddArgument("userName", customerMail);
            ri.AddArgument("password", password);
            ri.AddArgument("checkStatus", checkStatus);
            ri.AddArgument("clientVersion", clientVersion);

            RestWebRequest rwr = RestWebRequest.Create(ri);

            if (!rwr.MakeRequest())
                return null;

            GetLastStatus(rwr);

            if (lastStatus == LastStatus.SUCCESS)
            {
                if (checkStatus && KeyExists(rwr,"ltstatus"))
                    retVal = new AccountBasedLicenseRequestResult(GetJsonResultHash<string>(rwr, "ltstatus"));
                else
                {
                    if (!KeyExists(rwr, "paymentId"))
                        retVal = new AccountBasedLicenseRequestResult(GetJsonResultHash<string>(rwr, "license"), AccountBasedLicenseRequestResult.RequestType.LinkedCustomerAccount, GetJsonResultHash<string>(rwr, "customerData"));
                    else
                        retVal = new AccountBasedLicenseRequestResult(GetJsonResultHash<string>(rwr, "paymentId"), AccountBasedLicenseRequestResult.RequestType.ExtraRequest, GetJsonResultHash<decimal>(rwr, "price"));
                }
            }

            return retVal;
        }

        /// <summary>
        /// Sends the ticket data as inputData. On SUCCESS it returns "license" and sets
        /// customerData; otherwise it returns null and customerData stays null.
        /// </summary>
        public static string ObtainLicenseByTicketCode(string data, bool renewMode, string clientVersion,out string customerData)
        {
            RestRequest ri = CreateRestInfo("/Management/License/", "ObtainLicenseByTicketCodeEx");
            customerData = null;

            ri.AddArgument("inputData", data);
            ri.AddArgument("renewMode", renewMode);
            ri.AddArgument("clientVersion", clientVersion);

            RestWebRequest rwr = RestWebRequest.Create(ri);

            if (!rwr.MakeRequest())
                return null;

            GetLastStatus(rwr);

            if (lastStatus == LastStatus.SUCCESS)
            {
                customerData = GetJsonResultHash<string>(rwr, "customerData");
                return GetJsonResultHash<string>(rwr, "license");
            }
            else
                return null;
        }

        /// <summary>
        /// Returns the "license" value only on SUCCESS and null otherwise.
        /// </summary>
        public static string TryObtainFullLicense(string licenseId)
        {
            RestRequest ri = CreateRestInfo("/Management/License/","TryObtainFullLicense");

            ri.AddArgument("licenseId", licenseId);

            RestWebRequest rwr = RestWebRequest.Create(ri);

            if (!rwr.MakeRequest())
                return null;

            GetLastStatus(rwr);

            if (lastStatus != LastStatus.SUCCESS)
                return null;

            return GetJsonResultHash<string>(rwr, "license");
        }

        public static string TryObtainExtraLicense(string paymentId,string clientVersion,out string customerData)
        {
            RestRequest ri = CreateRestInfo("/Management/License/", "TryObtainExtraLicenseEx");

            ri.AddArgument("paymentId", paymentId);
            ri.AddArgument("clientVersion", clientVersion);

            RestWebRequest rwr = RestWebRequest.Create(ri);

            // Cleared before the request so that every early return leaves customerData null; on
            // SUCCESS both values come from the response, each null if its key is absent.
            customerData = null;

            if (!rwr.MakeRequest())
                return null;

            GetLastStatus(rwr);

            if (lastStatus != LastStatus.SUCCESS)
            {
                customerData = null;

                return null;
            }

            customerData = GetJsonResultHash<string>(rwr, "customerData");

            return GetJsonResultHash<string>(rwr, "license");
        }

        /// <summary>
        /// Sends appVersion as Version.ToString, so version 1.2 is sent as "1.2". The method
        /// expects a bare JSON array of strings: a response for which IsKeySet is true returns
        /// null, and a non-string element makes ToArray throw.
        /// </summary>
        public static string[] GetUpdates(string licenseId, string lastAppliedUpdatePack, System.Version appVersion)
        {
            RestRequest ri = CreateRestInfo("/Customer/", "GetUpdatesEx");

            ri.AddArgument("licenseId", licenseId);
            ri.AddArgument("lastAppliedUpdatePack", lastAppliedUpdatePack);
            ri.AddArgument("appVersion", appVersion.ToString());

            RestWebRequest rwr = RestWebRequest.Create(ri);

            if (!rwr.MakeRequest())
                return null;

            GetLastStatus(rwr);

            if (rwr.IsKeySet)
                return null;

            ArrayList lst = rwr.JsonResult<ArrayList>();

            return (string[])lst.ToArray(typeof(string));
        }
        
        /// <summary>
        /// Returns the payment id and sets price only on SUCCESS; otherwise it returns null with
        /// price 0.
        /// </summary>
        public static string RequestExtraLicense(string data, bool renew, out decimal price)
        {
            RestRequest ri = CreateRestInfo("/Management/License/", "RequestExtraLicense");

            price = 0;

            ri.AddArgument("data", data);
            ri.AddArgument("renew", renew);

            RestWebRequest rwr = RestWebRequest.Create(ri);

            if (!rwr.MakeRequest())
                return null;

            GetLastStatus(rwr);

            if(lastStatus != LastStatus.SUCCESS)
            {
                price = 0;

                return null;
            }

            price = GetJsonResultHash<decimal>(rwr, "price");

            return GetJsonResultHash<string>(rwr, "paymentId");
        }

        /// <summary>
        /// Returns false both on transport failure and when "userLocked" is missing, so a false
        /// result alone does not tell "unlocked" from "unknown"; ApiLastStatus holds the server
        /// status.
        /// </summary>
        public static bool GetUserLockState(int customerId)
        {
            RestRequest ri = CreateRestInfo("/Customer/", "GetUserLockState");
            ri.AddArgument("customerId", customerId);

            RestWebRequest rwr = RestWebRequest.Create(ri);

            if (!rwr.MakeRequest())
                return false;

            GetLastStatus(rwr);

            return GetJsonResultHash<bool>(rwr, "userLocked");
        }

        /// <summary>
        /// Unlike most calls, returns "paymentId" whatever the status; the result is null when the
        /// key is absent.
        /// </summary>
        public static string CreatePaymentRequest(int customerId, int planId)
        {
            RestRequest ri = CreateRestInfo("/Management/Payment/", "CreatePaymentRequest");
            ri.AddArgument("customerId", customerId);
            ri.AddArgument("planId", planId);

            RestWebRequest rwr = RestWebRequest.Create(ri);

            if (!rwr.MakeRequest())
                return null;

            GetLastStatus(rwr);

            return GetJsonResultHash<string>(rwr, "paymentId");
        }

       
        /// <summary>
        /// Read-only plan record nested in Api. It is distinct from Core.AvailablePlan, which is
        /// the type GetAvailablePlans returns.
        /// </summary>
        public class AvailablePlan
        {
            private int planId;
            private string licenseType;
            private int limitDays;
            private double price;

            public AvailablePlan(int planId, string licenseType, int limitDays, double price)
            {
                this.planId = planId;
                this.licenseType = licenseType;
                this.limitDays = limitDays;
                this.price = price;
            }

            public int PlanId { get { return planId; } }

            public string LicenseType { get { return licenseType; } }

            public int LimitDays { get { return limitDays; } }

            public double Price { get { return price; } }
        }

        /// <summary>
        /// Expects the response to be a JSON array of plan objects. Each PLAN_ID, PLAN_NAME,
        /// PLAN_DAYLEN and PLAN_PRICE value goes through ToString and is then parsed, so a missing
        /// key or an unparsable number throws out of the method instead of skipping that plan.
        /// PLAN_PRICE is parsed with double.Parse under the current culture.
        /// </summary>
        public static Core.AvailablePlan[] GetAvailablePlans()
        {
            RestRequest ri = CreateRestInfo("/Management/Payment/", "GetAvailablePlans");

            RestWebRequest rwr = RestWebRequest.Create(ri);

            if (!rwr.MakeRequest())
                return null;

            GetLastStatus(rwr);

            ArrayList lst = rwr.JsonResult<ArrayList>();

            Core.AvailablePlan[] retVal = new Core.AvailablePlan[lst.Count];

            for (int i = 0; i < lst.Count; i++)
            {
                Hashtable h = lst[i] as Hashtable;
                retVal[i] = new Core.AvailablePlan(int.Parse(h["PLAN_ID"].ToString()),
                    h["PLAN_NAME"].ToString(),
                    int.Parse(h["PLAN_DAYLEN"].ToString()),
                    double.Parse(h["PLAN_PRICE"].ToString()));
            }

            return retVal;
        }

        /// <summary>
        /// Returns false on transport failure or when "fixStatus" is absent; otherwise it maps the
        /// status. Invalid login, no linked license and a duplicated new hardware id give false. No
        /// license, success and any unlisted value give true.
        /// </summary>
        public static bool FixCustomerFromOldMode(string oldMachineId, string mail, string password,string clientVersion)
        {
            RestRequest ri = CreateRestInfo("/Management/Legacy/", "FixCustomerFromOldModeEx");

            ri.AddArgument("oldMachineId", oldMachineId);
            ri.AddArgument("mail", mail);
            ri.AddArgument("password", password);
            ri.AddArgument("clientVersion", clientVersion);

            RestWebRequest rwr = RestWebRequest.Create(ri);

            if (!rwr.MakeRequest())
                return false;

            GetLastStatus(rwr);

            if (KeyExists(rwr, "fixStatus"))
            {
                switch (GetJsonResultHash<string>(rwr, "fixStatus"))
                {
                    case "FS_INVALID_LOGIN_DATA":
                    case "FS_NO_LINKED_LICENSE":
                        return false;

                    case "FS_NO_LICENSE":
                    case "FS_SUCCESS":
                        return true;

                    case "FS_DUPLICATED_NEW_HWID":
                        return false;
                }

                return true;
            }
            
            return false;
        }

        /// <summary>
        /// Combines or removes handlers in a compare-and-swap loop. Each pass reads the current
        /// delegate, builds the new one, and retries if another thread replaced the field in
        /// between, so concurrent subscriptions are not lost and no lock is needed.
        /// </summary>
        public static event ApiErrorHandler OnApiError
        {
            add
            {
                ApiErrorHandler newHandler, oldHandler;
                do
                {
                    oldHandler = apiErrorHandler;
                    newHandler = (ApiErrorHandler)Delegate.Combine(oldHandler, value);
                } while (Interlocked.CompareExchange<ApiErrorHandler>(ref apiErrorHandler, newHandler, oldHandler) != oldHandler);
            }
            remove
            {
                ApiErrorHandler newHandler, oldHandler;
                do
                {
                    oldHandler = apiErrorHandler;
                    newHandler = (ApiErrorHandler)Delegate.Remove(oldHandler, value);
                } while (Interlocked.CompareExchange<ApiErrorHandler>(ref apiErrorHandler, newHandler, oldHandler) != oldHandler);
            }
        }

        /// <summary>
        /// Subscribers return whether the internet is reachable, and the request helpers ask before
        /// building each request. With several subscribers, only the last one's return value
        /// counts, as for any multicast delegate.
        /// </summary>
        public static event RequestInternetStatusHandler OnRequestInternetStatus
        {
            add
            {
                RequestInternetStatusHandler newHandler, oldHandler;
                do
                {
                    oldHandler = internetStatusHandler;
                    newHandler = (RequestInternetStatusHandler)Delegate.Combine(oldHandler, value);
                } while (Interlocked.CompareExchange<RequestInternetStatusHandler>(ref internetStatusHandler, newHandler, oldHandler) != oldHandler);
            }
            remove
            {
                RequestInternetStatusHandler newHandler, oldHandler;
                do
                {
                    oldHandler = internetStatusHandler;
                    newHandler = (RequestInternetStatusHandler)Delegate.Remove(oldHandler, value);
                } while (Interlocked.CompareExchange<RequestInternetStatusHandler>(ref internetStatusHandler, newHandler, oldHandler) != oldHandler);
            }
        }
    }
}
