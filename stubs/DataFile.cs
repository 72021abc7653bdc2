// The one data file behind the site server stand-ins (SMS Provider, DASH provider) and the
// directory stand-in. Each call reads it and writes its changes back, so a dialog sees what an
// earlier one did. DASH_STUB_DATA names the file; by default it is data.json beside the host.
using System;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ConsoleHost
{
    public static class DataFile
    {
        private static readonly object fileLock = new object();

        public static string FilePath
        {
            get
            {
                return Environment.GetEnvironmentVariable("DASH_STUB_DATA")
                    ?? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data.json");
            }
        }

        public static JObject Read()
        {
            lock (fileLock)
            {
                return JObject.Parse(File.ReadAllText(FilePath));
            }
        }

        /// <summary>Reads the file, lets change alter it and writes it back.</summary>
        public static T Change<T>(Func<JObject, T> change)
        {
            lock (fileLock)
            {
                JObject data = JObject.Parse(File.ReadAllText(FilePath));
                T result = change(data);
                File.WriteAllText(FilePath, data.ToString(Formatting.Indented));
                return result;
            }
        }

        public static JArray Table(JObject data, string name)
        {
            JArray table = data[name] as JArray;
            if (table == null)
            {
                table = new JArray();
                data[name] = table;
            }
            return table;
        }
    }
}
