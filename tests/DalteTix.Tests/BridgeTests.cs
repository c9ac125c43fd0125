using CtiStub;
using DalteTix;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Xunit;

namespace DalteTix.Tests
{
    /// <summary>What a COM client does with IBridge, against the CTI stand-in on a free loopback port.</summary>
    public class BridgeTests : IDisposable
    {
        readonly string m_Root = Path.Combine(Path.GetTempPath(), "dtx-" + Guid.NewGuid().ToString("N"));
        readonly CtiServer m_Server;
        readonly int m_Port;
        readonly IBridge m_Bridge = new Bridge();

        public BridgeTests()
        {
            m_Server = new CtiServer(new Dictionary<string, string> { { "operator", "pw1" } }, m_Root, 4, 1001) { Log = null };
            m_Port = m_Server.Start(0);
        }

        public void Dispose()
        {
            m_Server.Stop();
            Directory.Delete(m_Root, true);
        }

        [Fact]
        public void ConnectLogsInAndScansOnlyWithTheRightPasswordAndAServer()
        {
            Assert.False(m_Bridge.Connect("127.0.0.1", m_Port, "operator", "wrong"));
            Assert.False(m_Bridge.IsConnected);

            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int closedPort = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            Assert.False(((IBridge)new Bridge()).Connect("127.0.0.1", closedPort, "operator", "pw1"));

            IBridge bridge = new Bridge();
            Assert.True(bridge.Connect("127.0.0.1", m_Port, "operator", "pw1"));
            Assert.True(bridge.IsConnected);
            Assert.Equal(4, bridge.NumberOfCircuits);
            bridge.Disconnect();
        }

        [Fact]
        public void ScannedValuesFollowTheServerAndUnknownFieldsGiveDefaults()
        {
            Assert.True(m_Bridge.Connect("127.0.0.1", m_Port, "operator", "pw1"));
            Assert.Equal(3.2, m_Bridge.GetNumericValue(3, "Voltage"), 4);
            m_Server.Channels[2].Barcode = "Cell-77";
            m_Server.Channels[2].Capacity = 1.5f;
            Assert.Equal("", m_Bridge.GetStringValue(3, "Barcode"));

            Assert.True(m_Bridge.DoScan());
            Assert.Equal("Cell-77", m_Bridge.GetStringValue(3, "Barcode"));
            Assert.Equal(-999, m_Bridge.GetNumericValue(3, "NoSuchField"));
            Assert.Equal("", m_Bridge.GetStringValue(3, "NoSuchField"));
            Assert.Equal(-999, m_Bridge.GetNumericValue(3, "Barcode"));
            m_Bridge.Disconnect();
        }

        [Fact]
        public void StartedTestShowsAsRunningAfterDoScanAndARefusedStartGivesFalse()
        {
            Assert.True(m_Bridge.Connect("127.0.0.1", m_Port, "operator", "pw1"));
            Assert.True(m_Bridge.StartTest(2, "CC-CV.sdx", "Cycle life", 0.5f));
            Assert.True(m_Server.Channels[1].Running);
            Assert.Equal("Idle", m_Bridge.GetStringValue(2, "Status"));

            Assert.True(m_Bridge.DoScan());
            Assert.Equal("Charge", m_Bridge.GetStringValue(2, "Status"));
            Assert.Equal("CC-CV.sdx", m_Bridge.GetStringValue(2, "Schedule"));
            Assert.Equal("Cycle life", m_Bridge.GetStringValue(2, "Testname"));
            Assert.Equal(0.5, m_Bridge.GetNumericValue(2, "Current"), 4);
            Assert.Equal("Idle", m_Bridge.GetStringValue(1, "Status"));

            Assert.False(m_Bridge.StartTest(2, "CC-CV.sdx", "Again", 0.5f));
            Assert.False(m_Bridge.StartTest(1, "", "No schedule", 0.5f));
            m_Bridge.Disconnect();
        }

        [Fact]
        public void ConnectAfterTheServerDroppedTheSessionLogsInAgain()
        {
            Assert.True(m_Bridge.Connect("127.0.0.1", m_Port, "operator", "pw1"));
            m_Server.Stop();
            for (int i = 0; i < 100 && m_Bridge.IsConnected; i++)
                System.Threading.Thread.Sleep(50);
            Assert.False(m_Bridge.IsConnected);

            var other = new CtiServer(new Dictionary<string, string> { { "operator", "pw2" } }, m_Root, 4, 1002) { Log = null };
            int otherPort = other.Start(0);
            try
            {
                Assert.False(m_Bridge.Connect("127.0.0.1", otherPort, "operator", "pw1"));
                Assert.True(m_Bridge.Connect("127.0.0.1", otherPort, "operator", "pw2"));
                Assert.True(m_Bridge.DoScan());
                m_Bridge.Disconnect();
            }
            finally
            {
                other.Stop();
            }
        }

        [Fact]
        public void DisconnectClosesTheSessionAndAllowsANewOne()
        {
            Assert.True(((IBridge)new Bridge()).Disconnect());
            Assert.True(m_Bridge.Connect("127.0.0.1", m_Port, "operator", "pw1"));
            Assert.True(m_Bridge.Disconnect());
            Assert.False(m_Bridge.IsConnected);
            Assert.False(m_Bridge.DoScan());

            Assert.True(m_Bridge.Connect("127.0.0.1", m_Port, "operator", "pw1"));
            Assert.True(m_Bridge.DoScan());
            m_Bridge.Disconnect();
        }
    }
}
