// Stand-in for the IXRARIO remote services (Auth, TTD, TTR): the data and connections shared by the services.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Linq;

using IXRARIO.Platform.Remote;

namespace IXRARIO.Services.Stub
{
    /// <summary>
    /// An error that the services answer with Success false and its message as Error.
    /// </summary>
    internal sealed class StubException : Exception
    {
        public StubException(string message)
            : base(message)
        {
        }
    }

    /// <summary>
    /// The data file read once, plus what changes while the host runs (passwords, connections, transfers).
    /// </summary>
    internal sealed class StubData
    {
        private readonly object lock_ = new object();
        private readonly List<Account> accounts_ = new List<Account>();
        private readonly Dictionary<Guid, Account> connections_ = new Dictionary<Guid, Account>();
        private readonly Dictionary<Guid, TopologyFile> transfers_ = new Dictionary<Guid, TopologyFile>();

        public List<Topology> Topologies { get; } = new List<Topology>();
        public Dictionary<Guid, Topology> TopologiesById { get; } = new Dictionary<Guid, Topology>();
        public Dictionary<Guid, Occurrence> OccurrencesById { get; } = new Dictionary<Guid, Occurrence>();
        public Dictionary<Guid, Relation> RelationsById { get; } = new Dictionary<Guid, Relation>();
        public List<Relation> TTRRelations { get; } = new List<Relation>();
        public Dictionary<Guid, Relation> TTRRelationsById { get; } = new Dictionary<Guid, Relation>();

        #region Loading

        public static StubData Load(string path)
        {
            XElement root = XDocument.Load(path).Root;
            var data = new StubData();
            foreach (XElement element in root.Element("accounts").Elements("account"))
            {
                data.accounts_.Add(new Account
                {
                    Name = (string)element.Attribute("name"),
                    Password = (string)element.Attribute("password"),
                    Registered = (bool)element.Attribute("registered")
                });
            }
            foreach (XElement element in root.Element("ttd").Elements("topology"))
                data.AddTopology(element);
            foreach (XElement element in root.Element("ttr").Elements("relation"))
            {
                Relation relation = ReadRelation(element);
                data.TTRRelations.Add(relation);
                data.TTRRelationsById.Add(relation.Id, relation);
            }
            data.Topologies.Sort((x, y) => string.CompareOrdinal(x.Name, y.Name));
            return data;
        }

        private void AddTopology(XElement element)
        {
            var topology = new Topology
            {
                Id = (Guid)element.Attribute("id"),
                Name = (string)element.Attribute("name"),
                TS = (string)element.Attribute("ts")
            };
            topology.Nodes.AddRange(element.Elements("node")
                                           .Select(node => new TopologyNode
                                           {
                                               Id = (Guid)node.Attribute("id"),
                                               Order = (int)node.Attribute("order"),
                                               CS = (string)node.Attribute("cs"),
                                               ES = (string)node.Attribute("es"),
                                               VS = (string)node.Attribute("vs")
                                           })
                                           .OrderBy(node => node.Order));
            foreach (XElement child in element.Elements("occurrence"))
            {
                var occurrence = new Occurrence
                {
                    Id = (Guid)child.Attribute("id"),
                    Name = (string)child.Attribute("name"),
                    Topology = topology
                };
                occurrence.Refcodes.AddRange(child.Elements("refcode")
                                                  .Select(refcode => new OccurrenceRefcode
                                                  {
                                                      RefCode = (string)refcode.Attribute("code"),
                                                      Z = (int)refcode.Attribute("z"),
                                                      Representation = (string)refcode.Attribute("rep"),
                                                      MSRC = double.Parse((string)refcode.Attribute("msrc"), CultureInfo.InvariantCulture)
                                                  }));
                topology.Occurrences.Add(occurrence);
                OccurrencesById.Add(occurrence.Id, occurrence);
            }
            foreach (XElement child in element.Elements("relation"))
            {
                Relation relation = ReadRelation(child);
                topology.Relations.Add(relation);
                RelationsById.Add(relation.Id, relation);
            }
            Topologies.Add(topology);
            TopologiesById.Add(topology.Id, topology);
        }

        private static Relation ReadRelation(XElement element)
        {
            var relation = new Relation
            {
                Id = (Guid)element.Attribute("id"),
                Standard = (string)element.Attribute("standard"),
                Cluster = (string)element.Attribute("cluster"),
                Occurrence = (string)element.Attribute("occurrence")
            };
            relation.Refcodes.AddRange(((string)element.Attribute("refcodes") ?? string.Empty)
                                           .Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
            return relation;
        }

        #endregion

        #region Accounts and connections

        /// <summary>
        /// Whether hash is the MD5 hash of the ASCII text, written as a Guid, as the client sends account and password.
        /// </summary>
        private static bool HashEquals(string hash, string text)
        {
            using (MD5 md5 = MD5.Create())
                return !ReferenceEquals(hash, null)
                    && string.Equals(hash, new Guid(md5.ComputeHash(Encoding.ASCII.GetBytes(text))).ToString(), StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Opens a connection of the account whose name and password have the MD5 forms accountHash and tokenHash.
        /// </summary>
        public bool TryConnect(string accountHash, string tokenHash, out Guid connectionID, out bool registered)
        {
            lock (lock_)
            {
                Account account = accounts_.FirstOrDefault(a => HashEquals(accountHash, a.Name) && HashEquals(tokenHash, a.Password));
                connectionID = Guid.Empty;
                registered = false;
                if (ReferenceEquals(account, null))
                    return false;
                connectionID = Guid.NewGuid();
                registered = account.Registered;
                connections_.Add(connectionID, account);
                return true;
            }
        }

        public void Disconnect(Guid connectionID)
        {
            lock (lock_)
            {
                if (!connections_.Remove(connectionID))
                    throw new StubException("Not connected.");
            }
        }

        public void CheckConnection(Guid connectionID)
        {
            lock (lock_)
            {
                if (!connections_.ContainsKey(connectionID))
                    throw new StubException("Not connected.");
            }
        }

        /// <summary>
        /// Changes the password of the connection's account, if currentTokenHash is the MD5 form of its password.
        /// </summary>
        public void UpdatePassword(Guid connectionID, string currentTokenHash, string newPassword)
        {
            lock (lock_)
            {
                Account account;
                if (!connections_.TryGetValue(connectionID, out account))
                    throw new StubException("Not connected.");
                if (!HashEquals(currentTokenHash, account.Password))
                    throw new StubException("Wrong current password.");
                account.Password = newPassword;
            }
        }

        #endregion

        #region Transfers

        public Guid AddTransfer(TopologyFile file)
        {
            lock (lock_)
            {
                Guid transferID = Guid.NewGuid();
                transfers_.Add(transferID, file);
                return transferID;
            }
        }

        public TopologyFile FindTransfer(Guid transferID)
        {
            lock (lock_)
            {
                TopologyFile file;
                if (!transfers_.TryGetValue(transferID, out file))
                    throw new StubException("Unknown transfer.");
                return file;
            }
        }

        #endregion

        #region Answers: connection check, paging, search, retrieve by identifiers

        /// <summary>
        /// Answers with body() for a live connection; a StubException becomes Success false with its message.
        /// </summary>
        public TResult Answer<TResult>(ServiceRequestParameters parameters, Func<TResult> body)
            where TResult : ServiceResponseParameters, new()
        {
            try
            {
                if (ReferenceEquals(parameters, null))
                    throw new StubException("No parameters.");
                CheckConnection(parameters.ConnectionID);
                TResult result = body();
                result.Success = true;
                return result;
            }
            catch (StubException e)
            {
                return new TResult { Error = e.Message };
            }
        }

        /// <summary>
        /// Answers one page of query(parameters): all of them counted, ResultLimit of them from ResultOffset returned.
        /// </summary>
        public PagedResponseParameters<TData> Page<TParameters, TData>(TParameters parameters, Func<TParameters, IEnumerable<TData>> query)
            where TParameters : PagedRequestParameters
        {
            return Answer(parameters, () =>
            {
                List<TData> results = query(parameters).ToList();
                return new PagedResponseParameters<TData>
                {
                    TotalCount = results.Count,
                    DataCollection = results.Skip(parameters.ResultOffset).Take(parameters.ResultLimit).ToArray()
                };
            });
        }

        /// <summary>
        /// The items whose name matches the pattern by the operation (1 Equal, 2 Contains, 3 StartsWith, 4 EndsWith), by name.
        /// </summary>
        public static IEnumerable<T> Search<T>(IEnumerable<T> items, Func<T, string> name, SearchRequestParameters parameters)
        {
            string pattern = parameters.Pattern ?? string.Empty;
            StringComparison comparison = parameters.IgnoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;
            Func<string, bool> matches;
            switch (parameters.Operation)
            {
                case 1:
                    matches = text => string.Equals(text, pattern, comparison);
                    break;
                case 2:
                    matches = text => text.IndexOf(pattern, comparison) >= 0;
                    break;
                case 3:
                    matches = text => text.StartsWith(pattern, comparison);
                    break;
                case 4:
                    matches = text => text.EndsWith(pattern, comparison);
                    break;
                default:
                    throw new StubException(string.Format("Unknown search operation {0}.", parameters.Operation));
            }
            return items.Where(item => matches(name(item))).OrderBy(name, StringComparer.Ordinal);
        }

        /// <summary>
        /// The items of the identifiers, in the order asked, each once; unknown identifiers are left out.
        /// </summary>
        public static IEnumerable<T> ByIds<T>(IEnumerable<Guid> ids, IDictionary<Guid, T> items)
        {
            return (ids ?? Enumerable.Empty<Guid>()).Distinct()
                                                    .Where(items.ContainsKey)
                                                    .Select(id => items[id]);
        }

        #endregion
    }
}
