using System;
using System.Management;
using RegistrationClientLibrary.Core.Util;

namespace RegistrationClientLibrary.Core
{
    /// <summary>
    /// BIOS, processor and first disk values read through WMI. A value that could not be read
    /// stays null.
    /// </summary>
    public class HardwareInfo
    {
        public string BiosName { get; private set; }
        public string BiosSerialNumber { get; private set; }
        public string BiosSMBIOSVersion { get; private set; }
        public string BiosVersion { get; private set; }

        public string CpuFamily { get; private set; }
        public string CpuProcessorId { get; private set; }
        public string CpuRevision { get; private set; }
        public string CpuName { get; private set; }

        public string DiskSerialNumber { get; private set; }

        /// <summary>
        /// The properties of the first instance of the class, null for each when the query fails.
        /// </summary>
        private static string[] QueryFirst(string wmiClass, params string[] properties)
        {
            string[] values = new string[properties.Length];

            try
            {
                using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT * FROM " + wmiClass))
                {
                    foreach (ManagementBaseObject mo in searcher.Get())
                    {
                        for (int i = 0; i < properties.Length; i++)
                        {
                            object value = mo[properties[i]];
                            values[i] = value == null ? null : value.ToString().Trim();
                        }

                        break;
                    }
                }
            }
            catch { }

            return values;
        }

        public static HardwareInfo GetCurrentHardwareInfo()
        {
            HardwareInfo info = new HardwareInfo();
            string[] values;

            values = QueryFirst("Win32_BIOS", "Name", "SerialNumber", "SMBIOSBIOSVersion", "Version");
            info.BiosName = values[0];
            info.BiosSerialNumber = values[1];
            info.BiosSMBIOSVersion = values[2];
            info.BiosVersion = values[3];

            values = QueryFirst("Win32_Processor", "Family", "ProcessorId", "Revision", "Name");
            info.CpuFamily = values[0];
            info.CpuProcessorId = values[1];
            info.CpuRevision = values[2];
            info.CpuName = values[3];

            values = QueryFirst("Win32_DiskDrive", "SerialNumber");
            info.DiskSerialNumber = values[0];

            return info;
        }

        /// <summary>
        /// The hardware id: MD5 (Utils.Md5) of all values joined with '|', or an empty string
        /// when no value could be read.
        /// </summary>
        public override string ToString()
        {
            string[] values = new string[] { BiosName, BiosSerialNumber, BiosSMBIOSVersion, BiosVersion,
                CpuFamily, CpuProcessorId, CpuRevision, CpuName, DiskSerialNumber };

            bool anyRead = false;
            foreach (string value in values)
                anyRead |= !string.IsNullOrEmpty(value);

            if (!anyRead)
                return string.Empty;

            return Utils.Md5(string.Join("|", values));
        }
    }
}
