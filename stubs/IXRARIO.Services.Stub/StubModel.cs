// Stand-in for the IXRARIO remote services (Auth, TTD, TTR): the records of the stub data.
using System;
using System.Collections.Generic;

namespace IXRARIO.Services.Stub
{
    /// <summary>
    /// An account; its password changes through UpdateToken (under the lock of StubData).
    /// </summary>
    internal sealed class Account
    {
        public string Name { get; set; }
        public string Password { get; set; }
        public bool Registered { get; set; }
    }

    internal sealed class Topology
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
        public string TS { get; set; }
        public List<TopologyNode> Nodes { get; } = new List<TopologyNode>();
        public List<Occurrence> Occurrences { get; } = new List<Occurrence>();
        public List<Relation> Relations { get; } = new List<Relation>();
    }

    internal sealed class TopologyNode
    {
        public Guid Id { get; set; }
        public int Order { get; set; }
        public string CS { get; set; }
        public string ES { get; set; }
        public string VS { get; set; }
    }

    internal sealed class Occurrence
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
        public Topology Topology { get; set; }
        public List<OccurrenceRefcode> Refcodes { get; } = new List<OccurrenceRefcode>();
    }

    internal sealed class OccurrenceRefcode
    {
        public string RefCode { get; set; }
        public int Z { get; set; }
        public string Representation { get; set; }
        public double MSRC { get; set; }
    }

    /// <summary>
    /// A relation of a TTD topology (with its occurrence) or a row of TTR (without).
    /// </summary>
    internal sealed class Relation
    {
        public Guid Id { get; set; }
        public string Standard { get; set; }
        public string Cluster { get; set; }
        public string Occurrence { get; set; }
        public List<string> Refcodes { get; } = new List<string>();
    }
}
