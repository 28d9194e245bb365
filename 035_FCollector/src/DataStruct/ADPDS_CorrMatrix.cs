/*
 * Decodes a 16-value coefficient matrix from a binary block, and also defines a small holder for
 * four per-beam floats. Analysis lets the base class take and check the raw bytes, then runs the
 * version-0 decoder. That decoder repeats the base check, requires a 34-byte block with a leading
 * marker, and fills Value, dataName and the empty flag. The other private decoders read the same
 * layout, and two of them pass the result through BeamTransfer.iFlowTransfer before storing it.
 * Clone gives a copy whose arrays are independent of the source.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace FCollector.DataStruct
{
    /// <summary>
    /// Holds one float for each of four beams; Clone returns a new instance with the same values,
    /// typed as object, so callers must cast it.
    /// </summary>
    public class BeamStruct
    {
        public float Beam1;
        public float Beam2;
        public float Beam3;
        public float Beam4;
        public object Clone()
        {
            BeamStruct newStruct = new BeamStruct();
            newStruct.Beam1 = this.Beam1;
            newStruct.Beam2 = this.Beam2;
            newStruct.Beam3 = this.Beam3;
            newStruct.Beam4 = this.Beam4;
            return newStruct;
        }
    }
    public class ADPDS_CorrMatrix : ADPBaseStruct
    {
        public float[] Value;
        public string dataName { get; private set; }
        /// <summary>
        /// Starts true and is set false only by a successful decode; nothing here sets it back, so
        /// a later failed decode leaves the earlier Value and flag in place.
        /// </summary>
        private bool isEmpty = true;
        public bool IsEmpty
        {
            get { return isEmpty; }
            private set { }
        }
        public Versiontype versiontype { get; set; }
        /// <summary>
        /// Returns false if the base class rejects the bytes; otherwise the result rests entirely
        /// on the version-0 decoder.
        /// </summary>
        public override bool Analysis(byte[] data)
        {
            if (!base.Analysis(data))
            {
                return false;
            }
            return AnalysisVer0();
        }
        private bool AnalysisVer()
        {
            if (base.Analysis() == false)
            {
                return false;
            }
            try
            {
                // Bytes 0-1 must hold the marker 12800, and the block must reach byte 33, because
                // the last of the 16 coefficients sits at offsets 32-33 (2 + 15*2).
                if (Data.Length < 34 || BitConverter.ToInt16(Data, 0) != 12800)
                {
                    return false;
                }
                this.dataName = Properties.Resources.strCoordTransformMatrix;
                List<float> Value = new List<float>();
                for (int i = 0; i < 16; i++)
                {
                    int start = 2 + i * 2;
                    // Each coefficient is a signed 16-bit integer scaled by 1/10000, so a raw
                    // 10000 becomes 1.0 and a raw -2500 becomes -0.25; the possible range is about
                    // -3.2768 to 3.2767.
                    Value.Add(BitConverter.ToInt16(Data, start) / 10000.0f);
                }
                if (Value.Count == 16)
                {
                    // This decoder and AnalysisVer4 store the coefficients after
                    // BeamTransfer.iFlowTransfer; the version-0, version-5 and TRDI decoders store
                    // them as read.
                    this.Value = BeamTransfer.iFlowTransfer(Value.ToArray());
                    isEmpty = false;
                }
                return true;
            }
            catch
            {
                return false;
            }
        }
        private bool AnalysisVer4()
        {
            if (base.Analysis() == false)
            {
                return false;
            }
            try
            {
                if (Data.Length < 34 || BitConverter.ToInt16(Data, 0) != 12800)
                {
                    return false;
                }
                this.dataName = Properties.Resources.strCoordTransformMatrix;
                List<float> Value = new List<float>();
                for (int i = 0; i < 16; i++)
                {
                    int start = 2 + i * 2;
                    Value.Add(BitConverter.ToInt16(Data, start) / 10000.0f);
                }
                if (Value.Count == 16)
                {
                    this.Value = BeamTransfer.iFlowTransfer(Value.ToArray());
                    isEmpty = false;
                }
                return true;
            }
            catch
            {
                return false;
            }
        }
        private bool AnalysisVer5()
        {
            if (base.Analysis() == false)
            {
                return false;
            }
            try
            {
                if (Data.Length < 34 || BitConverter.ToInt16(Data, 0) != 12800)
                {
                    return false;
                }
                this.dataName = Properties.Resources.strCoordTransformMatrix;
                List<float> Value = new List<float>();
                for (int i = 0; i < 16; i++)
                {
                    int start = 2 + i * 2;
                    Value.Add(BitConverter.ToInt16(Data, start) / 10000.0f);
                }
                if (Value.Count == 16)
                {
                    this.Value = Value.ToArray();
                    isEmpty = false;
                }
                return true;
            }
            catch
            {
                return false;
            }
        }
        private bool AnalysisVer0()
        {
            if (base.Analysis() == false)
            {
                return false;
            }
            try
            {
                if (Data.Length < 34 || BitConverter.ToInt16(Data, 0) != 12800)
                {
                    return false;
                }
                // The name comes from a resource string, not from the block.
                this.dataName = Properties.Resources.strCoordTransformMatrix;
                List<float> Value = new List<float>();
                for (int i = 0; i < 16; i++)
                {
                    int start = 2 + i * 2;
                    Value.Add(BitConverter.ToInt16(Data, start) / 10000.0f);
                }
                if (Value.Count == 16)
                {
                    // The coefficients are stored in the order they were read from the bytes, with
                    // no transform.
                    this.Value = Value.ToArray();
                    isEmpty = false;
                }
                return true;
            }
            catch
            {
                // Any exception while reading turns into a false result instead of propagating.
                return false;
            }
        }
        private bool AnalysisVerTRDI()
        {
            if (base.Analysis() == false)
            {
                return false;
            }
            try
            {
                if (Data.Length < 34 || BitConverter.ToInt16(Data, 0) != 12800)
                {
                    return false;
                }
                this.dataName = Properties.Resources.strCoordTransformMatrix;
                List<float> Value = new List<float>();
                for (int i = 0; i < 16; i++)
                {
                    int start = 2 + i * 2;
                    Value.Add(BitConverter.ToInt16(Data, start) / 10000.0f);
                }
                if (Value.Count == 16)
                {
                    this.Value = Value.ToArray();
                    isEmpty = false;
                }
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Data and Value are copied into new arrays, so edits to the clone do not reach this
        /// instance; a null array stays null in the clone.
        /// </summary>
        public object Clone()
        {
            ADPDS_CorrMatrix matrix = new ADPDS_CorrMatrix();
            if (this.Data != null)
                matrix.Data = (byte[])this.Data.Clone();
            if (this.Value != null)
                matrix.Value = (float[])this.Value.Clone();
            matrix.isEmpty = this.isEmpty;
            matrix.dataName = this.dataName;

            return matrix;
        }
    }
}
