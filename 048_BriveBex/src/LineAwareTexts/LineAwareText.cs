/*
 * An XmlText subclass that records the line and file it was read from and exposes them through
 * ConfigNodeInfo. Cloning goes through the base class first, and then the position is copied, so a
 * duplicated text node keeps its origin.
 */
using System.Runtime.CompilerServices;
using System.Xml;
using SourceInfo;

namespace LineAwareTexts
{
  internal sealed partial class LineAwareText : XmlText, ConfigNodeInfo
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override XmlNode CloneNode(bool deep)
    {
      XmlNode xmlNode = base.CloneNode(deep);
      LineAwareText clone = xmlNode as LineAwareText;
      if (clone != null)
      {
        // Transfer the line number and file name so the clone reports the same source position as
        // this text node.
        clone.f5GtY54ZMp = this.f5GtY54ZMp;
        clone.m1OtfxCmVA = this.m1OtfxCmVA;
      }
      return xmlNode;
    }

    int SourceInfo.ConfigNodeInfo.LineNumber
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return this.f5GtY54ZMp;
      }
    }

    string SourceInfo.ConfigNodeInfo.Filename
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return this.m1OtfxCmVA;
      }
    }
  }
}
