/*
 * Splits a raw byte buffer into 16-bit words and sorts them into four beam series on an
 * OriginalData. DataCalculate fills Beam1–Beam4 with plain value arrays through GetBeamValue.
 * GetBeamPFValue fills Beam1PF–Beam4PF with points whose X is a running index. Both skip the first
 * two words and read the rest in groups of four, one word per beam. Their loop bounds differ, so
 * the PF series can hold one more point per beam than the value series for the same buffer.
 */
using FCollector.DataStruct;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace FCollector.Functions
{
    /// <summary>
    /// 数据计算类
    /// </summary>
    public static class DataCalc
    {
        /// <summary>
        /// 计算原始数据
        /// </summary>
        /// <param name="bt"></param>
        /// <returns></returns>
        public static OriginalData DataCalculate(byte[] bt)
        {
            // Flag 0 to 3 picks the beam's slot within each group of four words, so each of these
            // calls converts and scans the whole buffer again.
            OriginalData originalData = new OriginalData
            {
                Beam1 = GetBeamValue(bt, 0),
                Beam2 = GetBeamValue(bt, 1),
                Beam3 = GetBeamValue(bt, 2),
                Beam4 = GetBeamValue(bt, 3)
            };

            return originalData;
        }

        /// <summary>
        /// 计算1、2、3、4波束线性ＰＦ值
        /// </summary>
        /// <param name="bt"></param>
        /// <returns></returns>
        public static OriginalData GetBeamPFValue(byte[] bt)
        {
            OriginalData originalData = new OriginalData();

            List<PointF> Bea1List = new List<PointF>();
            List<PointF> Bea2List = new List<PointF>();
            List<PointF> Bea3List = new List<PointF>();
            List<PointF> Bea4List = new List<PointF>();

            // A 40-byte buffer yields 19 words, because the final byte pair is not read.
            short[] ValueList = TransToInt16(bt);

            int x = 0;
            int k;

            // Starting at word 2 and stepping by four keeps k + 3 inside the array. With 19 words,
            // k takes 2, 6, 10 and 14, which gives each beam four points: one more than
            // GetBeamValue gives for the same buffer.
            for (k = 2; k < ValueList.Length - 3; k += 4)
            {
                // X is incremented before use, so points are numbered from 1 and the same X is
                // shared across all four beams.
                x++;

                Bea1List.Add(new PointF(x, ValueList[k]));
                Bea2List.Add(new PointF(x, ValueList[k + 1]));
                Bea3List.Add(new PointF(x, ValueList[k + 2]));
                Bea4List.Add(new PointF(x, ValueList[k + 3]));
            }

            originalData.Beam1PF = Bea1List.ToArray();
            originalData.Beam2PF = Bea2List.ToArray();
            originalData.Beam3PF = Bea3List.ToArray();
            originalData.Beam4PF = Bea4List.ToArray();

            Bea1List.Clear();
            Bea1List.Clear();
            Bea1List.Clear();
            Bea1List.Clear();

            return originalData;
        }

        /// <summary>
        /// 计算线性ＰＦ值公用方法
        /// </summary>
        /// <param name="bt"></param>
        /// <param name="flag"></param>
        /// <returns></returns>
        private static short[] GetBeamValue(object bt, int flag)
        {
            // 16位数组存储
            short[] value = TransToShort(bt);
            // The first two words are skipped. For 40 bytes, 19 words are read and offset takes 2, 6
            // and 10, so each beam gets 3 values. For 20 bytes, each beam is empty.
            List<short> BeamList = new List<short>();
            int offset;
            for (offset = 2; offset + 3 < value.Length - 4; offset += 4)
            {
                BeamList.Add(value[flag + offset]);
            }

            return BeamList.ToArray();
        }

        private static short[] TransToShort(object bt)
        {
            List<short> bealist = new List<short>();
            int i = 0;

            // The condition i + 2 < length stops before the last pair on even-length input, so 40
            // bytes give 19 words while 41 bytes give 20. Words are decoded in BitConverter's
            // platform byte order.
            for (; i + 2 < ((Array)bt).Length; i += 2)
            {
                bealist.Add(BitConverter.ToInt16((byte[])bt, i));
            }

            return bealist.ToArray();
        }


        /// <summary>
        /// 将波束数据按16位转换为数据列表
        /// </summary>
        /// <param name="bt"></param>
        /// <returns></returns>
        private static short[] TransToInt16(object bt)
        {
            List<short> bealist = new List<short>();
            int i;
            // Uses the same conversion and bounds as TransToShort, so a 40-byte buffer again gives
            // 19 words.
            for (i = 0; i + 2 < ((Array)bt).Length; i += 2)
            {
                bealist.Add(BitConverter.ToInt16((byte[])bt, i));
            }

            return bealist.ToArray();
        }
    }
}
