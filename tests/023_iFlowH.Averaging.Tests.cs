using System;
using System.Collections.Generic;
using iHCollector.DataStruct;
using iHCollector.Functions;
using Xunit;

namespace Tests
{
    public class IFlowHAveragingTests
    {
        /// <summary>A ping: draft and temperature, one velocity (mm/s, all beams) and correlation per cell.</summary>
        private static HPD0Info Ping(short draftTenths, short tempHundredths, short[] velMm, byte[] corr)
        {
            byte[] leader = Pd0.VariableLeader(draftTenths);
            BitConverter.GetBytes(tempHundredths).CopyTo(leader, 26);
            byte[] vel = new byte[2 + 8 * velMm.Length], rel = new byte[2 + 4 * corr.Length], echo = new byte[rel.Length];
            vel[1] = 1; rel[1] = 2; echo[1] = 3;
            for (int c = 0; c < velMm.Length; c++)
                for (int b = 0; b < 4; b++)
                {
                    BitConverter.GetBytes(velMm[c]).CopyTo(vel, 2 + 8 * c + 2 * b);
                    rel[2 + 4 * c + b] = corr[c];
                }
            var ping = new HPD0Info();
            Assert.True(ping.Analysis(Pd0.Ensemble(leader, vel, rel, echo)));
            return ping;
        }

        // Averaging N pings: each cell's velocity is the mean of its valid values (an invalid
        // -32768 is left out), correlation is rounded, temperature is averaged and the draft is the
        // last ping's.
        [Fact]
        public void AverageOfPings_UsesValidCellsAndLastDraft()
        {
            var pings = new List<HPD0Info>
            {
                Ping(40, 1000, new short[] { 1000, -32768 }, new byte[] { 100, 50 }),
                Ping(60, 2000, new short[] { 2000, 500 }, new byte[] { 110, 50 }),
            };
            HPD0Info avg = new AverageFunction().AverageCalculate(pings, 2);
            Assert.Equal(1.5f, avg.RelativeVelocity.Velocity[0].Cell1, 3);
            Assert.Equal(0.5f, avg.RelativeVelocity.Velocity[1].Cell2, 3);
            Assert.Equal(105f, avg.Relevance.Relevances[0].Cell3);
            Assert.Equal(15f, avg.PD0VariableLeader.Temperature, 3);
            Assert.Equal(6f, avg.PD0VariableLeader.TransducerDraft, 3);
        }
    }
}
