// Stand-in for the maker's framework: its settings store. Settings are kept
// in a small XML file and read back at the next start.

using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Xml;
using DVDVideoSoft.PropertyManagement;

namespace DVDVideoSoft.AppFx
{
    /// <summary>
    /// One settings store per process. The file looks like
    /// <c>&lt;settings&gt;&lt;setting key="..." value="..."/&gt;&lt;/settings&gt;</c>.
    /// </summary>
    public class SettingsManager
    {
        private static readonly object instanceLock = new object();
        private static SettingsManager instance;
        private static string settingsFilePath;

        private readonly object valuesLock = new object();
        private readonly Dictionary<string, string> values = new Dictionary<string, string>(StringComparer.Ordinal);
        private readonly string filePath;

        private SettingsManager(string filePath)
        {
            this.filePath = filePath;
            PropertiesProvider = new PropertiesProvider(this);
            Load();
        }

        /// <summary>
        /// The settings file. Setting it drops the loaded instance, so the next
        /// <see cref="GetInstance"/> reads the new file. Null restores the default.
        /// </summary>
        public static string SettingsFilePath
        {
            get
            {
                lock (instanceLock)
                {
                    if (settingsFilePath == null)
                        settingsFilePath = DefaultFilePath();
                    return settingsFilePath;
                }
            }
            set
            {
                lock (instanceLock)
                {
                    settingsFilePath = value;
                    instance = null;
                }
            }
        }

        public PropertiesProvider PropertiesProvider { get; }

        public static SettingsManager GetInstance()
        {
            lock (instanceLock)
            {
                if (instance == null)
                    instance = new SettingsManager(SettingsFilePath);
                return instance;
            }
        }

        /// <summary>
        /// Stores the value as an invariant-culture string (null removes the key)
        /// and writes the whole file.
        /// </summary>
        public void SetProperty(string key, object value)
        {
            if (key == null)
                throw new ArgumentNullException(nameof(key));

            lock (valuesLock)
            {
                if (value == null)
                    values.Remove(key);
                else
                    values[key] = ToInvariantString(value);
                Save();
            }
        }

        /// <summary>
        /// Reads a value back; a missing key or a value that does not convert to
        /// <typeparamref name="T"/> gives <paramref name="defaultValue"/>.
        /// </summary>
        public T GetProperty<T>(string key, T defaultValue)
        {
            if (key == null)
                return defaultValue;

            string text;
            lock (valuesLock)
            {
                if (!values.TryGetValue(key, out text))
                    return defaultValue;
            }

            Type type = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
            try
            {
                return (T)Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
            }
            catch (Exception e) when (e is FormatException || e is InvalidCastException || e is OverflowException)
            {
                return defaultValue;
            }
        }

        private static string DefaultFilePath()
        {
            Assembly entry = Assembly.GetEntryAssembly();
            string appName = entry != null ? entry.GetName().Name : "AppFx";
            return Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                appName,
                "settings.xml");
        }

        private static string ToInvariantString(object value)
        {
            if (value is double d)
                return d.ToString("R", CultureInfo.InvariantCulture);
            if (value is float f)
                return f.ToString("R", CultureInfo.InvariantCulture);
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        private void Load()
        {
            var document = new XmlDocument();
            try
            {
                document.Load(filePath);
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is XmlException)
            {
                return; // a missing or unreadable file means empty settings
            }

            if (document.DocumentElement == null || document.DocumentElement.Name != "settings")
                return;

            foreach (XmlNode node in document.DocumentElement.ChildNodes)
            {
                if (node is XmlElement element && element.Name == "setting" && element.HasAttribute("key"))
                    values[element.GetAttribute("key")] = element.GetAttribute("value");
            }
        }

        private void Save()
        {
            var settings = new XmlWriterSettings { Encoding = new UTF8Encoding(false), Indent = true };
            byte[] bytes;
            using (var stream = new MemoryStream())
            {
                using (XmlWriter writer = XmlWriter.Create(stream, settings))
                {
                    writer.WriteStartElement("settings");
                    foreach (KeyValuePair<string, string> pair in values)
                    {
                        writer.WriteStartElement("setting");
                        writer.WriteAttributeString("key", pair.Key);
                        writer.WriteAttributeString("value", pair.Value);
                        writer.WriteEndElement();
                    }
                    writer.WriteEndElement();
                }
                bytes = stream.ToArray();
            }

            string folder = Path.GetDirectoryName(Path.GetFullPath(filePath));
            if (!string.IsNullOrEmpty(folder))
                Directory.CreateDirectory(folder);
            File.WriteAllBytes(filePath, bytes);
        }
    }
}
