// Stand-in for the IXRARIO remote services (Auth, TTD, TTR): the hosts of the services at <base URL>Auth/SOAP, TTD/SOAP, TTR/SOAP.
using System;
using System.Collections.Generic;
using System.IO;
using System.ServiceModel;

using IXRARIO.Platform.Remote;

namespace IXRARIO.Services.Stub
{
    /// <summary>
    /// Opens one ServiceHost per service (basicHttpBinding; TTD streamed) on a base URL, sharing one data and
    /// connection state read from the data file; closes them when disposed.
    /// </summary>
    public sealed class StubHost : IDisposable
    {
        public const string DataFileName = "stub-data.xml";

        /// <summary>The largest message accepted, e.g. an uploaded topology file.</summary>
        public const long MaxReceivedMessageSize = 1048576;

        private readonly List<ServiceHost> hosts_ = new List<ServiceHost>();

        /// <summary>Opens the services on baseUrl (e.g. http://127.0.0.1:8731/) with the data of DefaultDataPath.</summary>
        public StubHost(string baseUrl)
            : this(baseUrl, DefaultDataPath)
        {
        }

        /// <summary>Opens the services on baseUrl (e.g. http://127.0.0.1:8731/) with the data of dataPath.</summary>
        public StubHost(string baseUrl, string dataPath)
        {
            if (ReferenceEquals(baseUrl, null))
                throw new ArgumentNullException("baseUrl");
            BaseAddress = new Uri(baseUrl.EndsWith("/", StringComparison.Ordinal) ? baseUrl : baseUrl + "/");
            AuthAddress = new Uri(BaseAddress, "Auth/SOAP");
            TTDAddress = new Uri(BaseAddress, "TTD/SOAP");
            TTRAddress = new Uri(BaseAddress, "TTR/SOAP");

            StubData data = StubData.Load(dataPath);
            try
            {
                Open(new AuthService(data), typeof(ISOAPAuthService), AuthAddress, CreateBinding(TransferMode.Buffered));
                Open(new TTDService(data), typeof(ISOAPTTDService), TTDAddress, CreateBinding(TransferMode.Streamed));
                Open(new TTRService(data), typeof(ISOAPTTRService), TTRAddress, CreateBinding(TransferMode.Buffered));
            }
            catch
            {
                Dispose();
                throw;
            }
        }

        /// <summary>stub-data.xml beside this assembly (where it was built or copied to, even when a test runner shadow-copies it).</summary>
        public static string DefaultDataPath
        {
            get { return Path.Combine(Path.GetDirectoryName(new Uri(typeof(StubHost).Assembly.CodeBase).LocalPath), DataFileName); }
        }

        public Uri BaseAddress { get; }
        public Uri AuthAddress { get; }
        public Uri TTDAddress { get; }
        public Uri TTRAddress { get; }

        private static BasicHttpBinding CreateBinding(TransferMode transferMode)
        {
            return new BasicHttpBinding { TransferMode = transferMode, MaxReceivedMessageSize = MaxReceivedMessageSize };
        }

        private void Open(object service, Type contract, Uri address, BasicHttpBinding binding)
        {
            var host = new ServiceHost(service, address);
            hosts_.Add(host);
            host.AddServiceEndpoint(contract, binding, string.Empty);
            host.Open();
        }

        public void Dispose()
        {
            foreach (ServiceHost host in hosts_)
            {
                try
                {
                    if (host.State == CommunicationState.Opened)
                        host.Close();
                    else
                        host.Abort();
                }
                catch (Exception)
                {
                    host.Abort();
                }
            }
            hosts_.Clear();
        }
    }
}
