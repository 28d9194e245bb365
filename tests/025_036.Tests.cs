using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using FCollector.DataStruct;
using FDeviceDriver;
using FSurveyLib;
using Xunit;

namespace Tests
{
    public class FSurveyLibTests
    {
        private static ResultData Record(float east, float north)
        {
            ResultData r = new ResultData();
            r.Vearth[0] = east;
            r.Vearth[1] = north;
            return r;
        }

        [Fact]
        public void ResultDataCaculate_AveragesBoatVelocityFromEarthComponents()
        {
            ResultData result = FSurveyLineOperation.ResultDataCaculate(new List<ResultData> { Record(0.4f, 0.6f), Record(0.8f, 1.0f) });
            Assert.Equal(1.0f, result.Vboat, 3);
            Assert.Equal(36.87f, result.DirVboat, 1);
        }

        [Fact]
        public void ResultDataCaculate_RecordWithSerial255_GivesEmptyResult()
        {
            ResultData bad = Record(3f, 4f);
            bad.SerialNumber = 255;
            ResultData result = FSurveyLineOperation.ResultDataCaculate(new List<ResultData> { Record(3f, 4f), bad });
            Assert.Equal(0f, result.Vboat);
        }
    }

    public class FDeviceDriverTests
    {
        [Fact]
        public void TcpServer_SendsToTheConnectedClient()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            QuadatiaIFlow_Server server = new QuadatiaIFlow_Server();
            Assert.True(server.IsBind("127.0.0.1", port));
            server.ListenClient();
            using (TcpClient client = new TcpClient())
            {
                client.Connect(IPAddress.Loopback, port);
                DateTime until = DateTime.Now.AddSeconds(5);
                while (server.socketSend == null && DateTime.Now < until)
                {
                    System.Threading.Thread.Sleep(20);
                }
                server.Send(new byte[] { 0x7F, 0x7F, 0x01 });
                client.ReceiveTimeout = 5000;
                byte[] got = new byte[3];
                int n = 0;
                while (n < 3)
                {
                    n += client.GetStream().Read(got, n, 3 - n);
                }
                Assert.Equal(new byte[] { 0x7F, 0x7F, 0x01 }, got);
            }
            server.socketWatch.Close();
        }
    }
}
