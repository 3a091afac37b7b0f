// Stand-in for the IXRARIO remote services (Auth, TTD, TTR): an uploaded topology file and its compare.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using IXRARIO.Platform.Remote;

namespace IXRARIO.Services.Stub
{
    /// <summary>
    /// The indices of an uploaded topology file: a "TS: ..." line, then per node "CS: ...", "EPS: ...", "VS: ...".
    /// Other lines are ignored.
    /// </summary>
    internal sealed class TopologyFile
    {
        private string ts_ = null;
        private readonly List<string> cs_ = new List<string>();
        private readonly List<string> eps_ = new List<string>();
        private readonly List<string> vs_ = new List<string>();

        public static TopologyFile Read(TextReader reader)
        {
            var file = new TopologyFile();
            string line;
            while (!ReferenceEquals(line = reader.ReadLine(), null))
            {
                string value;
                if (TryValue(line, "TS:", out value))
                    file.ts_ = value;
                else if (TryValue(line, "CS:", out value))
                    file.cs_.Add(value);
                else if (TryValue(line, "EPS:", out value))
                    file.eps_.Add(value);
                else if (TryValue(line, "VS:", out value))
                    file.vs_.Add(value);
            }
            if (ReferenceEquals(file.ts_, null))
                throw new StubException("The file has no TS line.");
            return file;
        }

        private static bool TryValue(string line, string key, out string value)
        {
            line = line.Trim();
            value = line.StartsWith(key, StringComparison.Ordinal) ? line.Substring(key.Length).Trim() : null;
            return !ReferenceEquals(value, null);
        }

        /// <summary>
        /// Whether the topology equals this file on each index that the parameters tick.
        /// </summary>
        public bool Matches(Topology topology, TTDCompareRequestParameters parameters)
        {
            return (!parameters.CompareTS || string.Equals(topology.TS, ts_, StringComparison.Ordinal))
                && (!parameters.CompareCS || topology.Nodes.Select(node => node.CS).SequenceEqual(cs_, StringComparer.Ordinal))
                && (!parameters.CompareEPS || topology.Nodes.Select(node => node.ES).SequenceEqual(eps_, StringComparer.Ordinal))
                && (!parameters.CompareVS || topology.Nodes.Select(node => node.VS).SequenceEqual(vs_, StringComparer.Ordinal));
        }
    }
}
