/*
 * Persists the four address and port strings the window remembers as XML in the program's base
 * directory; Load gives all-empty settings when no file exists yet, and Save replaces the whole
 * file.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace App_Settings
{
    /* The addresses the window remembers from one run to the next */
    public class AppSettings
    {
        public String FSWXIpAddress { get; set; } = "";
        public String FSWXPort { get; set; } = "";
        public String HypervaultIpAddress { get; set; } = "";
        public String HypervaultPort { get; set; } = "";
    }

    /* Keeps the settings in an XML file beside the program */
    public static class SettingsManager
    {
        /// <summary>
        /// Resolved from the running process's base directory, so a test run reads and writes a
        /// file in its own output folder.
        /// </summary>
        static readonly String Settings_File = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Hypervault_Control.settings.xml");

        public static AppSettings Load()
        {
            if (!File.Exists(Settings_File))
            {
                return new AppSettings();
            }
            using (FileStream stream = File.OpenRead(Settings_File))
            {
                return (AppSettings)new XmlSerializer(typeof(AppSettings)).Deserialize(stream);
            }
        }

        public static void Save(AppSettings settings)
        {
            // File.Create truncates an existing file, so every field is rewritten, not only the
            // changed ones.
            using (FileStream stream = File.Create(Settings_File))
            {
                new XmlSerializer(typeof(AppSettings)).Serialize(stream, settings);
            }
        }
    }
}
