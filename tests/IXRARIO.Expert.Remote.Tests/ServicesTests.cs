using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using IXRARIO.Platform.Common;
using IXRARIO.Services.Stub;
using Xunit;

namespace IXRARIO.Expert.Remote.Tests
{
    /// <summary>
    /// Each job of the program through Methods and the SOAP clients, against the services' stand-in
    /// hosted in this process on a free loopback port.
    /// </summary>
    public class ServicesTests : IDisposable
    {
        private const string machineName_ = "test-machine";
        private readonly string url_;
        private readonly StubHost host_;

        public ServicesTests()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            url_ = string.Format("http://127.0.0.1:{0}/", ((IPEndPoint)listener.LocalEndpoint).Port);
            listener.Stop();

            host_ = new StubHost(url_);
            Singleton<GlobalPropertiesHolder, IGlobalPropertyCollection, IGlobalPropertyCollection>.CreateInstance(new GlobalPropertyCollection());
            Singleton<SettingOptionsHolder, SettingOptions>.CreateInstance();
        }

        public void Dispose()
        {
            host_.Dispose();
        }

        private static object Property(Guid propertyID)
        {
            return GlobalPropertiesHolder.Instance[propertyID].Value;
        }

        private UserInformation Connect(string account, string password)
        {
            using (var form = new Form())
                Methods.Connect(form, url_, account, password, machineName_);
            return (UserInformation)Property(Constants.GlobalProperties.UserInfoID);
        }

        private Guid Login(string account, string password)
        {
            bool registered;
            using (var client = new SOAPAuthClient(url_))
                return client.Login(Methods.GetStringMD5Hash(Encoding.ASCII, account), Methods.GetStringMD5Hash(Encoding.ASCII, password), machineName_, new Version(1, 0), out registered);
        }

        private object[][] SearchTTD(Guid connectionID, string pattern, ComparisonMode mode, int offset, bool ignoreCase, out int totalCount)
        {
            using (var client = new SOAPTTDClient(url_))
                return client.Search(connectionID, machineName_, pattern, (int)mode, offset, 10, ignoreCase, out totalCount).ToArray();
        }

        private Guid TopologyID(Guid connectionID, string name)
        {
            int totalCount;
            return (Guid)SearchTTD(connectionID, name, ComparisonMode.EQUAL, 0, false, out totalCount).Single()[0];
        }

        private static string[] Column(object[][] rows, int index)
        {
            return rows.Select(row => Convert.ToString(row[index])).ToArray();
        }

        [Fact]
        public void ConnectSetsConnectedAndTheUserInfo()
        {
            UserInformation expert = Connect("expert", "diamond6");

            Assert.True((bool)Property(Constants.GlobalProperties.ConnectedID));
            Assert.Equal("expert", expert.Name);
            Assert.True(expert.UserRegistered);
            Assert.NotEqual(Guid.Empty, expert.ConnectionID);
            Assert.Equal(url_, SettingOptionsHolder.Instance.ServiceURL);

            Assert.False(Connect("guest", "guest").UserRegistered);
        }

        [Fact]
        public void AWrongPasswordIsRefusedWithTheServicesError()
        {
            Exception error = Assert.Throws<Exception>(() => Login("expert", "diamond"));
            Assert.Equal("Wrong account or password.", error.Message);
        }

        [Fact]
        public void DisconnectEndsTheConnection()
        {
            Guid connectionID = Connect("expert", "diamond6").ConnectionID;

            using (var form = new Form())
                Methods.Disconnect(form, url_, connectionID, machineName_);

            Assert.False((bool)Property(Constants.GlobalProperties.ConnectedID));
            Assert.Equal(Guid.Empty, ((UserInformation)Property(Constants.GlobalProperties.UserInfoID)).ConnectionID);
            int totalCount;
            Assert.Equal("Not connected.", Assert.Throws<Exception>(() => SearchTTD(connectionID, "dia", ComparisonMode.EQUAL, 0, false, out totalCount)).Message);
        }

        [Fact]
        public void AnUpdatedPasswordIsTheOneThatLogsIn()
        {
            Guid connectionID = Connect("guest", "guest").ConnectionID;

            using (var form = new Form())
            {
                Methods.UpdatePassword(form, url_, connectionID, "guest", "guest-2", machineName_);
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }

            Assert.NotEqual(Guid.Empty, Login("guest", "guest-2"));
            Assert.Throws<Exception>(() => Login("guest", "guest"));
        }

        [Fact]
        public void TTDSearchPagesAndComparesNamesByTheMode()
        {
            Guid connectionID = Login("expert", "diamond6");
            int totalCount;

            object[][] firstPage = SearchTTD(connectionID, "A", ComparisonMode.CONTAINS, 0, true, out totalCount);
            Assert.Equal(11, totalCount);
            Assert.Equal(10, firstPage.Length);
            Assert.Equal(new[] { "ssa" }, Column(SearchTTD(connectionID, "A", ComparisonMode.CONTAINS, 10, true, out totalCount), 1));

            Assert.Equal(new[] { "acs" }, Column(SearchTTD(connectionID, "a", ComparisonMode.STARTS_WITH, 0, false, out totalCount), 1));
            Assert.Equal(new[] { "bcu", "fcu", "pcu" }, Column(SearchTTD(connectionID, "cu", ComparisonMode.ENDS_WITH, 0, false, out totalCount), 1));
            Assert.Empty(SearchTTD(connectionID, "DIA", ComparisonMode.EQUAL, 0, false, out totalCount));
            Assert.Equal(new[] { "dia" }, Column(SearchTTD(connectionID, "DIA", ComparisonMode.EQUAL, 0, true, out totalCount), 1));
        }

        [Fact]
        public void CompareOfATransferredFileListsTheTopologiesOfTheTickedIndices()
        {
            Guid connectionID = Login("expert", "diamond6");
            string samplePath = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(StubHost.DefaultDataPath), "sample.nnt");
            var options = new TTDCompareOptions() { CompareTS = true, CompareCS = true, CompareEPS = true, CompareVS = true };
            int totalCount;

            Guid transferID;
            using (var client = new SOAPTTDClient(url_))
                transferID = client.Trnasfer(connectionID, machineName_, samplePath);
            using (var client = new SOAPTTDClient(url_))
                Assert.Equal(new[] { "dia", "dia-c" }, Column(client.Compare(connectionID, transferID, machineName_, options, 0, 10, out totalCount).ToArray(), 1));

            options.CompareCS = options.CompareEPS = options.CompareVS = false;
            using (var client = new SOAPTTDClient(url_))
                Assert.Equal(new[] { "dia", "dia-c", "dia-f", "lon", "ssa" }, Column(client.Compare(connectionID, transferID, machineName_, options, 0, 10, out totalCount).ToArray(), 1));
        }

        [Fact]
        public void IndexesOfTopologiesAndTheirNodes()
        {
            Guid connectionID = Login("expert", "diamond6");
            int totalCount;

            object[][] indexes;
            using (var client = new SOAPTTDClient(url_))
                indexes = client.GetIndex(connectionID, machineName_, new[] { TopologyID(connectionID, "pts") }, 0, 10, out totalCount).ToArray();
            Assert.Equal(new object[] { "pts", "{4^2.8^4}", 2 }, indexes.Single().Skip(1));

            using (var client = new SOAPTTDClient(url_))
            {
                object[][] nodes = client.GetIndexNode(connectionID, machineName_, new[] { (Guid)indexes[0][0] }, 0, 1, out totalCount).ToArray();
                Assert.Equal(2, totalCount);
                Assert.Equal(new object[] { "pts", 1 }, nodes.Single().Skip(1).Take(2));
            }
        }

        [Fact]
        public void OccurrencesOfTopologiesAndTheirRefcodes()
        {
            Guid connectionID = Login("expert", "diamond6");
            int totalCount;

            object[][] occurrences;
            using (var client = new SOAPTTDClient(url_))
                occurrences = client.GetOccurrence(connectionID, machineName_, new[] { TopologyID(connectionID, "dia") }, 0, 10, out totalCount).ToArray();
            Assert.Equal(new[] { "C (diamond)", "Si" }, Column(occurrences, 2));

            using (var client = new SOAPTTDClient(url_))
            {
                object[][] refcodes = client.GetOccurrenceRefcode(connectionID, machineName_, new[] { (Guid)occurrences[1][0] }, 1, 10, out totalCount).ToArray();
                Assert.Equal(2, totalCount);
                Assert.Equal(new[] { "CSUSSD10" }, Column(refcodes, 2));
                Assert.Equal("dia", refcodes[0][1]);
            }
        }

        [Fact]
        public void RelationsOfTopologiesAndTheirRefcodes()
        {
            Guid connectionID = Login("expert", "diamond6");
            int totalCount;

            object[][] relations;
            using (var client = new SOAPTTDClient(url_))
                relations = client.GetRelation(connectionID, machineName_, new[] { TopologyID(connectionID, "dia") }, 0, 10, out totalCount).ToArray();
            Assert.Equal(new[] { "dia", "sod" }, Column(relations, 2));

            using (var client = new SOAPTTDClient(url_))
                Assert.Equal(new[] { "TSPHTA11", "CSUSSD10" }, Column(client.GetRelationRefcode(connectionID, machineName_, new[] { (Guid)relations[1][0] }, 0, 10, out totalCount).ToArray(), 2));
        }

        [Fact]
        public void TTRSearchAndTheRefcodesOfItsRows()
        {
            Guid connectionID = Login("guest", "guest");
            int totalCount;

            object[][] rows;
            using (var client = new SOAPTTRClient(url_))
                rows = client.Search(connectionID, machineName_, "pcu", (int)ComparisonMode.EQUAL, 0, 10, false, out totalCount).ToArray();
            Assert.Equal(new[] { "bcu", "fcu" }, Column(rows, 2));

            using (var client = new SOAPTTRClient(url_))
            {
                object[][] refcodes = client.GetRefcode(connectionID, machineName_, rows.Select(row => (Guid)row[0]).ToArray(), 0, 10, out totalCount).ToArray();
                Assert.Equal(new[] { "HVIUMH08", "YKKAWR05", "HZIRNJ04", "OBLTTZ01" }, Column(refcodes, 2));
                Assert.All(refcodes, refcode => Assert.Equal("pcu", refcode[0]));
            }
        }

        [Fact]
        public void ClientsCallWithoutTheWindowsSynchronizationContext()
        {
            // Mono's HTTP channel would continue on it, on the window's thread that waits for the reply: the call would never return.
            var windowContext = new WindowsFormsSynchronizationContext();
            SynchronizationContext.SetSynchronizationContext(windowContext);
            try
            {
                using (var client = new SOAPTTRClient(url_))
                {
                    Assert.Null(SynchronizationContext.Current);
                    int totalCount;
                    client.Search(Login("guest", "guest"), machineName_, "dia", (int)ComparisonMode.EQUAL, 0, 10, false, out totalCount);
                }
                Assert.Same(windowContext, SynchronizationContext.Current);
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(null);
            }
        }
    }
}
