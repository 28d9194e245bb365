/*
 * Reads three kinds of DXF entity (attributes, inserts and points) from the stream of
 * group-code/value pairs held in m_CurrentPair. Each reader creates a new object and calls
 * ReadPair repeatedly to replace m_CurrentPair. It converts each group code to an unsigned integer
 * and copies the value into the matching field. A terminating code adds the object to
 * m_AttribList, m_InsertList or m_PointList and returns, while an "EOF" value ends the loop
 * without adding it. Because m_CurrentPair is shared, the terminating pair stays in it for
 * whatever reads next.
 */
using System;
using DXFReader.DataStruct;
using System.Drawing;

namespace DXFReader
{
    public partial class DXFDataReader
    {

        /// <summary>
        /// Attribute를 읽는다.
        /// </summary>
        private void ReadAttributes()
        {
            //속성 선언
            DXFAttrib attrib;
            // Created once per call and changed by every case, so it only reaches m_AttribList
            // when the MEMKEY code arrives.
            attrib = new DXFAttrib();

            string strSigniture;
            double dblWidth;
            // Both signature halves start as the MEMKEY code's text, so if only one half is ever
            // read, the combined string still holds this default in the other position.
            string strDefault = ((uint)DIMCODE2ATTRIB.MEMKEY).ToString();
            string[] arrSigniture = new string[] { strDefault, strDefault };

            uint uCode;
            while (true)
            {
                // Checked before reading, so it tests the pair read on the previous pass, or by
                // the caller on the first pass. Reaching EOF exits without storing the partial
                // attribute.
                if (m_CurrentPair[1] == "EOF")
                {
                    break;
                }
                m_CurrentPair = ReadPair();

                //코드에 따른 속성값 확인
                uCode = Convert.ToUInt32(m_CurrentPair[0]);
                // Convert.ToUInt32 throws for a non-numeric or negative code, and nothing here
                // catches it.
                switch (uCode)
                {
                    // This code ends the attribute. The object built so far is stored, and the
                    // method returns with this pair still in m_CurrentPair for the caller.
                    case (uint)DIMCODE2ATTRIB.MEMKEY:
                        m_AttribList.Add(attrib);
                        return;
#region 문자열 확인
                    case (uint)DIMCODE2ATTRIB.ID:
                        // Both the incoming value and the current Name are passed to ORLogicStr,
                        // whose result becomes the new Name.
                        attrib.Name = ORLogicStr(m_CurrentPair[1], attrib.Name);
                        break;
                    case (uint)DIMCODE2ATTRIB.TAG:
                        attrib.Tag = m_CurrentPair[1];
                        break;
                    case (uint)DIMCODE2ATTRIB.TEXT:
                        attrib.Text = m_CurrentPair[1];
                        break;
                    case (uint)DIMCODE2ATTRIB.TEXTSTYLE:
                        attrib.TextStyle = m_CurrentPair[1];
                        break;
                    case (uint)DXFCode.LAYER:
                        attrib.Layer = m_CurrentPair[1];
                        // A layer pair also runs ORLogicStr again, with an empty string against
                        // the existing Name.
                        attrib.Name = ORLogicStr(string.Empty, attrib.Name);
                        break;
                    case (uint)DIMCODE2ATTRIB.SIGNITURE1:
                        arrSigniture[0] = m_CurrentPair[1];
                        // Rebuilt each time either half arrives, so the signature is current
                        // whichever comes first. For example, if SIGNITURE2 brings "B" first, the
                        // converted string is the default text followed by "B", and it is rebuilt
                        // once SIGNITURE1 replaces the default.
                        strSigniture = arrSigniture[0] + arrSigniture[1];
                        attrib.Signiture = ConvertSigniture(strSigniture);
                        break;
                    case (uint)DIMCODE2ATTRIB.SIGNITURE2:
                        arrSigniture[1] = m_CurrentPair[1];
                        strSigniture = arrSigniture[0] + arrSigniture[1];
                        attrib.Signiture = ConvertSigniture(strSigniture);
                        break;
#endregion
                    case (uint)DIMCODE2ATTRIB.POINTX:
                        attrib.Point.X = ConvertStrToDouble(m_CurrentPair[1]);
                        break;
                    case (uint)DIMCODE2ATTRIB.POINTY:
                        attrib.Point.Y = ConvertStrToDouble(m_CurrentPair[1]);
                        break;
                    case (uint)DIMCODE2ATTRIB.POINTZ:
                        attrib.Point.Z = ConvertStrToDouble(m_CurrentPair[1]);
                        break;
                    case (uint)DIMCODE2ATTRIB.ALIGNDX:
                        attrib.AlignPoint.X = ConvertStrToDouble(m_CurrentPair[1]);
                        break;
                    case (uint)DIMCODE2ATTRIB.ALIGNDY:
                        attrib.AlignPoint.Y = ConvertStrToDouble(m_CurrentPair[1]);
                        break;
                    case (uint)DIMCODE2ATTRIB.ALIGNDZ:
                        attrib.AlignPoint.Z = ConvertStrToDouble(m_CurrentPair[1]);
                        break;
                    case (uint)DIMCODE2ATTRIB.HEIGHT:
                        attrib.height = ConvertStrToDouble(m_CurrentPair[1]);
                        break;
                    case (uint)DIMCODE2ATTRIB.ROTATION:
                        attrib.rotation = ConvertStrToDouble(m_CurrentPair[1]);
                        break;
                    case (uint)DIMCODE2ATTRIB.WIDTH:
                        dblWidth = ConvertStrToDouble(m_CurrentPair[1]);
                        // Only a larger width replaces the stored one. If width pairs 2.0 and then
                        // 1.5 are read, the attribute keeps 2.0.
                        if (dblWidth > attrib.Width)
                        {
                            attrib.Width = dblWidth;
                        }
                        break;
                    default:
                        break;
                }
            }
        }
        /// <summary>
        /// Insert를 읽는다.
        /// </summary>
        private void ReadInserts()
        {
            //속성 선언
            DXFInsert insert;
            // A new insert per call, stored in m_InsertList only when the MEMKEY code ends it. An
            // EOF drops it.
            insert = new DXFInsert();
            uint uCode;
            bool bWhile = true;
            while (bWhile)
            {
                //라인 파일 개수만큼 반복
                if (m_CurrentPair[1] == "EOF")
                {
                    break;
                }
                m_CurrentPair = ReadPair();
                uCode = Convert.ToUInt32(m_CurrentPair[0]);
                switch (uCode)
                {
                    case (uint)DIMCODE2INSERT.MEMKEY:
                        // The terminating pair stays in m_CurrentPair for the caller.
                        m_InsertList.Add(insert);
                        return;
                    case (uint)DIMCODE2INSERT.ID:
                        // A block name equal to this literal is ignored, which leaves any earlier
                        // BlockName in place.
                        if (m_CurrentPair[1] != "6PISTE")
                        {
                            insert.BlockName = m_CurrentPair[1];
                        }
                        break;
                    case (uint)DIMCODE2INSERT.ID2:
                        insert.ID = m_CurrentPair[1];
                        break;
                    case (uint)DXFCode.LAYER:
                        insert.Layer = m_CurrentPair[1];
                        // A layer pair runs ORLogicStr with an empty string against the current
                        // Name.
                        insert.Name = ORLogicStr(string.Empty, insert.Name);
                        break;
                    case (uint)DXFCode.POINTX:
                        // Base point coordinates use the shared DXFCode point codes, while the
                        // align coordinates below use the insert-specific codes.
                        insert.Point.X = ConvertStrToDouble(m_CurrentPair[1]);
                        break;
                    case (uint)DXFCode.POINTY:
                        insert.Point.Y = ConvertStrToDouble(m_CurrentPair[1]);
                        break;
                    case (uint)DXFCode.POINTZ:
                        insert.Point.Z = ConvertStrToDouble(m_CurrentPair[1]);
                        break;
                    case (uint)DIMCODE2INSERT.ALIGNDX:
                        insert.Align.X = ConvertStrToDouble(m_CurrentPair[1]);
                        break;
                    case (uint)DIMCODE2INSERT.ALIGNDY:
                        insert.Align.Y = ConvertStrToDouble(m_CurrentPair[1]);
                        break;
                    case (uint)DIMCODE2INSERT.ALIGNDZ:
                        insert.Align.Z = ConvertStrToDouble(m_CurrentPair[1]);
                        break;
                    case (uint)DIMCODE2INSERT.ROTATION:
                        insert.Rotation = ConvertStrToDouble(m_CurrentPair[1]);
                        break;
                    case (uint)DIMCODE2INSERT.TAG:
                        // The tag value feeds Name through ORLogicStr rather than a separate tag
                        // field.
                        insert.Name = ORLogicStr(m_CurrentPair[1], insert.Name);
                        break;
                    default:
                        break;
                }
            }
        }

        private void ReadPoint()
        {
            //속성 선언
            DXFPoint point;
            // Stored in m_PointList only when the POINT code ends it.
            point = new DXFPoint();
            // Holds the latest MEMBRANCH value until the point ends. It stays empty if no such
            // pair appears.
            string strName = "";
            uint uCode;
            while (true)
            {
                // Same EOF rule as the other readers: a point cut off here is discarded.
                if (m_CurrentPair[1] == "EOF")
                {
                    break;
                }
                m_CurrentPair = ReadPair();
                uCode = Convert.ToUInt32(m_CurrentPair[0]);
                switch (uCode)
                {
                    case (uint)DXFCode.POINT:
                        // The branch name is merged into Name only at this point. If several
                        // MEMBRANCH pairs appear, only the last one is used.
                        point.Name = ORLogicStr(strName, point.Name);
                        m_PointList.Add(point);
                        return;
                    case (uint)DXFCode.MEMBRANCH:
                        strName = m_CurrentPair[1];
                        break;
                    case (uint)DXFCode.LAYER:
                        // Unlike the attribute and insert readers, a layer pair here leaves Name
                        // unchanged.
                        point.Layer = m_CurrentPair[1];
                        break;
                    case (uint)DXFCode.POINTX:
                        point.Point.X = ConvertStrToDouble(m_CurrentPair[1]);
                        break;
                    case (uint)DXFCode.POINTY:
                        point.Point.Y = ConvertStrToDouble(m_CurrentPair[1]);
                        break;
                    case (uint)DXFCode.POINTZ:
                        point.Point.Z = ConvertStrToDouble(m_CurrentPair[1]);
                        break;
                    default:
                        break;
                }
            }
        }
    }
}
