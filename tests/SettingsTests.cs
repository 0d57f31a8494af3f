using System;
using System.IO;
using Xunit;
using ZoomControlWPF.Utilities;

public class SettingsTests : IDisposable
{
    const string Help = @"Software\Melretra Technologies, Inc.\CDR\Help";
    const string Messages = @"Software\Melretra Technologies, Inc.\CDR\Messages";
    readonly string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");

    public SettingsTests()
    {
        File.WriteAllText(path,
            "<CDRSettings>" +
            $"<Key Path=\"{Help}\"><Value Name=\"CDRHelp\">C:\\CDR\\CDR.chm</Value></Key>" +
            $"<Key Path=\"{Messages}\"><Value Name=\"ShowHistogramMessage\">1</Value><Value Name=\"CDRHelp\">other</Value></Key>" +
            "</CDRSettings>");
    }

    public void Dispose() => File.Delete(path);

    [Fact]
    public void ValueIsReadUnderItsKeyPath()
    {
        var settings = new CDRXMLFile();
        Assert.True(settings.LoadXMLSettings(path));
        Assert.Equal(@"C:\CDR\CDR.chm", settings.GetSetting(Help, "CDRHelp"));
        Assert.Equal("other", settings.GetSetting(Messages, "CDRHelp"));
    }

    [Fact]
    public void MissingSettingReadsAsNull()
    {
        var settings = new CDRXMLFile();
        settings.LoadXMLSettings(path);
        Assert.Null(settings.GetSetting(Help, "ShowHistogramMessage"));
        Assert.Null(settings.GetSetting(@"Software\Melretra Technologies, Inc.\CDR\Revealer", "orig_weight"));

        // Without a settings file every value is missing, as the control's Loaded handler expects.
        var none = new CDRXMLFile();
        Assert.False(none.LoadXMLSettings(path + ".absent"));
        Assert.Null(none.GetSetting(Help, "CDRHelp"));
    }
}
