// Stand-in for the registration server (licence, billing and sign-in service) of Mevzuat Arşivi.
// It is NOT the real server and holds none of its logic: it answers the requests that
// RegistrationClientLibrary's Api makes (http://HOST:PORT/<Namespace>/<Function>?machineId=...),
// shaped as the client parses them ({"status":"<LastStatus member>"}), and it ALWAYS REFUSES.
// It issues no licence, no customer id, no payment id, no update list, and keeps nothing it receives.
// Start: mono RegistrationServer.exe [port | prefix]   (default port 8082, the one Predefinitions
// names, on 127.0.0.1 and on the names below that resolve to loopback; stop with Ctrl+C).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;

namespace RegistrationServer
{
    internal static class Program
    {
        // Api's "<Namespace><Function>" path -> reply. Status texts are LastStatus member names,
        // which the client reads back with Enum.Parse.
        private static readonly Dictionary<string, string> Replies = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            // Sign-in and customer calls: no customer is known here.
            { "/Management/Session/AcquireTransportSessionToken", Status("REQUEST_REJECTED") },
            { "/Customer/IsExistingCustomer", Status("NO_DATA") },
            { "/Customer/GetCustomerDetails", Status("NO_DATA") },
            { "/Customer/ForgetPassword", Status("NO_DATA") },
            { "/Customer/CreateNewCustomer", Status("REQUEST_REJECTED") },
            { "/Customer/GetUserLockState", Status("INVALID_CUSTOMER_ID") },
            // No "shouldRestart" key: the client gets no remote command (UserStatusInfo stays null).
            { "/Customer/GetUserStatusByMachine", Status("NO_DATA") },
            // Nothing is kept, so feedback is refused rather than acknowledged.
            { "/Customer/SendFeedback", Status("REQUEST_REJECTED") },
            // A status object instead of an array: the client gets no update list.
            { "/Customer/GetUpdatesEx", Status("INVALID_LICENSE") },
            // Licence and ticket calls.
            { "/Management/License/GetGetExistsLicenseWithVersion", Status("NO_DATA") },
            { "/Management/License/SetLastUpdateDateOfLicense", Status("INVALID_LICENSE") },
            { "/Management/License/TryObtainFullLicense", Status("INVALID_LICENSE") },
            { "/Management/License/ObtainLicenseWithCustomerAccountEx", Status("WRONG_CUSTOMER_LOGIN_DATA") },
            { "/Management/License/ObtainLicenseByTicketCodeEx", Status("INVALID_LICENSE_OBTAIN_REQUEST") },
            { "/Management/License/RequestExtraLicense", Status("REQUEST_REJECTED") },
            // Payment: never charged, no plans, so no payment id.
            { "/Management/License/TryObtainExtraLicenseEx", Status("PAYMENT_NOT_CHARGED_YET") },
            { "/Management/Payment/GetAvailablePlans", "[]" },
            { "/Management/Payment/CreatePaymentRequest", Status("INVALID_PLAN") },
            { "/Management/Legacy/FixCustomerFromOldModeEx", "{\"status\":\"WRONG_CUSTOMER_LOGIN_DATA\",\"fixStatus\":\"FS_INVALID_LOGIN_DATA\"}" },
        };

        // HttpListener matches a request by its Host header, and the program sends the host that
        // Predefinitions.PD_REMOTE_HOST names: each name gets its prefix, but only when it resolves to
        // loopback (hosts file), so that nothing listens beyond this machine.
        private static readonly string[] Hosts = { "127.0.0.1", "localhost", "downloads.example" };

        private static bool IsLoopback(string host)
        {
            try
            {
                IPAddress[] addresses = Dns.GetHostAddresses(host);

                return addresses.Length > 0 && Array.TrueForAll(addresses, IPAddress.IsLoopback);
            }
            catch (Exception)
            {
                return false;
            }
        }

        private static string Status(string lastStatus)
        {
            return "{\"status\":\"" + lastStatus + "\"}";
        }

        private static int Main(string[] args)
        {
            List<string> prefixes = new List<string>();
            int port = 8082;

            if (args.Length > 0 && !int.TryParse(args[0], out port))
                prefixes.Add(args[0].EndsWith("/") ? args[0] : args[0] + "/");
            else
                foreach (string host in Hosts)
                    if (IsLoopback(host))
                        prefixes.Add(string.Format("http://{0}:{1}/", host, port));

            HttpListener listener = new HttpListener();

            foreach (string prefix in prefixes)
                listener.Prefixes.Add(prefix);

            try
            {
                listener.Start();
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("{0} dinlenemedi: {1}", string.Join(" ", prefixes), ex.Message);
                return 1;
            }

            Console.WriteLine("Kayıt sunucusu yerine geçen program (her isteği reddeder) dinliyor: {0}", string.Join(" ", prefixes));

            while (true)
            {
                HttpListenerContext ctx = listener.GetContext();

                try
                {
                    Answer(ctx);
                }
                catch (Exception ex)
                {
                    Console.Error.WriteLine("Yanıt gönderilemedi: {0}", ex.Message);
                }
            }
        }

        private static void Answer(HttpListenerContext ctx)
        {
            string path = ctx.Request.Url.AbsolutePath;
            string reply;

            // A POST body (JOM-encoded {"JSONOBJECT": ...}) is read to its end and thrown away.
            using (StreamReader sr = new StreamReader(ctx.Request.InputStream, Encoding.UTF8))
                sr.ReadToEnd();

            if (!Replies.TryGetValue(path, out reply))
            {
                ctx.Response.StatusCode = 404;
                reply = Status("NOT_IMPLEMENTED");
            }

            // Only method and path are logged: the query carries mails and passwords.
            Console.WriteLine("{0:HH:mm:ss} {1} {2} -> {3} {4}", DateTime.Now, ctx.Request.HttpMethod, path, ctx.Response.StatusCode, reply);

            byte[] data = Encoding.UTF8.GetBytes(reply);
            ctx.Response.ContentType = "application/json; charset=utf-8";
            ctx.Response.ContentLength64 = data.Length;
            ctx.Response.OutputStream.Write(data, 0, data.Length);
            ctx.Response.Close();
        }
    }
}
