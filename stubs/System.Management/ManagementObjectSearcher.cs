// WMI stand-in (see README): Mono's System.Management throws on every query, so this small library
// answers the Win32_* queries that RegistrationClientLibrary's HardwareInfo makes (Win32_BIOS,
// Win32_Processor, Win32_DiskDrive) from this machine's own data: /sys/class/dmi/id, /proc/cpuinfo
// and the disks' ids under /sys/block and /dev/disk/by-id. Values that cannot be read are null.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;

namespace System.Management
{
    public class ManagementObjectSearcher : IDisposable
    {
        private readonly string queryString;

        public ManagementObjectSearcher(string queryString)
        {
            this.queryString = queryString;
        }

        /// <summary>
        /// Only "SELECT ... FROM Win32_BIOS | Win32_Processor | Win32_DiskDrive" is understood; the
        /// selected columns and any WHERE part are not applied.
        /// </summary>
        public ManagementObjectCollection Get()
        {
            Match m = Regex.Match(queryString, @"\bFROM\s+(\w+)", RegexOptions.IgnoreCase);
            string wmiClass = m.Success ? m.Groups[1].Value.ToUpperInvariant() : "";

            switch (wmiClass)
            {
                case "WIN32_BIOS": return new ManagementObjectCollection(LinuxHardware.Bios());
                case "WIN32_PROCESSOR": return new ManagementObjectCollection(LinuxHardware.Processors());
                case "WIN32_DISKDRIVE": return new ManagementObjectCollection(LinuxHardware.DiskDrives());
            }

            throw new ArgumentException("Invalid class: " + queryString);
        }

        public void Dispose()
        {
        }
    }

    public class ManagementObjectCollection : IEnumerable
    {
        private readonly List<ManagementBaseObject> items;

        internal ManagementObjectCollection(List<ManagementBaseObject> items)
        {
            this.items = items;
        }

        public IEnumerator GetEnumerator()
        {
            return items.GetEnumerator();
        }
    }

    public class ManagementBaseObject
    {
        private readonly Dictionary<string, object> properties = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Like WMI, an unknown property name throws and a property without value reads null.
        /// </summary>
        public object this[string propertyName]
        {
            get
            {
                if (!properties.ContainsKey(propertyName))
                    throw new ArgumentException("Not found: " + propertyName);
                return properties[propertyName];
            }
            internal set { properties[propertyName] = value; }
        }
    }

    internal static class LinuxHardware
    {
        // CPUID leaf 1 EDX bit names as /proc/cpuinfo spells them (bit 10 and 20 are reserved).
        private static readonly string[] EDX_FLAGS = { "fpu", "vme", "de", "pse", "tsc", "msr", "pae", "mce", "cx8", "apic", "", "sep", "mtrr", "pge", "mca", "cmov", "pat", "pse36", "pn", "clflush", "", "dts", "acpi", "mmx", "fxsr", "sse", "sse2", "ss", "ht", "tm", "ia64", "pbe" };

        private static string ReadLine(string path)
        {
            try
            {
                string value = File.ReadAllText(path).Trim();
                return value.Length > 0 ? value : null;
            }
            catch (Exception)
            {
                return null;
            }
        }

        private static string Dmi(string name)
        {
            return ReadLine("/sys/class/dmi/id/" + name);
        }

        private static string Join(string a, string b)
        {
            if (a == null) return b;
            if (b == null) return a;
            return a + " " + b;
        }

        public static List<ManagementBaseObject> Bios()
        {
            ManagementBaseObject bios = new ManagementBaseObject();

            bios["Name"] = Join(Dmi("bios_vendor"), Dmi("bios_version"));
            bios["SMBIOSBIOSVersion"] = Dmi("bios_version");
            bios["Version"] = Join(Dmi("sys_vendor"), Dmi("bios_date"));
            // product_serial (and the board's and chassis') are readable by root only.
            bios["SerialNumber"] = Dmi("product_serial") ?? Dmi("board_serial") ?? Dmi("chassis_serial");

            return new List<ManagementBaseObject> { bios };
        }

        /// <summary>
        /// One object for the first processor listed in /proc/cpuinfo.
        /// </summary>
        public static List<ManagementBaseObject> Processors()
        {
            Dictionary<string, string> cpu = new Dictionary<string, string>();
            string[] lines;

            try { lines = File.ReadAllLines("/proc/cpuinfo"); }
            catch (Exception) { lines = new string[0]; }

            foreach (string line in lines)
            {
                if (line.Trim().Length == 0 && cpu.Count > 0)
                    break;

                int colon = line.IndexOf(':');
                if (colon > 0 && !cpu.ContainsKey(line.Substring(0, colon).Trim()))
                    cpu[line.Substring(0, colon).Trim()] = line.Substring(colon + 1).Trim();
            }

            ManagementBaseObject proc = new ManagementBaseObject();
            string value;
            int family, model, stepping;

            proc["Name"] = cpu.TryGetValue("model name", out value) ? value : (cpu.TryGetValue("Hardware", out value) ? value : null);
            proc["Family"] = null;
            proc["Revision"] = null;
            proc["ProcessorId"] = null;

            if (cpu.TryGetValue("cpu family", out value) && int.TryParse(value, out family)
                && cpu.TryGetValue("model", out value) && int.TryParse(value, out model)
                && cpu.TryGetValue("stepping", out value) && int.TryParse(value, out stepping))
            {
                // x86: the CPUID signature (EAX) and feature bits (EDX) that Windows shows as ProcessorId.
                int eax = stepping | ((model & 0xF) << 4) | (Math.Min(family, 0xF) << 8) | ((model >> 4) << 16) | (Math.Max(family - 0xF, 0) << 20);
                uint edx = 0;
                string[] flags = cpu.TryGetValue("flags", out value) ? value.Split(' ') : new string[0];

                for (int bit = 0; bit < EDX_FLAGS.Length; bit++)
                    if (EDX_FLAGS[bit].Length > 0 && Array.IndexOf(flags, EDX_FLAGS[bit]) >= 0)
                        edx |= 1u << bit;

                proc["Family"] = (ushort)family;
                proc["Revision"] = (ushort)((model << 8) | stepping);
                proc["ProcessorId"] = edx.ToString("X8") + eax.ToString("X8");
            }
            else
            {
                // Arm: the main ID register holds implementer, variant, architecture, part and revision.
                proc["ProcessorId"] = ReadLine("/sys/devices/system/cpu/cpu0/regs/identification/midr_el1");
                if (cpu.TryGetValue("CPU architecture", out value) && int.TryParse(value, out family))
                    proc["Family"] = (ushort)family;
                if (cpu.TryGetValue("CPU revision", out value) && int.TryParse(value, out stepping))
                    proc["Revision"] = (ushort)stepping;
            }

            return new List<ManagementBaseObject> { proc };
        }

        /// <summary>
        /// The machine's disks in name order. A disk's serial comes from sysfs or from its
        /// /dev/disk/by-id name; when no disk shows one, a single disk carries /etc/machine-id.
        /// </summary>
        public static List<ManagementBaseObject> DiskDrives()
        {
            List<ManagementBaseObject> disks = new List<ManagementBaseObject>();
            List<string> names = new List<string>();

            try
            {
                foreach (string dir in Directory.GetDirectories("/sys/block"))
                {
                    string name = Path.GetFileName(dir);
                    if (!Regex.IsMatch(name, "^(loop|ram|zram|dm-|md|sr|fd)"))
                        names.Add(name);
                }
            }
            catch (Exception) { }

            names.Sort(StringComparer.Ordinal);

            foreach (string name in names)
            {
                string serial = ReadLine("/sys/block/" + name + "/device/serial") ?? ReadLine("/sys/block/" + name + "/serial")
                    ?? ReadLine("/sys/block/" + name + "/device/wwid") ?? ByIdSerial(name);

                if (serial == null)
                    continue;

                ManagementBaseObject disk = new ManagementBaseObject();
                disk["SerialNumber"] = serial;
                disks.Add(disk);
            }

            if (disks.Count == 0)
            {
                string machineId = ReadLine("/etc/machine-id") ?? ReadLine("/var/lib/dbus/machine-id");

                if (machineId != null)
                {
                    ManagementBaseObject disk = new ManagementBaseObject();
                    disk["SerialNumber"] = machineId;
                    disks.Add(disk);
                }
            }

            return disks;
        }

        // The by-id link of a whole disk is named bus-model_serial (e.g. ata-, nvme-, scsi-) and
        // points at ../../<disk>.
        private static string ByIdSerial(string blockName)
        {
            try
            {
                foreach (string link in Directory.GetFiles("/dev/disk/by-id"))
                {
                    string id = Path.GetFileName(link);
                    byte[] buf = new byte[1024];
                    int len = readlink(link, buf, buf.Length);

                    if (id.StartsWith("wwn-") || id.Contains("-part") || len <= 0)
                        continue;

                    if (Path.GetFileName(System.Text.Encoding.UTF8.GetString(buf, 0, len)) == blockName)
                        return id.Substring(id.IndexOf('-') + 1);
                }
            }
            catch (Exception) { }

            return null;
        }

        [System.Runtime.InteropServices.DllImport("libc")]
        private static extern int readlink(string path, byte[] buf, int bufsiz);
    }
}
