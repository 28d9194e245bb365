
/*
 * Maps a justification name read from a DXF file to a TextJustifyType by hashing the string with
 * ComputeStringHash and switching on the 32-bit result, so no string comparisons are made.
 */
namespace DXFReader
{
	/// <summary>
	/// This class is used by DXFReader for actually retrieving the data from a DXF file.
	/// </summary>
	public partial class DXFDataReader
	{
		TextJustifyType ConvertToTextJustifyTypeEnum(string js)
		{
			uint jus = ComputeStringHash(js);
			// Left is the fallback for any hash not listed below, including null input, whose hash
			// stays 0.
			TextJustifyType jst = TextJustifyType.Left;
			switch (jus)
			{
				case 2280673654:
					jst = TextJustifyType.Aligned;
					break;
				case 468396612:
					jst = TextJustifyType.Center;
					break;
				case 2212577440:
					jst = TextJustifyType.Fit;
					break;
				case 569209421:
					jst = TextJustifyType.Left;
					break;
				case 2381486463:
					jst = TextJustifyType.Right;
					break;
				case 518876564:
					jst = TextJustifyType.TopLeft;
					break;
				case 518729469:
					jst = TextJustifyType.TopCenter;
					break;
				case 2398264082:
					jst = TextJustifyType.TopRight;
					break;
				case 2313390249:
					jst = TextJustifyType.Middle;
					break;
				case 501951850:
					jst = TextJustifyType.MiddleCenter;
					break;
				case 2415041701:
					jst = TextJustifyType.MiddleRight;
					break;
				case 552431802:
					jst = TextJustifyType.BottomLeft;
					break;
				// Two different hash values both select BottomCenter.
				case 485174231:
				case 535654183:
					jst = TextJustifyType.BottomCenter;
					break;
				case 2364708844:
					jst = TextJustifyType.BottomRight;
					break;
			}
			return jst;
		} // ConvertToTextJustifyTypeEnum()

		static uint ComputeStringHash(string s)
		{
			uint hash = 0;
			if (s != null)
			{
				// FNV-1a: start from the 32-bit offset basis, then XOR in each UTF-16 char and
				// multiply by the FNV prime; the uint product wraps modulo 2^32 in the default
				// unchecked context.
				hash = 2166136261;
				for (int i = 0; i < s.Length; i++)
					hash = (s[i] ^ hash) * 16777619;
			}
			return hash;
		} // ComputeStringHash()
	} // DXFDataReader()
}
