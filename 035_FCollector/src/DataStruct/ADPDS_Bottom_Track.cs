/*
 * Decodes a bottom-track record from the byte buffer held by ADPBaseStruct into per-beam depth,
 * velocity, relevance, intensity and availability values. Analysis(byte[]) first runs the base
 * parse, then picks one decoder by versiontype. Any value the switch does not list falls back to
 * AnalysisVer4. Each decoder requires the parameterless Analysis() to succeed and the leading
 * 16-bit value to equal 1536, then reads signed 16-bit words and single bytes at fixed offsets,
 * returning false on a mismatch or on any exception. The decoders differ only in how raw slots map
 * to beams and, for velocity, on curCoord, which callers must set before parsing.
 */
using System;

namespace FCollector.DataStruct
{
    /// <summary>
    /// Instances are reused across parses: the BeamStruct objects are created once in the
    /// constructor and then overwritten beam by beam, so a rejected or interrupted parse leaves
    /// values from an earlier record in the fields it did not reach.
    /// </summary>
    public class ADPDS_Bottom_Track:ADPBaseStruct
    {
        /// <summary>
        /// Holds the signed 16-bit word at offset 2 as decimal text, so a raw value of 42 becomes
        /// "42" and a raw value of -1 becomes "-1".
        /// </summary>
        public string Num{get;set;}

        /// <summary>
        /// The setter is private, so only this class replaces the object (the constructor and
        /// Clone's initializer); outside code can only change its beams in place.
        /// </summary>
        public BeamStruct Depth { get; private set; }
        public BeamStruct Velocity { get; set; }
        public BeamStruct Relevance { get; set; }
        public BeamStruct Intensity { get; set; }
        public BeamStruct Availability { get; set; }
        /// <summary>
        /// Selects the decoder in Analysis(byte[]); an unlisted value routes to AnalysisVer4.
        /// </summary>
        public Versiontype versiontype { get; set; }

        public ADPDS_Bottom_Track()
        {
            Depth = new BeamStruct();
            Velocity = new BeamStruct();
            Relevance = new BeamStruct();
            Intensity = new BeamStruct();
            Availability = new BeamStruct();
        }

        /// <summary>
        /// Read by AnalysisVer4, AnalysisVer5 and AnalysisVerTRDI to choose the velocity slot
        /// mapping; AnalysisVer ignores it. It is a plain field, so it must be assigned before
        /// Analysis(byte[]) runs.
        /// </summary>
        public CoordinateTrans curCoord;

        /// <summary>
        /// Straight mapping: slot n of each four-slot group goes to Beam n, and curCoord plays no
        /// part. The last read is Data[75], so Data needs at least 76 bytes; a shorter or null
        /// buffer throws inside the try, and the method returns false, possibly after some beams
        /// were already written.
        /// </summary>
        public bool AnalysisVer()
        {
            if (Analysis() == false)
                return false;

            try
            {
                // BitConverter reads in host byte order. Any other leading value rejects the
                // record before any beam field is touched.
                if (BitConverter.ToInt16(Data, 0) == 1536)
                {
                    this.Num = BitConverter.ToInt16(Data, 2).ToString();
                    // Depth words are scaled by 1/100: raw 1234 becomes 12.34f and raw -5 becomes
                    // -0.05f.
                    this.Depth.Beam1 = BitConverter.ToInt16(Data, 16) / 100f;
                    this.Depth.Beam2 = BitConverter.ToInt16(Data, 18) / 100f;
                    this.Depth.Beam3 = BitConverter.ToInt16(Data, 20) / 100f;
                    this.Depth.Beam4 = BitConverter.ToInt16(Data, 22) / 100f;

                    // Velocity words are scaled by 1/1000, so the int16 range maps to -32.768
                    // through 32.767.
                    this.Velocity.Beam1 = BitConverter.ToInt16(Data, 24) / 1000f;
                    this.Velocity.Beam2 = BitConverter.ToInt16(Data, 26) / 1000f;
                    this.Velocity.Beam3 = BitConverter.ToInt16(Data, 28) / 1000f;
                    this.Velocity.Beam4 = BitConverter.ToInt16(Data, 30) / 1000f;

                    // Per-beam byte values are stored unscaled, in the range 0 to 255.
                    this.Intensity.Beam1 = Data[72];
                    this.Intensity.Beam2 = Data[73];
                    this.Intensity.Beam3 = Data[74];
                    this.Intensity.Beam4 = Data[75];

                    this.Relevance.Beam1 = Data[32];
                    this.Relevance.Beam2 = Data[33];
                    this.Relevance.Beam3 = Data[34];
                    this.Relevance.Beam4 = Data[35];

                    this.Availability.Beam1 = Data[40];
                    this.Availability.Beam2 = Data[41];
                    this.Availability.Beam3 = Data[42];
                    this.Availability.Beam4 = Data[43];

                }
                else
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Uses the same offsets as AnalysisVer, but depth, relevance and intensity slots are
        /// stored into beams in the order 4, 3, 1, 2; availability keeps the straight order.
        /// </summary>
        public bool AnalysisVer4()
        {
            if (Analysis() == false)
            {
                return false;
            }
            try
            {
                if (BitConverter.ToInt16(this.Data, 0) == 1536)
                {
                    this.Num = BitConverter.ToInt16(this.Data, 2).ToString();
                    this.Depth.Beam4 = BitConverter.ToInt16(this.Data, 16) / 100f;
                    this.Depth.Beam3 = BitConverter.ToInt16(this.Data, 18) / 100f;
                    this.Depth.Beam1 = BitConverter.ToInt16(this.Data, 20) / 100f;
                    this.Depth.Beam2 = BitConverter.ToInt16(this.Data, 22) / 100f;
                    // Ship keeps the 4, 3, 1, 2 order. Earth maps the slots to beams 2, 1, 3, 4
                    // and negates beam 3. When curCoord is neither, velocity is not written and
                    // keeps the values from an earlier parse.
                    if (this.curCoord == CoordinateTrans.Ship)
                    {
                        this.Velocity.Beam4 = BitConverter.ToInt16(this.Data, 24) / 1000f;
                        this.Velocity.Beam3 = BitConverter.ToInt16(this.Data, 26) / 1000f;
                        this.Velocity.Beam1 = BitConverter.ToInt16(this.Data, 28) / 1000f;
                        this.Velocity.Beam2 = BitConverter.ToInt16(this.Data, 30) / 1000f;
                    }
                    else if (this.curCoord == CoordinateTrans.Earth)
                    {
                        this.Velocity.Beam2 = BitConverter.ToInt16(this.Data, 24) / 1000f;
                        this.Velocity.Beam1 = BitConverter.ToInt16(this.Data, 26) / 1000f;
                        // The unary minus applies to the short after promotion to int, so raw
                        // -32768 becomes 32768 and then 32.768f without overflow.
                        this.Velocity.Beam3 = -BitConverter.ToInt16(this.Data, 28) / 1000f;
                        this.Velocity.Beam4 = BitConverter.ToInt16(this.Data, 30) / 1000f;
                    }

                    this.Relevance.Beam4 = this.Data[32];
                    this.Relevance.Beam3 = this.Data[33];
                    this.Relevance.Beam1 = this.Data[34];
                    this.Relevance.Beam2 = this.Data[35];
                    this.Availability.Beam1 = this.Data[40];
                    this.Availability.Beam2 = this.Data[41];
                    this.Availability.Beam3 = this.Data[42];
                    this.Availability.Beam4 = this.Data[43];

                    this.Intensity.Beam4 = this.Data[72];
                    this.Intensity.Beam3 = this.Data[73];
                    this.Intensity.Beam1 = this.Data[74];
                    this.Intensity.Beam2 = this.Data[75];
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Differs from AnalysisVer4 only in velocity: every coordinate other than Ship takes the
        /// else branch, so velocity is always written once the header matches.
        /// </summary>
        public bool AnalysisVer5()
        {
            bool result;
            if (base.Analysis() == false)
            {
                result = false;
            }
            else
            {
                try
                {
                    if (BitConverter.ToInt16(Data, 0) == 1536)
                    {
                        this.Num = BitConverter.ToInt16(Data, 2).ToString();
                        this.Depth.Beam4 = BitConverter.ToInt16(Data, 16) / 100f;
                        this.Depth.Beam3 = BitConverter.ToInt16(Data, 18) / 100f;
                        this.Depth.Beam1 = BitConverter.ToInt16(Data, 20) / 100f;
                        this.Depth.Beam2 = BitConverter.ToInt16(Data, 22) / 100f;

                        if (this.curCoord == CoordinateTrans.Ship)
                        {
                            this.Velocity.Beam4 = BitConverter.ToInt16(Data, 24) / 1000f;
                            this.Velocity.Beam3 = BitConverter.ToInt16(Data, 26) / 1000f;
                            this.Velocity.Beam1 = BitConverter.ToInt16(Data, 28) / 1000f;
                            this.Velocity.Beam2 = BitConverter.ToInt16(Data, 30) / 1000f;
                        }
                        else
                        {
                            // Here beams 2 and 1 are negated and beam 3 is not: raw 250 in slot 24
                            // yields Beam2 = -0.25f.
                            this.Velocity.Beam2 = -BitConverter.ToInt16(Data, 24) / 1000f;
                            this.Velocity.Beam1 = -BitConverter.ToInt16(Data, 26) / 1000f;
                            this.Velocity.Beam3 = BitConverter.ToInt16(Data, 28) / 1000f;
                            this.Velocity.Beam4 = BitConverter.ToInt16(Data, 30) / 1000f;
                        }

                        this.Relevance.Beam4 = this.Data[32];
                        this.Relevance.Beam3 = this.Data[33];
                        this.Relevance.Beam1 = this.Data[34];
                        this.Relevance.Beam2 = this.Data[35];
                        this.Availability.Beam1 = this.Data[40];
                        this.Availability.Beam2 = this.Data[41];
                        this.Availability.Beam3 = this.Data[42];
                        this.Availability.Beam4 = this.Data[43];

                        this.Intensity.Beam4 = this.Data[72]; 
                        this.Intensity.Beam3 = this.Data[73];
                        this.Intensity.Beam1 = this.Data[74];
                        this.Intensity.Beam2 = this.Data[75];
                        result = true;
                    }
                    else
                    {
                        result = false;
                    }
                }
                catch
                {
                    return false;
                }
            }

            return result;
        }

        /// <summary>
        /// Produces the same field values as AnalysisVer5 for the same buffer and curCoord.
        /// Intensity is read first here, so a buffer of 44 to 75 bytes throws before relevance and
        /// availability are updated, while AnalysisVer5 updates them before it throws.
        /// </summary>
        public bool AnalysisVerTRDI()
        {
            if (Analysis() == false)
            {
                return false;
            }

            try
            {
                if (BitConverter.ToInt16(Data, 0) == 1536)
                {
                    this.Num = BitConverter.ToInt16(Data, 2).ToString();
                    this.Depth.Beam4 = BitConverter.ToInt16(Data, 16) / 100f;
                    this.Depth.Beam3 = BitConverter.ToInt16(Data, 18) / 100f;
                    this.Depth.Beam1 = BitConverter.ToInt16(Data, 20) / 100f;
                    this.Depth.Beam2 = BitConverter.ToInt16(Data, 22) / 100f;
                    if (this.curCoord == CoordinateTrans.Ship)
                    {
                        this.Velocity.Beam4 = BitConverter.ToInt16(Data, 24) / 1000f;
                        this.Velocity.Beam3 = BitConverter.ToInt16(Data, 26) / 1000f;
                        this.Velocity.Beam1 = BitConverter.ToInt16(Data, 28) / 1000f;
                        this.Velocity.Beam2 = BitConverter.ToInt16(Data, 30) / 1000f;
                    }
                    else
                    {
                        this.Velocity.Beam2 = -BitConverter.ToInt16(Data, 24) / 1000f;
                        this.Velocity.Beam1 = -BitConverter.ToInt16(Data, 26) / 1000f;
                        this.Velocity.Beam3 = BitConverter.ToInt16(Data, 28) / 1000f;
                        this.Velocity.Beam4 = BitConverter.ToInt16(Data, 30) / 1000f;
                    }
                    this.Intensity.Beam4 = Data[72];
                    this.Intensity.Beam3 = Data[73];
                    this.Intensity.Beam1 = Data[74];
                    this.Intensity.Beam2 = Data[75];
                    this.Relevance.Beam4 = Data[32];
                    this.Relevance.Beam3 = Data[33];
                    this.Relevance.Beam1 = Data[34];
                    this.Relevance.Beam2 = Data[35];
                    this.Availability.Beam1 = Data[40];
                    this.Availability.Beam2 = Data[41];
                    this.Availability.Beam3 = Data[42];
                    this.Availability.Beam4 = Data[43];
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Entry point for a record: base.Analysis(data) must succeed, and then the chosen decoder
        /// also calls the parameterless Analysis(), so both base checks run for each record.
        /// </summary>
        public override bool Analysis(byte[] data)
        {
            if (base.Analysis(data) == false)
            {
                return false;
            }
            switch (this.versiontype)
            {
                case Versiontype.TRDI:
                    return this.AnalysisVerTRDI();
                case Versiontype.Ver:
                    return this.AnalysisVer();
                case Versiontype.Ver4:
                    return this.AnalysisVer4();
                case Versiontype.Ver5:
                    return this.AnalysisVer5();
            }
            // Reached for any versiontype not matched above, which makes AnalysisVer4 the default
            // decoder.
            return this.AnalysisVer4();
        }

        /// <summary>
        /// Copies Num and replaces each BeamStruct with the result of its own Clone. versiontype
        /// and curCoord are not assigned, so the copy holds their default values, and no base-class
        /// state is set here.
        /// </summary>
        public object Clone()
        {
            var clone = new ADPDS_Bottom_Track
            {
                Num = this.Num,
                Depth = (BeamStruct)this.Depth.Clone(),
                Velocity = (BeamStruct)this.Velocity.Clone(),
                Relevance = (BeamStruct)this.Relevance.Clone(),
                Intensity = (BeamStruct)this.Intensity.Clone(),
                Availability = (BeamStruct)this.Availability.Clone()
            };

            return clone;
        }
    }
}
