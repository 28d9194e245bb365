/*
 * An XmlComment subclass that records the line and file it came from and exposes them through
 * ConfigNodeInfo. CloneNode builds the copy through the base class and then copies the position
 * onto it, so cloned comments still point back to their source.
 */
using System.Runtime.CompilerServices;
using System.Xml;
using SourceInfo;

namespace LineAwareComments
{
  internal sealed partial class LineAwareComment : XmlComment, ConfigNodeInfo
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override XmlNode CloneNode(bool deep)
    {
      XmlNode xmlNode = base.CloneNode(deep);
      LineAwareComment clone = xmlNode as LineAwareComment;
      if (clone != null)
      {
        // Carry the line number and file name over; the base copy only knows XML content.
        clone.caXczEV8wj = this.caXczEV8wj;
        clone.W6HeNtfgu5 = this.W6HeNtfgu5;
      }
      return xmlNode;
    }

    int SourceInfo.ConfigNodeInfo.LineNumber
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return this.caXczEV8wj;
      }
    }

    string SourceInfo.ConfigNodeInfo.Filename
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return this.W6HeNtfgu5;
      }
    }
  }
}
