using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using RegistrationClientLibrary.Core;
using RegistrationClientLibrary.Core.Util;
using RegistrationServerLibrary.Core.Registration;
using RegistrationServerLibrary.Core.REST.Util.JsonObject;
using Xunit;

namespace PriroTia.Tests
{
    /// <summary>
    /// Registration library: Api over the test's own HttpListener (J27), JOM, licence decode (J28).
    /// Api keeps its handlers and host in static fields: tests that touch Api share this collection.
    /// </summary>
    [Collection("RegistrationApi")]
    public class LibraryTests
    {
        private class RecordedRequest
        {
            public string Method;
            public string PathAndQuery;
            public string Body;
        }

        /// <summary>
        /// Serves every request on 127.0.0.1 with the given reply and records what came in.
        /// </summary>
        private class TestServer : IDisposable
        {
            private readonly HttpListener listener = new HttpListener();
            public readonly List<RecordedRequest> Requests = new List<RecordedRequest>();
            public readonly string Host;

            public TestServer(string reply)
            {
                TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                int port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();

                Host = "127.0.0.1:" + port;
                listener.Prefixes.Add("http://" + Host + "/");
                listener.Start();

                new Thread(() =>
                {
                    try
                    {
                        while (listener.IsListening)
                        {
                            HttpListenerContext ctx = listener.GetContext();
                            RecordedRequest rec = new RecordedRequest();
                            rec.Method = ctx.Request.HttpMethod;
                            rec.PathAndQuery = ctx.Request.Url.PathAndQuery;
                            using (StreamReader sr = new StreamReader(ctx.Request.InputStream, Encoding.UTF8))
                                rec.Body = sr.ReadToEnd();
                            lock (Requests)
                                Requests.Add(rec);

                            byte[] data = Encoding.UTF8.GetBytes(reply);
                            ctx.Response.ContentType = "application/json";
                            ctx.Response.ContentLength64 = data.Length;
                            ctx.Response.OutputStream.Write(data, 0, data.Length);
                            ctx.Response.Close();
                        }
                    }
                    catch (Exception) { }
                }) { IsBackground = true }.Start();
            }

            public void Dispose()
            {
                listener.Close();
            }
        }

        private static Customer MakeCustomer()
        {
            Customer customer = new Customer();
            customer.NameSurname = "Çağrı Işıl Öztürk";
            customer.MailAddress = "cagri@example.com";
            customer.Password = "p\"ass";
            customer.LinkedLicenseLimit = 4;
            return customer;
        }

        [Fact]
        public void Api_CreateNewCustomer_PostsJomBodyAndReadsReply()
        {
            using (TestServer server = new TestServer("{\"status\":\"SUCCESS\",\"customerId\":42,\"obtainTicket\":\"TCK-1\"}"))
            {
                Api.Initialize(server.Host);
                string ticket = null;

                int id = Api.CreateNewCustomer(MakeCustomer(), ref ticket);

                Assert.Equal(42, id);
                Assert.Equal("TCK-1", ticket);
                Assert.Equal(LastStatus.SUCCESS, Api.ApiLastStatus);

                RecordedRequest req = Assert.Single(server.Requests);
                Assert.Equal("POST", req.Method.ToUpperInvariant());
                Assert.Equal("/Customer/CreateNewCustomer?machineId=" + Api.HardwareId, req.PathAndQuery);
                Assert.Matches("^[0-9a-f]{32}$", Api.HardwareId);

                Hashtable sent = (Hashtable)((Hashtable)JOM.Decode(req.Body, true))["JSONOBJECT"];
                Assert.Equal("Çağrı Işıl Öztürk", sent["NameSurname"]);
                Assert.Equal("p\"ass", sent["Password"]);
                Assert.Equal(4, sent["LinkedLicenseLimit"]);
                Assert.Null(sent["CompanyName"]);
            }
        }

        [Fact]
        public void Api_FailureStatus_RaisesOnApiErrorWithItsText()
        {
            using (TestServer server = new TestServer("{\"status\":\"INVALID_REQUEST\"}"))
            {
                Api.Initialize(server.Host);
                List<LastStatus> raised = new List<LastStatus>();
                ApiErrorHandler handler = s => raised.Add(s);
                Api.OnApiError += handler;
                try
                {
                    Assert.False(Api.GetUserLockState(7));

                    Assert.Equal(LastStatus.INVALID_REQUEST, Assert.Single(raised));
                    Assert.Equal("Geçersiz istek", Api.LastStatusString);
                    Assert.Equal("/Customer/GetUserLockState?machineId=" + Api.HardwareId + "&customerId=7",
                        Assert.Single(server.Requests).PathAndQuery);
                }
                finally
                {
                    Api.OnApiError -= handler;
                }
            }
        }

        [Fact]
        public void Api_NoInternet_ReportsStatusAndSendsNothing()
        {
            using (TestServer server = new TestServer("{\"status\":\"SUCCESS\",\"customerId\":42}"))
            {
                Api.Initialize(server.Host);
                List<LastStatus> raised = new List<LastStatus>();
                ApiErrorHandler handler = s => raised.Add(s);
                RequestInternetStatusHandler offline = () => false;
                Api.OnApiError += handler;
                Api.OnRequestInternetStatus += offline;
                try
                {
                    string ticket = "old";

                    Assert.Equal(0, Api.CreateNewCustomer(MakeCustomer(), ref ticket));

                    Assert.Null(ticket);
                    Assert.Equal(LastStatus.NO_INTERNET_CONNECTIVITY, Assert.Single(raised));
                    Assert.Equal(LastStatus.NO_INTERNET_CONNECTIVITY, Api.ApiLastStatus);
                    Assert.Empty(server.Requests);
                }
                finally
                {
                    Api.OnRequestInternetStatus -= offline;
                    Api.OnApiError -= handler;
                }
            }
        }

        [Fact]
        public void Jom_EncodeDecode_ReadsBackAsWritten()
        {
            Hashtable inner = new Hashtable();
            inner["metin"] = "\"Şığ\" \\ yol/\r\n\tçÖÜ";
            inner["bos"] = null;
            ArrayList list = new ArrayList { 1, -2147483649L, 12.5m, true, false, "x", new ArrayList() };
            Hashtable root = new Hashtable();
            root["ic"] = inner;
            root["liste"] = list;
            root["bosNesne"] = new Hashtable();

            Hashtable back = (Hashtable)JOM.Decode(JOM.Encode(root, true), true);

            Hashtable backInner = (Hashtable)back["ic"];
            Assert.Equal(inner["metin"], backInner["metin"]);
            Assert.True(backInner.ContainsKey("bos"));
            Assert.Null(backInner["bos"]);
            Assert.Equal(new object[] { 1, -2147483649L, 12.5m, true, false, "x", new ArrayList() }, ((ArrayList)back["liste"]).ToArray());
            Assert.Empty((Hashtable)back["bosNesne"]);
        }

        [Fact]
        public void Jom_Decode_ReadsServerTextAndRejectsBrokenText()
        {
            ArrayList plans = (ArrayList)JOM.Decode(" [ {\"PLAN_NAME\" : \"Y\\u0131ll\\u0131k\\/A\", \"PLAN_PRICE\" : 1.5e2 } ]\r\n", true);

            Hashtable plan = (Hashtable)Assert.Single(plans);
            Assert.Equal("Yıllık/A", plan["PLAN_NAME"]);
            Assert.Equal(150m, plan["PLAN_PRICE"]);

            foreach (string broken in new[] { "{\"a\":1} x", "{\"a\" 1}", "[1,2", "\"abc", "{\"a\":tru}" })
                Assert.ThrowsAny<Exception>(() => JOM.Decode(broken, true));
        }

        [Fact]
        public void ObjectizeLicenseData_WithoutKey_Refuses()
        {
            Exception ex = Assert.ThrowsAny<Exception>(() => Utils.ObjectizeLicenseData("", "PExpY2Vuc2U+", true));

            Assert.Equal("Invalid license data object", ex.Message);
        }
    }
}
