using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using RegistrationClientLibrary.Core.Util.Logging;
using PriroTia.jaltezo.io.data.log;

namespace PriroTia.jaltezo.lg.sys
{
    [Serializable]
    public class SystemSettings
    {
        #region Constants

        /// <summary>
        /// Settings File Name
        /// </summary>
        private const string SETTING_FILENAME = "MevzuatSetting.msf";

        #endregion

        public SystemSettings()
        {
            this.EnableAutoUpdate = true;
            this.DocumentBackColor = "#FFFFFF";
            this.DebugLogFlags = "ivew";
            this.FileVersion = "1.2";
            this.RunOnStartup = true;
            this.SaveExpiredLogs = true;
        }

        /// <summary>
        /// settings file version
        /// </summary>
        public string FileVersion { get; set; }

        public string DocumentBackColor { get; set; }
        public string DatabasePassword { get; set; }
        public bool RunOnStartup { get; set; }
        public int UpdateLogExpirationDays { get; set; }
        public string DebugLogFlags { get; set; }
        public bool EnableAutoUpdate { get; set; }
        public bool SaveExpiredLogs { get; set; }

        public void Save()
        {
            // The result is dropped here; the static overload returns whether the save succeeded.
            Save(this);
        }

        public static bool Save(SystemSettings setting)
        {
            lock (syncher)
            {
                //delete existing
                if (File.Exists(Program.MakeProgramPath(SETTING_FILENAME)))
                {
                    // The old file is deleted before writing, so a failed serialization leaves no
                    // settings file at all. The next Load then writes the defaults.
                    File.Delete(Program.MakeProgramPath(SETTING_FILENAME));
                }

                try
                {
                    using (FileStream fs = new FileStream(Program.MakeProgramPath(SETTING_FILENAME),
                        FileMode.CreateNew))
                    {
                        IFormatter f = new BinaryFormatter();
                        f.Serialize(fs, setting);
                    }

                    return true;
                }
                catch
                { }
            }
            return false;
        }

        private static void SetSystemParameters(SystemSettings settings)
        {
            #region setDbgLogFlags

            if (!string.IsNullOrEmpty(settings.DebugLogFlags))
            {
                char flag;
                foreach (char c in settings.DebugLogFlags)
                {
                    flag = c;
                    switch (flag)
                    {
                        // Each character turns on one log level. Unknown characters are ignored,
                        // and flags are only ever added here, never removed.
                        case 'i': Log.AddFlag(LogType.Info); break;
                        case 'w': Log.AddFlag(LogType.Warning); break;
                        case 'e': Log.AddFlag(LogType.Error); break;
                        case 'v': Log.AddFlag(LogType.Verbose); break;
                    }
                }
            }

            #endregion
        }

        private static object syncher = new object();

        public static SystemSettings Load()
        {
            lock (syncher)
            {
                if (File.Exists(Program.MakeProgramPath(SETTING_FILENAME)))
                {
                    try
                    {
                        SystemSettings settings;
                        using (FileStream fs = new FileStream(Program.MakeProgramPath(SETTING_FILENAME), FileMode.Open))
                        {
                            IFormatter f = new BinaryFormatter();
                            // The binder lets only SystemSettings be deserialized and throws on
                            // any other type, which sends Load to the defaults path.
                            f.Binder = new SettingsBinder();
                            settings = (SystemSettings)f.Deserialize(fs);
                        }

                        // A file without FileVersion is treated as broken and replaced with the
                        // defaults.
                        if (!string.IsNullOrEmpty(settings.FileVersion))
                        {
                            SetSystemParameters(settings);
                            return settings;
                        }
                    }
                    catch
                    { }
                }

                //eğer bozuksa ya da hala kurulmadıysa varsayılan değerleri ata ve kaydet.
                SystemSettings ss = new SystemSettings();
                Save(ss);

                SetSystemParameters(ss);

                return ss;
            }
        }

        private sealed class SettingsBinder : SerializationBinder
        {
            /// <summary>
            /// The assembly name is ignored, so the type is matched on its full name alone.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                if (typeName == typeof(SystemSettings).FullName)
                {
                    return typeof(SystemSettings);
                }

                throw new SerializationException("Unexpected type in settings file: " + typeName);
            }
        }

    }
}
