/*
 * Drives each Methods call that the program's windows make, with their arguments, against a
 * StubHost running in this process on a loopback port. It checks both the rows handed to the
 * callbacks and the global properties left behind. xUnit builds a new ServicesTests for each test,
 * so every test gets its own URL, host and owner form, and CreateInstance runs again on the
 * property and option holders. Calls go through NoMessageBox or MessageBoxes, which close any
 * modal window the call opens, so a failing call fails the test instead of hanging it. Connect
 * logs in through Methods and reads the connection ID back from the user info property, and the
 * search and retrieve helpers collect their rows in a Result.
 */
using System;
using System.Collections.Generic;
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
    /// Each job of the program through the Methods call that its window makes, with the arguments that the window
    /// passes, against the services' stand-in hosted in this process on a free loopback port.
    /// </summary>
    public class ServicesTests : IDisposable
    {
        private readonly string url_;
        private readonly StubHost host_;
        /// <summary>
        /// Parent control handed to every Methods call; UpdatePassword reports its outcome through
        /// this form's DialogResult.
        /// </summary>
        private readonly Form owner_ = new Form();

        /// <summary>
        /// The host must be listening before any test calls it, and the holders must exist before
        /// Methods or the helpers read their Instance.
        /// </summary>
        public ServicesTests()
        {
            // Port 0 asks the system for any free port, which LocalEndpoint reports only after
            // Start.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            url_ = string.Format("http://127.0.0.1:{0}/", ((IPEndPoint)listener.LocalEndpoint).Port);
            // The listener is stopped so that StubHost can bind the same port.
            listener.Stop();

            host_ = new StubHost(url_);
            Singleton<GlobalPropertiesHolder, IGlobalPropertyCollection, IGlobalPropertyCollection>.CreateInstance(new GlobalPropertyCollection());
            Singleton<SettingOptionsHolder, SettingOptions>.CreateInstance();
            Singleton<TTDSearchOptionsHolder, TTDSearchOptions>.CreateInstance();
            Singleton<TTDCompareOptionsHolder, TTDCompareOptions>.CreateInstance();
            Singleton<TTRSearchOptionsHolder, TTRSearchOptions>.CreateInstance();
        }

        /// <summary>
        /// The owner form is disposed before the host is shut down.
        /// </summary>
        public void Dispose()
        {
            owner_.Dispose();
            host_.Dispose();
        }

        /// <summary>
        /// Runs call; a MessageBox that it opens would wait for a click: it is closed, and its caption returned.
        /// </summary>
        private static List<string> MessageBoxes(Action call)
        {
            // Collects one caption per modal window closed, in the order the ticks find them.
            var captions = new List<string>();
            using (var timer = new System.Windows.Forms.Timer() { Interval = 100 })
            {
                // A System.Windows.Forms.Timer ticks on this thread, so the handler runs only
                // while a message loop pumps, such as the one a modal window runs inside call;
                // ToList copies the matches first, because closing a form changes
                // Application.OpenForms.
                timer.Tick += (sender, args) => Application.OpenForms.Cast<Form>().Where(form => form.Modal).ToList()
                                                           .ForEach(form => { captions.Add(form.Text); form.Close(); });
                timer.Start();
                // Runs synchronously; when it returns, the using block disposes the timer, so no
                // tick fires after the call.
                call();
            }
            return captions;
        }

        /// <summary>
        /// Runs call; the test fails with the caption of a MessageBox that it opens.
        /// </summary>
        private static void NoMessageBox(Action call)
        {
            Assert.Empty(MessageBoxes(call));
        }

        /// <summary>
        /// Reads the current Value stored under propertyID in the global property collection;
        /// callers cast it to the type they expect.
        /// </summary>
        private static object Property(Guid propertyID)
        {
            return GlobalPropertiesHolder.Instance[propertyID].Value;
        }

        private static string ServiceURL
        {
            get { return SettingOptionsHolder.Instance.ServiceURL; }
        }

        /// <summary>
        /// Passes url_ instead of ServiceURL, so the test that follows can check that Connect
        /// stored the address in the settings.
        /// </summary>
        private Guid Connect(string account, string password)
        {
            NoMessageBox(() => Methods.Connect(owner_, url_, account, password, Environment.MachineName));
            // The ID comes from the user info that Connect leaves in the global properties; after
            // a failed login NoMessageBox has already failed the test.
            return ((UserInformation)Property(Constants.GlobalProperties.UserInfoID)).ConnectionID;
        }

        /// <summary>
        /// Logs in directly through SOAPAuthClient, skipping Methods and the global properties, so
        /// a refused login surfaces as an exception rather than a message box.
        /// </summary>
        private Guid Login(string account, string password)
        {
            bool registered;
            // Account and password are sent as MD5 hashes of their ASCII bytes, and the registered
            // flag is discarded.
            using (var client = new SOAPAuthClient(url_))
                return client.Login(Methods.GetStringMD5Hash(Encoding.ASCII, account), Methods.GetStringMD5Hash(Encoding.ASCII, password), Environment.MachineName, new Version(1, 0), out registered);
        }

        /// <summary>
        /// Proves a connection is over: a search made with its ID must throw an Exception whose
        /// message is exactly "Not connected.".
        /// </summary>
        private static void AssertNotConnected(Guid connectionID)
        {
            int totalCount;
            // xUnit's Assert.Throws matches the exact type, so a subclass of Exception would fail
            // this check.
            using (var client = new SOAPTTDClient(ServiceURL))
                Assert.Equal("Not connected.", Assert.Throws<Exception>(() => client.Search(connectionID, Environment.MachineName, "dia", (int)ComparisonMode.EQUAL, 0, 10, false, out totalCount)).Message);
        }

        /// <summary>
        /// Keeps what a Methods call hands its callback: the total count and the rows.
        /// </summary>
        private sealed class Result
        {
            /// <summary>
            /// Stays -1 when the callback never runs, so a call that never delivered a result is
            /// distinguishable from one that found 0 rows.
            /// </summary>
            public int TotalCount = -1;
            public object[][] Rows;

            public void Keep(int totalCount, IEnumerable<object[]> rows)
            {
                TotalCount = totalCount;
                // Copies the rows at once, because the enumerable handed to the callback may be
                // lazy.
                Rows = rows.ToArray();
            }

            public string[] Column(int index)
            {
                // Convert.ToString turns a null cell into an empty string.
                return Rows.Select(row => Convert.ToString(row[index])).ToArray();
            }

            public Guid[] IDs()
            {
                // Column 0 of every row holds an ID; a cell that is not a GUID makes Guid.Parse
                // throw FormatException.
                return Rows.Select(row => Guid.Parse(Convert.ToString(row[0]))).ToArray();
            }
        }

        private Result SearchTTD(Guid connectionID, string pattern)
        {
            TTDSearchOptions options = TTDSearchOptionsHolder.Instance;
            var result = new Result();
            // Always asks for the first page (offset 0) and takes mode, row limit and case
            // handling from the shared TTDSearchOptions, so tests steer it by changing those
            // options first.
            NoMessageBox(() => Methods.SearchTTD(owner_, ServiceURL, connectionID, Environment.MachineName, pattern, Convert.ToInt32(options.SearchMode), 0, options.SearchResultLimit, options.IgnoreCase, result.Keep));
            return result;
        }

        /// <summary>
        /// method is one of the Methods retrieve calls, all of which share this parameter list, so
        /// a test passes the method group and its input IDs.
        /// </summary>
        private Result Retrieve(Action<Control, string, Guid, string, Guid[], int, int, Action<int, IEnumerable<object[]>>> method, Guid connectionID, Guid[] inputData)
        {
            TTDSearchOptions options = TTDSearchOptionsHolder.Instance;
            var result = new Result();
            NoMessageBox(() => method(owner_, ServiceURL, connectionID, Environment.MachineName, inputData, options.RetrieveResultOffset, options.RetrieveResultLimit, result.Keep));
            return result;
        }

        private Guid[] Topologies(Guid connectionID, string name)
        {
            // Overwrites the shared SearchMode, so later searches in the same test also use EQUAL
            // until a test changes it.
            TTDSearchOptionsHolder.Instance.SearchMode = ComparisonMode.EQUAL;
            return SearchTTD(connectionID, name).IDs();
        }

        [Fact]
        public void ConnectSetsConnectedAndTheUserInfo()
        {
            Connect("expert", "diamond6");
            var expert = (UserInformation)Property(Constants.GlobalProperties.UserInfoID);

            Assert.True((bool)Property(Constants.GlobalProperties.ConnectedID));
            Assert.Equal("expert", expert.Name);
            Assert.True(expert.UserRegistered);
            Assert.NotEqual(Guid.Empty, expert.ConnectionID);
            Assert.Equal(url_, ServiceURL);

            // A second Connect replaces the user info: as guest, UserRegistered is false.
            Connect("guest", "guest");
            Assert.False(((UserInformation)Property(Constants.GlobalProperties.UserInfoID)).UserRegistered);
        }

        [Fact]
        public void AWrongPasswordIsRefusedWithTheServicesError()
        {
            // The services' refusal reaches the caller as a plain Exception carrying the service's
            // message.
            Exception error = Assert.Throws<Exception>(() => Login("expert", "diamond"));
            Assert.Equal("Wrong account or password.", error.Message);
        }

        [Fact]
        public void DisconnectEndsTheConnection()
        {
            Guid connectionID = Connect("expert", "diamond6");

            // Disconnect must clear both the Connected flag and the connection ID in the user
            // info, and also end the session on the service.
            NoMessageBox(() => Methods.Disconnect(owner_, ServiceURL, connectionID, Environment.MachineName));

            Assert.False((bool)Property(Constants.GlobalProperties.ConnectedID));
            Assert.Equal(Guid.Empty, ((UserInformation)Property(Constants.GlobalProperties.UserInfoID)).ConnectionID);
            AssertNotConnected(connectionID);
        }

        [Fact]
        public void ExitWhileConnectedLogsOutAndCloses()
        {
            // A real MainForm is shown so that its closing path, not Methods alone, is what ends
            // the connection.
            var form = new MainForm();
            form.Show();
            Guid connectionID = Connect("expert", "diamond6");

            NoMessageBox(() =>
            {
                form.Close();
                // Pumps messages for at most 100 × 50 ms, about 5 seconds, so the close can run
                // its logout and dispose; the loop stops early once the form is disposed.
                for (int wait = 0; !form.IsDisposed && wait < 100; wait++)
                {
                    Application.DoEvents();
                    Thread.Sleep(50);
                }
            });

            Assert.True(form.IsDisposed);
            AssertNotConnected(connectionID);
        }

        [Fact]
        public void AnUpdatedPasswordIsTheOneThatLogsIn()
        {
            // Runs as guest so that changing the password of the expert account used by the other
            // tests is avoided.
            Guid connectionID = Connect("guest", "guest");

            NoMessageBox(() => Methods.UpdatePassword(owner_, ServiceURL, connectionID, "guest", "guest-2", Environment.MachineName));
            Assert.Equal(DialogResult.OK, owner_.DialogResult);

            // The new password must log in and the old one must be refused.
            Assert.NotEqual(Guid.Empty, Connect("guest", "guest-2"));
            Assert.Throws<Exception>(() => Login("guest", "guest"));
        }

        [Fact]
        public void TTDSearchFindsTheNamesByTheOptions()
        {
            Guid connectionID = Connect("expert", "diamond6");
            TTDSearchOptions options = TTDSearchOptionsHolder.Instance;
            options.SearchMode = ComparisonMode.CONTAINS;
            options.IgnoreCase = true;

            // With CONTAINS and IgnoreCase, "A" matches 11 names, and TotalCount counts all of
            // them.
            Result result = SearchTTD(connectionID, "A");
            Assert.Equal(11, result.TotalCount);
            // Only one page comes back: the row count equals SearchResultLimit, not TotalCount.
            Assert.Equal(options.SearchResultLimit, result.Rows.Length);

            options.IgnoreCase = false;
            // With the same pattern matched case-sensitively, no name matches.
            Assert.Equal(0, SearchTTD(connectionID, "A").TotalCount);
        }

        [Fact]
        public void CompareOfATransferredFileListsTheTopologiesOfTheTickedIndices()
        {
            Guid connectionID = Connect("expert", "diamond6");
            string samplePath = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(StubHost.DefaultDataPath), "sample.nnt");
            TTDCompareOptions options = TTDCompareOptionsHolder.Instance;
            options.CompareTS = options.CompareCS = options.CompareEPS = options.CompareVS = true;

            Guid transferID = Guid.Empty;
            var compared = new Result();
            // The transfer callback keeps the ID of the uploaded file, which the next compare
            // reuses without sending the file again.
            NoMessageBox(() => Methods.TransferAndCompareTTD(owner_, ServiceURL, connectionID, Environment.MachineName, samplePath, options, 0, options.CompareResultLimit, id => transferID = id, compared.Keep));
            Assert.NotEqual(Guid.Empty, transferID);
            // Column 1 of each compare row holds the topology name.
            Assert.Equal(new[] { "dia", "dia-c" }, compared.Column(1));

            // The next page, or other indices, compare the kept transfer, at the service that they are given.
            options.CompareCS = options.CompareEPS = options.CompareVS = false;
            SettingOptionsHolder.Instance.ServiceURL = url_ + "elsewhere/";
            NoMessageBox(() => Methods.CompareTTD(owner_, url_, connectionID, transferID, Environment.MachineName, options, 0, options.CompareResultLimit, compared.Keep));
            // With only CompareTS ticked, fewer indices are compared, so more topologies match:
            // five instead of two.
            Assert.Equal(new[] { "dia", "dia-c", "dia-f", "lon", "ssa" }, compared.Column(1));
        }

        [Fact]
        public void IndexesOfTopologiesAndTheirNodes()
        {
            Guid connectionID = Connect("expert", "diamond6");

            // A search for "pts" finds a single topology, whose index row is checked after its ID
            // column.
            Result indexes = Retrieve(Methods.IndexTTD, connectionID, Topologies(connectionID, "pts"));
            Assert.Equal(new object[] { "pts", "{4^2.8^4}", 2 }, indexes.Rows.Single().Skip(1));

            // Node retrieval takes the IDs of the index rows, not those of the topologies.
            Result nodes = Retrieve(Methods.IndexNodeTTD, connectionID, indexes.IDs());
            Assert.Equal(2, nodes.TotalCount);
            Assert.Equal(new object[] { "pts", 1 }, nodes.Rows[0].Skip(1).Take(2));

            TTDSearchOptions options = TTDSearchOptionsHolder.Instance;
            // Opens the window directly, without showing it, to call its AddContent as the
            // retrieve callback.
            using (var form = new TTDIndexesFormEx(connectionID, true, indexes.IDs(), options.RetrieveResultOffset, options.RetrieveResultLimit))
            {
                // Each page keeps the grid's header style, and so its one bold font.
                var grid = (DataGridView)form.Controls.Find("indexDataGridView", true).Single();
                form.AddContent(indexes.TotalCount, indexes.Rows);
                System.Drawing.Font headerFont = grid.TopLeftHeaderCell.Style.Font;
                // The second AddContent stands for a later page of the same window.
                form.AddContent(indexes.TotalCount, indexes.Rows);
                Assert.Same(headerFont, grid.TopLeftHeaderCell.Style.Font);

                // A service error is shown, as for the other retrieves.
                Assert.Equal(new[] { "TTD Index(es) error" }, MessageBoxes(() => Methods.IndexTTD(form, ServiceURL, Guid.NewGuid(), Environment.MachineName, indexes.IDs(), options.RetrieveResultOffset, options.RetrieveResultLimit, form.AddContent)));
            }
        }

        [Fact]
        public void OccurrencesOfTopologiesAndTheirRefcodes()
        {
            Guid connectionID = Connect("expert", "diamond6");

            // Occurrence rows hold a name in column 2; the refcode retrieve below skips the first
            // occurrence and asks only for the second.
            Result occurrences = Retrieve(Methods.OccurrenceTTD, connectionID, Topologies(connectionID, "dia"));
            Assert.Equal(new[] { "C (diamond)", "Si" }, occurrences.Column(2));

            Result refcodes = Retrieve(Methods.OccurrenceRefcodeTTD, connectionID, occurrences.IDs().Skip(1).ToArray());
            Assert.Equal(new[] { "TSPHTA11", "CSUSSD10" }, refcodes.Column(2));
            // Each refcode row also carries the topology name in column 1.
            Assert.Equal("dia", refcodes.Rows[0][1]);
        }

        [Fact]
        public void RelationsOfTopologiesAndTheirRefcodes()
        {
            Guid connectionID = Connect("expert", "diamond6");

            // Relation rows of "dia" list the related topology names in column 2, "dia" itself
            // first.
            Result relations = Retrieve(Methods.RelationTTD, connectionID, Topologies(connectionID, "dia"));
            Assert.Equal(new[] { "dia", "sod" }, relations.Column(2));

            // Only the second relation's ID is passed, so its refcodes are the ones checked.
            Assert.Equal(new[] { "TSPHTA11", "CSUSSD10" }, Retrieve(Methods.RelationRefcodeTTD, connectionID, relations.IDs().Skip(1).ToArray()).Column(2));
        }

        [Fact]
        public void TTRSearchAndTheRefcodesOfItsRows()
        {
            // The TTR calls are made as guest, with the search and retrieve options taken from
            // TTRSearchOptions.
            Guid connectionID = Connect("guest", "guest");
            TTRSearchOptions options = TTRSearchOptionsHolder.Instance;
            options.SearchMode = ComparisonMode.EQUAL;

            var rows = new Result();
            NoMessageBox(() => Methods.SearchTTR(owner_, ServiceURL, connectionID, Environment.MachineName, "pcu", Convert.ToInt32(options.SearchMode), 0, options.SearchResultLimit, options.IgnoreCase, rows.Keep));
            // Searching "pcu" with EQUAL returns rows whose column 2 holds "bcu" and "fcu".
            Assert.Equal(new[] { "bcu", "fcu" }, rows.Column(2));

            var refcodes = new Result();
            NoMessageBox(() => Methods.RefcodeTTR(owner_, ServiceURL, connectionID, Environment.MachineName, rows.IDs(), options.RetrieveResultOffset, options.RetrieveResultLimit, refcodes.Keep));
            Assert.Equal(new[] { "HVIUMH08", "YKKAWR05", "HZIRNJ04", "OBLTTZ01" }, refcodes.Column(2));
            // Every refcode row names, in column 0, the TTR it was retrieved from.
            Assert.All(refcodes.Rows, refcode => Assert.Equal("pcu", refcode[0]));
        }

        [Fact]
        public void CopyPutsTheSelectedRowsOfARetrieveWindowOnTheClipboard()
        {
            Guid connectionID = Connect("expert", "diamond6");
            // The window is filled through the same Methods call and callback as in the program,
            // and then all of its rows are selected before copying.
            Guid[] topologies = Topologies(connectionID, "dia");
            TTDSearchOptions options = TTDSearchOptionsHolder.Instance;

            using (var form = new TTDOccurrenceForm(connectionID, true, topologies, options.RetrieveResultOffset, options.RetrieveResultLimit))
            {
                NoMessageBox(() => Methods.OccurrenceTTD(form, ServiceURL, connectionID, Environment.MachineName, topologies, options.RetrieveResultOffset, options.RetrieveResultLimit, form.AddContent));
                form.Show();
                var grid = (DataGridView)form.Controls.Find("occurrenceDataGridView", true).Single();
                grid.SelectAll();

                Methods.CopyClipboardContent(grid);

                string text = Clipboard.GetText();
                Assert.Contains("C (diamond)", text);
                Assert.Contains("Si", text);
            }
        }

        [Fact]
        public void ClientsCallWithoutTheWindowsSynchronizationContext()
        {
            // Mono's HTTP channel would continue on it, on the window's thread that waits for the reply: the call would never return.
            var windowContext = new WindowsFormsSynchronizationContext();
            // The client is created on a thread that has the Windows Forms context, as a window's
            // thread would.
            SynchronizationContext.SetSynchronizationContext(windowContext);
            try
            {
                using (var client = new SOAPTTRClient(url_))
                {
                    // Constructing the client has cleared the context for the duration of its
                    // calls.
                    Assert.Null(SynchronizationContext.Current);
                    int totalCount;
                    client.Search(Login("guest", "guest"), Environment.MachineName, "dia", (int)ComparisonMode.EQUAL, 0, 10, false, out totalCount);
                }
                // Disposing the client puts back the context that was current before it.
                Assert.Same(windowContext, SynchronizationContext.Current);
            }
            finally
            {
                // Clears the context so that later tests on this thread do not run with it.
                SynchronizationContext.SetSynchronizationContext(null);
            }
        }
    }
}
