/*
 * Keeps a key/value settings section in a file named default, inside a folder named after the
 * section under the user's local application data folder. The constructor reads existing KEY=value
 * lines into a dictionary. Get, Set and Remove work on that in-memory copy with keys upper-cased.
 * Only Close writes the dictionary back, so changes are lost unless Close is called.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

namespace RegistrationClientLibrary.Core.Util
{
    class AppDataSetting
    {

        string section;
        string appDataPath;
        string sectionPath;
        bool exists;
        Dictionary<String, Object> settings;

        public AppDataSetting(string section)
        {
            this.section = section;
            settings = new Dictionary<string, object>();
            sectionPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), this.section);
            appDataPath = Path.Combine(sectionPath, "default");
            // With no file yet the section starts empty; Close later creates both folder and file.
            exists = File.Exists(appDataPath);

            if (!exists)
                return;
            StreamReader sr = new StreamReader(appDataPath,Encoding.UTF8);
            String line;
            String[] pair;
            while (!sr.EndOfStream)
            {
                line = sr.ReadLine();
                if (!string.IsNullOrEmpty(line))
                {
                    // Splits at the first '=' only, so "a=b=c" gives key A and value "b=c"; with
                    // RemoveEmptyEntries, "=x" yields the single part "x", stored as key X with an
                    // empty value.
                    pair = line.Split(new char[] { '=' }, 2, StringSplitOptions.RemoveEmptyEntries);
                    // Add throws ArgumentException when two lines share a key after upper-casing,
                    // e.g. "port=1" and "PORT=2".
                    settings.Add(pair[0].ToUpper(), ( pair.Length > 1 ? pair[1] : ""));
                }
            }
            sr.Close();
        }

        public static bool Exists(string section)
        {
            String tPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), section + "\\default");
            return File.Exists(tPath);
        }

        public static void Delete(string section)
        {
            // Deletes the whole section folder recursively; throws if the folder does not exist.
            Directory.Delete(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), section),true);
        }

        public T Get<T>(string key) 
        {
            key = key.ToUpper();
            if (settings.ContainsKey(key))
                return (T)Convert.ChangeType(settings[key], typeof(T));
            return default(T);
        }

        public void Set(string key, object value)
        {
            key = key.ToUpper();
            if (settings.ContainsKey(key))
                settings.Remove(key);            
            settings.Add(key, value);            
        }

        public void Remove(string key)
        {
            key = key.ToUpper();
            if (settings.ContainsKey(key))
                settings.Remove(key);
        }

        public void Close()
        {
            if(!Directory.Exists(sectionPath))
                Directory.CreateDirectory(sectionPath);

            if (File.Exists(appDataPath))
                File.Delete(appDataPath);

            StreamWriter sw = new StreamWriter(appDataPath, false, Encoding.UTF8);
            foreach (String key in settings.Keys)
            {
                // Values are written in their string form, so a later instance reads them back as
                // strings and Get must convert them.
                sw.WriteLine(string.Format("{0}={1}", key, settings[key]));
            }
            sw.Close();
        }
    }
}
