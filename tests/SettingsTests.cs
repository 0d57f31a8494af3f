/*
 * These tests write a small settings XML file with two Key elements, load it with CDRXMLFile, and
 * check that GetSetting finds a value by its key path and value name. A missing value, key or file
 * must read as null.
 */
using System;
using System.IO;
using Xunit;
using ZoomControlWPF.Utilities;

namespace ZoomControlWPF.Tests
{
    public class SettingsTests : IDisposable
    {
        private const string Help = @"Software\Melretra Technologies, Inc.\CDR\Help";
        private const string Messages = @"Software\Melretra Technologies, Inc.\CDR\Messages";
        /// <summary>
        /// xUnit makes a new instance for each test, so each test gets its own file, which Dispose
        /// deletes.
        /// </summary>
        private readonly string m_Path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");

        public SettingsTests()
        {
            File.WriteAllText(m_Path,
                "<CDRSettings>" +
                "<Key Path=\"" + Help + "\"><Value Name=\"CDRHelp\">C:\\CDR\\CDR.chm</Value></Key>" +
                "<Key Path=\"" + Messages + "\"><Value Name=\"ShowHistogramMessage\">1</Value><Value Name=\"CDRHelp\">other</Value></Key>" +
                "</CDRSettings>");
        }

        public void Dispose()
        {
            File.Delete(m_Path);
        }

        [Fact]
        public void ValueIsReadUnderItsKeyPath()
        {
            CDRXMLFile settings = new CDRXMLFile();
            Assert.True(settings.LoadXMLSettings(m_Path));
            Assert.Equal(@"C:\CDR\CDR.chm", settings.GetSetting(Help, "CDRHelp"));
            // The same value name under another path gives that key's own value, so lookups are
            // scoped by path.
            Assert.Equal("other", settings.GetSetting(Messages, "CDRHelp"));
        }

        [Fact]
        public void MissingSettingReadsAsNull()
        {
            CDRXMLFile settings = new CDRXMLFile();
            settings.LoadXMLSettings(m_Path);
            Assert.Null(settings.GetSetting(Help, "ShowHistogramMessage"));
            Assert.Null(settings.GetSetting(@"Software\Melretra Technologies, Inc.\CDR\Revealer", "orig_weight"));

            // Without a settings file every value is missing, as the control's Loaded handler expects.
            CDRXMLFile withoutFile = new CDRXMLFile();
            // A missing file makes LoadXMLSettings return false, and reads then give null rather
            // than throwing.
            Assert.False(withoutFile.LoadXMLSettings(m_Path + ".absent"));
            Assert.Null(withoutFile.GetSetting(Help, "CDRHelp"));
        }
    }
}
