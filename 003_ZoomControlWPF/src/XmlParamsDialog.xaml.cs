/*
 * Shows two XML strings as formatted output in two embedded browser panes. Each loader parses the
 * XML with external resolution turned off, transforms it with a stylesheet read from an
 * application resource, writes the result into an in-memory stream, and gives that stream to its
 * own browser control. Any exception raised along the way is caught and reported as a false
 * return.
 */
namespace ZoomControlWPF {
  using System;
  using System.IO;
  using System.Text;
  using System.Windows;
  using System.Xml;
  using System.Xml.Xsl;

  using ZoomControlWPF.Shaders;

  /// <summary>Interaction logic for XmlParamsDialog.xaml.</summary>
  public partial class XmlParamsDialog : Window {
    /// <summary>Initializes a new instance of the <see cref="XmlParamsDialog" /> class.</summary>
    public XmlParamsDialog() {
      this.InitializeComponent();
    }

    /// <summary>Loads the XML process.</summary>
    /// <param name="xmlString">The XML string.</param>
    /// <returns>true on success</returns>
    public bool LoadXmlProcess(string xmlString) {
      try {
        var xmlDoc    = new XmlDocument();
        var outStream = new MemoryStream();
        var writer    = new XmlTextWriter(outStream, Encoding.ASCII);
        // Clearing the resolver before LoadXml stops the parser from fetching external entities or
        // DTDs referenced by the input.
        xmlDoc.XmlResolver = null;
        xmlDoc.LoadXml(xmlString);

        var trans = new XslCompiledTransform();
        Uri u = Global.MakePackUri("xml_defaults.xsl");
        using (Stream s = Application.GetResourceStream(u).Stream) {
          using (XmlReader reader = XmlReader.Create(s)) {
            trans.Load(reader);
          }
        }
        trans.Transform(xmlDoc, writer);
        // Writing leaves the stream positioned after the output, so it is rewound to let the
        // browser read from the start.
        outStream.Position = 0;
        webBrowserProcess.NavigateToStream(outStream);
      } catch (Exception) {
        return false;
      }

      return true;
    }

    /// <summary>Loads the XML map.</summary>
    /// <param name="xmlString">The XML string.</param>
    /// <returns>true on success</returns>
    public bool LoadXmlMap(string xmlString) {
      try {
        var xmlDoc    = new XmlDocument();
        var outStream = new MemoryStream();
        var writer    = new XmlTextWriter(outStream, Encoding.ASCII);
        xmlDoc.XmlResolver = null;
        xmlDoc.LoadXml(xmlString);

        // The stylesheet is loaded again on every call and is not cached between calls.
        var trans  = new XslCompiledTransform();
        Uri u      = Global.MakePackUri("xml_defaults.xsl");
        using (Stream s = Application.GetResourceStream(u).Stream) {
          using (XmlReader reader = XmlReader.Create(s)) {
            trans.Load(reader);
          }
        }

        trans.Transform(xmlDoc, writer);
        outStream.Position = 0;
        webBrowserMap.NavigateToStream(outStream);
      } catch (Exception) {
        return false;
      }

      return true;
    }
  }
}
