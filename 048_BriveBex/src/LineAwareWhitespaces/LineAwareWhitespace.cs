/*
 * An XmlWhitespace subclass that keeps the line and file it came from and exposes them through
 * ConfigNodeInfo. CloneNode lets the base class build the copy and then copies the position over,
 * so cloned whitespace still points back to its source location.
 */
using System.Runtime.CompilerServices;
using System.Xml;
using SourceInfo;

namespace LineAwareWhitespaces
{
  internal sealed partial class LineAwareWhitespace : XmlWhitespace, ConfigNodeInfo
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override XmlNode CloneNode(bool deep)
    {
      XmlNode xmlNode = base.CloneNode(deep);
      LineAwareWhitespace clone = xmlNode as LineAwareWhitespace;
      if (clone != null)
      {
        // Copy the line number and file name onto the clone so its reported source position
        // matches this one.
        clone.Wk2dhljEB = this.Wk2dhljEB;
        clone.RtS1NZgOu = this.RtS1NZgOu;
      }
      return xmlNode;
    }

    int SourceInfo.ConfigNodeInfo.LineNumber
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return this.Wk2dhljEB;
      }
    }

    string SourceInfo.ConfigNodeInfo.Filename
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return this.RtS1NZgOu;
      }
    }
  }
}
