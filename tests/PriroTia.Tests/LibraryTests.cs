using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using RegistrationClientLibrary.Core;
using RegistrationClientLibrary.Core.RestfulIo;
using RegistrationClientLibrary.Core.Util;
using RegistrationServerLibrary.Core.Registration;
using Xunit;

namespace PriroTia.Tests
{
    /// <summary>
    /// Registration library: Api over the test's own HttpListener (J27), licence decode (J28).
    /// Api keeps its handlers and host in static fields: tests that touch Api share this collection.
    /// </summary>
    [Collection("RegistrationApi")]
    public class LibraryTests
    {
        private class RecordedRequest
        {
            public string PathAndQuery;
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
                            rec.PathAndQuery = ctx.Request.Url.PathAndQuery;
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
            return customer;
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
                    // a host given with its secure scheme keeps it
                    Assert.Equal("https://downloads.example:8082/Customer/GetUserLockState",
                        new RestRequest("https://downloads.example:8082", "Customer", "GetUserLockState").ToString());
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
        public void Api_NumberSentAsTextBeyondLong_GivesTheDefault()
        {
            using (TestServer server = new TestServer("{\"status\":\"SUCCESS\",\"obtainTicket\":\"T1\",\"customerId\":\"123456789012345678901\"}"))
            {
                Api.Initialize(server.Host);
                string ticket = null;

                Assert.Equal(0, Api.CreateNewCustomer(MakeCustomer(), ref ticket));
                Assert.Equal("T1", ticket);
            }
        }

        [Fact]
        public void ObjectizeLicenseData_WithoutKey_Refuses()
        {
            Exception ex = Assert.ThrowsAny<Exception>(() => Utils.ObjectizeLicenseData("", "PExpY2Vuc2U+", true));

            Assert.Equal("Invalid license data object", ex.Message);
        }
    }
}
