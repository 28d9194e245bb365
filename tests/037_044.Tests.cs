using System;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using FCollector.DataStruct;
using FCollector.Functions;
using FVerticalVelocity;
using Xunit;

namespace Tests
{
    public class FVerticalVelocityTests
    {
        // The summary window's number rules need no window: an uninitialized instance is enough.
        private static FVerticalSummary Summary()
        {
            return (FVerticalSummary)FormatterServices.GetUninitializedObject(typeof(FVerticalSummary));
        }

        private static object Call(object target, string name, params object[] args)
        {
            return typeof(FVerticalSummary).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, args);
        }

        [Fact]
        public void SummaryDepthsAreRoundedByTheirSize()
        {
            FVerticalSummary s = Summary();
            Assert.Equal("123", s.DepthProcess("123.7"));
            Assert.Equal("12.3", s.DepthProcess("12.34"));
            Assert.Equal("3.46", s.DepthProcess("3.456"));
            Assert.Equal("", s.DepthProcess("0"));
            Assert.Equal("", s.DepthProcess("abc"));
        }

        [Fact]
        public void SummaryMarksInvalidReadingsWithDashes()
        {
            FVerticalSummary s = Summary();
            Assert.Equal("---", Call(s, "CorrectStringDatas", "327.67"));
            Assert.Equal("---", Call(s, "CorrectStringDatas", "-32768"));
            Assert.Equal("1.25", Call(s, "CorrectStringDatas", "1.25"));
        }

        [Fact]
        public void SummaryMethodLabelFollowsFrequencyWaterModeAndSystem()
        {
            FVerticalSummary s = Summary();
            iFlowTypeDsg kept = IFlowSys.iFlowTypeDsg;
            try
            {
                IFlowSys.iFlowTypeDsg = iFlowTypeDsg.iFlow;
                Assert.Equal("潜沙", Call(s, "Frequency", FrequencyType.Sys3000k, 3, 0));
                Assert.Equal("简测一点法", Call(s, "Frequency", FrequencyType.Sys3000k, 2, 1));
                Assert.Equal("简易三点法", Call(s, "Frequency", FrequencyType.Sys75k, 0, 0));
                IFlowSys.iFlowTypeDsg = iFlowTypeDsg.FourAxis;
                Assert.Equal("央自动多线法", Call(s, "Frequency", FrequencyType.Sys150k, 0, 0));
                Assert.Equal("多线一次", Call(s, "Frequency", FrequencyType.Sys3000k, 2, 0));
                Assert.Equal("央自动", Call(s, "Frequency", FrequencyType.Sys3000k, 1, 5));
            }
            finally
            {
                IFlowSys.iFlowTypeDsg = kept;
            }
        }

        [Fact]
        public void VerticalsSavedToTheProjectAreLoadedBackForTheirLine()
        {
            string dir = Path.Combine(Path.GetTempPath(), "fvv_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string project = Path.Combine(dir, "p.pgm");
            string keptPath = IFlowSys.CurProjectPath;
            iFlowTask keptTask = IFlowSys.IFowTask;
            try
            {
                iFlowTask task = new iFlowTask();
                IFlowSys.IFowTask = task;
                ParaSet para = new ParaSet(true);
                Assert.True(task.SaveLineParam1(project, para, "L1", new GPSPositionOffset(), 0));
                VerticalData vd = new VerticalData(true) { VerticalNum = 1, PingNum = 12, IP = 3.5f, Level = 21.25f, EdgeDepth = 8f };
                Assert.True(task.SaveVertical(project, para, "L1", vd));

                IFlowSys.CurProjectPath = project;
                FSurveyLine line = new FSurveyLine { FileName = "L1" };
                line.LoadVerticalData();
                Assert.Single(line.VerticalDataList);
                Assert.Equal(12, line.VerticalDataList[0].PingNum);
                Assert.Equal(21.25f, line.VerticalDataList[0].Level);
                Assert.Equal(8f, line.VerticalDataList[0].EdgeDepth);

                FSurveyLine other = new FSurveyLine { FileName = "L2" };
                other.LoadVerticalData();
                Assert.Empty(other.VerticalDataList);
            }
            finally
            {
                IFlowSys.CurProjectPath = keptPath;
                IFlowSys.IFowTask = keptTask;
                Directory.Delete(dir, true);
            }
        }
    }
}
