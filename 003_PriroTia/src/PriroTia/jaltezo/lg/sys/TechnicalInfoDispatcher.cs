using System;
using System.Text;
using PriroTia.jaltezo.io.data.log;
using RegistrationClientLibrary.Core;

namespace PriroTia.jaltezo.lg.sys
{
    /// <summary>
    /// Sends the program's technical state to the server as system feedback: the machine and
    /// program data, the loaded licence, and the feedback SystemFeedbackDispatcher still holds.
    /// It is also called from the crash handler, so it never throws.
    /// </summary>
    internal static class TechnicalInfoDispatcher
    {
        public static void DispatchToServer(bool sendMachineInfo, bool sendLicenseInfo, bool dispatchQueuedFeedback)
        {
            // Without a valid customer the feedback goes out under id 0.
            int customerId = 0;
            if (Program.currentCustomer != null && Program.currentCustomer.Valid)
                customerId = Program.currentCustomer.customer.CustomerID;

            try
            {
                if (sendMachineInfo)
                    Api.SendSystemFeedback(customerId, new Exception(MachineInfo()), FeedbackPriority.Low);

                if (sendLicenseInfo && Program.currentRegKey != null)
                    Api.SendSystemFeedback(customerId, new Exception(LicenseInfo()), FeedbackPriority.Low);

                // The dispatcher sends under the current customer's id, so the queue is sent only
                // when there is a valid customer.
                if (dispatchQueuedFeedback && customerId > 0)
                    SystemFeedbackDispatcher.Shutdown();
            }
            catch (Exception ex)
            {
                Log.Error("Technical info could not be dispatched: {0}", ex.Message);
            }
        }

        private static string MachineInfo()
        {
            StringBuilder sb = new StringBuilder();

            sb.AppendFormat("Version: {0}\r\n", Program.CurrentVersion);
            sb.AppendFormat("OS: {0}, CLR: {1}\r\n", Environment.OSVersion, Environment.Version);
            sb.AppendFormat("HwId: {0}\r\n", Api.HardwareId);

            var hw = HardwareInfo.GetCurrentHardwareInfo();
            sb.AppendFormat("BIOS: {0} / {1} / {2} / {3}\r\n", hw.BiosName, hw.BiosSerialNumber, hw.BiosSMBIOSVersion, hw.BiosVersion);
            sb.AppendFormat("CPU: {0} / {1} / {2} / {3}\r\n", hw.CpuFamily, hw.CpuProcessorId, hw.CpuRevision, hw.CpuName);
            sb.AppendFormat("DISK: {0}\r\n", hw.DiskSerialNumber);

            return sb.ToString();
        }

        private static string LicenseInfo()
        {
            var key = Program.currentRegKey;

            return string.Format("LicenseId: {0}\r\nTrial: {1}, Extra: {2}\r\nExpiration: {3}\r\nLicense HwId: {4}\r\n",
                key.LicenseId, key.IsTrialKey, key.IsExtraLicense, key.Expiration, key.HardwareId);
        }
    }
}
