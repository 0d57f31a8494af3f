using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace ZoomControlWPF.Utilities
{
    /// <summary>
    /// Reads the CDR settings file, cdrsettings.xml. It keeps the values that the CDR programs would
    /// keep in the registry, each under its registry key path:
    /// &lt;CDRSettings&gt;
    ///   &lt;Key Path="Software\Melretra Technologies, Inc.\CDR\Help"&gt;
    ///     &lt;Value Name="CDRHelp"&gt;C:\CDR\CDR.chm&lt;/Value&gt;
    ///   &lt;/Key&gt;
    /// &lt;/CDRSettings&gt;
    /// </summary>
    public class CDRXMLFile
    {
        private XElement m_Settings;

        /// <summary>
        /// The settings file in the user's application data folder.
        /// </summary>
        public static string GetCDRSettingsFilePath()
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                "Melretra Technologies, Inc.", "CDR", "cdrsettings.xml");
        }

        public bool LoadXMLSettings()
        {
            return LoadXMLSettings(GetCDRSettingsFilePath());
        }

        /// <returns>False when the file does not exist; every setting then reads as null.</returns>
        public bool LoadXMLSettings(string filePath)
        {
            m_Settings = File.Exists(filePath) ? XElement.Load(filePath) : null;
            return m_Settings != null;
        }

        /// <returns>The value's text, or null when the key or the value is absent.</returns>
        public string GetSetting(string keyPath, string name)
        {
            if (m_Settings == null)
            {
                return null;
            }

            return (from key in m_Settings.Elements("Key")
                    where (string)key.Attribute("Path") == keyPath
                    from value in key.Elements("Value")
                    where (string)value.Attribute("Name") == name
                    select value.Value).FirstOrDefault();
        }
    }
}
