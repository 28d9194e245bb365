/*
 * An XmlAttribute subclass that stores the line number and file name it came from and exposes them
 * through ConfigNodeInfo. CloneNode lets the base class make the copy and then carries both
 * position values over, so duplicated attributes still report their source location.
 */
using System.Runtime.CompilerServices;
using System.Xml;
using SourceInfo;

namespace LineAwareAttributes
{
  internal sealed partial class LineAwareAttribute : XmlAttribute, ConfigNodeInfo
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override XmlNode CloneNode(bool deep)
    {
      XmlNode xmlNode = base.CloneNode(deep);
      LineAwareAttribute clone = xmlNode as LineAwareAttribute;
      if (clone != null)
      {
        // Copy the line number and file name so the clone reports the same source position as this
        // attribute.
        clone.xMEiPtXVon = this.xMEiPtXVon;
        clone.RcxiGJtvKX = this.RcxiGJtvKX;
      }
      return clone;
    }

    int SourceInfo.ConfigNodeInfo.LineNumber
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return this.xMEiPtXVon;
      }
    }

    string SourceInfo.ConfigNodeInfo.Filename
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return this.RcxiGJtvKX;
      }
    }
  }
}
