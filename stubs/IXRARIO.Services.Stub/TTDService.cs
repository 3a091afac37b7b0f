// Stand-in for the IXRARIO remote services (Auth, TTD, TTR): the TTD service.
using System.IO;
using System.Linq;
using System.ServiceModel;

using IXRARIO.Platform.Remote;

namespace IXRARIO.Services.Stub
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    internal sealed class TTDService : ISOAPTTDService
    {
        private readonly StubData data_;

        public TTDService(StubData data)
        {
            data_ = data;
        }

        private static TopologyData ToData(Topology topology)
        {
            return new TopologyData { ID = topology.Id, Name = topology.Name };
        }

        public TTDTransferResponse Transfer(TTDTransferRequest request)
        {
            using (Stream fileData = request.FileData)
            {
                return new TTDTransferResponse
                {
                    Parameters = data_.Answer(request.Parameters, () =>
                    {
                        if (ReferenceEquals(fileData, null))
                            throw new StubException("No file.");
                        using (var reader = new StreamReader(fileData))
                            return new TTDTransferResponseParameters { TransferID = data_.AddTransfer(TopologyFile.Read(reader)).ToString() };
                    })
                };
            }
        }

        public TTDSearchResponse Search(TTDSearchRequest request)
        {
            return new TTDSearchResponse
            {
                Parameters = data_.Page(request.Parameters, parameters =>
                    StubData.Search(data_.Topologies, topology => topology.Name, parameters).Select(ToData))
            };
        }

        public TTDCompareResponse Compare(TTDCompareRequest request)
        {
            return new TTDCompareResponse
            {
                Parameters = data_.Page(request.Parameters, parameters =>
                {
                    TopologyFile file = data_.FindTransfer(parameters.TransferID);
                    return data_.Topologies.Where(topology => file.Matches(topology, parameters)).Select(ToData);
                })
            };
        }

        public TTDOccurrenceResponse GetOccurrence(TTDOccurrenceRequest request)
        {
            return new TTDOccurrenceResponse
            {
                Parameters = data_.Page(request.Parameters, parameters =>
                    from topology in StubData.ByIds(parameters.DataCollection, data_.TopologiesById)
                    from occurrence in topology.Occurrences
                    select new TTDOccurrenceData { TTDID = occurrence.Id, TTDName = topology.Name, Occurrence = occurrence.Name })
            };
        }

        public TTDOccurrenceRefcodeResponse GetOccurrenceRefcode(TTDOccurrenceRefcodeRequest request)
        {
            return new TTDOccurrenceRefcodeResponse
            {
                Parameters = data_.Page(request.Parameters, parameters =>
                    from occurrence in StubData.ByIds(parameters.DataCollection, data_.OccurrencesById)
                    from refcode in occurrence.Refcodes
                    select new TTDOccurrenceRefcodeData
                    {
                        TTDID = occurrence.Id,
                        TTDName = occurrence.Topology.Name,
                        RefCode = refcode.RefCode,
                        ZFWC = refcode.Z,
                        RepName = refcode.Representation,
                        MSRC = refcode.MSRC
                    })
            };
        }

        public TTDRelationResponse GetRelation(TTDRelationRequest request)
        {
            return new TTDRelationResponse
            {
                Parameters = data_.Page(request.Parameters, parameters =>
                    from topology in StubData.ByIds(parameters.DataCollection, data_.TopologiesById)
                    from relation in topology.Relations
                    select new TTDRelationData
                    {
                        ID = relation.Id,
                        StandName = relation.Standard,
                        ClustName = relation.Cluster,
                        Occurrence = relation.Occurrence
                    })
            };
        }

        public TTDRelationRefcodeResponse GetRelationRefcode(TTDRelationRefcodeRequest request)
        {
            return new TTDRelationRefcodeResponse
            {
                Parameters = data_.Page(request.Parameters, parameters =>
                    from relation in StubData.ByIds(parameters.DataCollection, data_.RelationsById)
                    from refcode in relation.Refcodes
                    select new TTDRelationRefcodeData { StandName = relation.Standard, ClustName = relation.Cluster, RefCode = refcode })
            };
        }

        public TTDIndexResponse GetIndex(TTDIndexRequest request)
        {
            return new TTDIndexResponse
            {
                Parameters = data_.Page(request.Parameters, parameters =>
                    from topology in StubData.ByIds(parameters.DataCollection, data_.TopologiesById)
                    select new TTDIndexData { ID = topology.Id, Name = topology.Name, TS = topology.TS, NodeCount = topology.Nodes.Count })
            };
        }

        public TTDIndexNodeResponse GetIndexNode(TTDIndexNodeRequest request)
        {
            return new TTDIndexNodeResponse
            {
                Parameters = data_.Page(request.Parameters, parameters =>
                    from topology in StubData.ByIds(parameters.DataCollection, data_.TopologiesById)
                    from node in topology.Nodes
                    select new TTDIndexNodeData
                    {
                        NodeID = node.Id,
                        TTDName = topology.Name,
                        NodeOrder = node.Order,
                        NodeCS = node.CS,
                        NodeES = node.ES,
                        NodeVS = node.VS
                    })
            };
        }
    }
}
