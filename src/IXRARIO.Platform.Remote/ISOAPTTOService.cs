/*
 * Declares the WCF contract for three TTO operations and their message types. Every request and
 * reply wraps its content in ServiceMessage.Parameters. Requests add paging plus either a search
 * pattern or an identifier array, and replies return one page of records with TotalCount.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace IXRARIO.Platform.Remote
{
    /// <summary>
    /// The TTO service: the test passes, their topologies and relations.
    /// </summary>
    [ServiceContract]
    public interface ISOAPTTOService
    {
        /// <summary>
        /// Takes Pattern, Operation, IgnoreCase and the paging fields, and replies with
        /// TopologyData records, each an ID and a Name.
        /// </summary>
        [OperationContract]
        TTOSearchResponse Search(TTOSearchRequest request);

        /// <summary>
        /// Each requested item pairs a TestPass with an Index, and the reply has the same
        /// TopologyData page shape as Search.
        /// </summary>
        [OperationContract]
        TTOTopologyResponse GetTopology(TTOTopologyRequest request);

        [OperationContract]
        TTORelationResponse GetRelation(TTORelationRequest request);
    }

    [DataContract]
    public class TTOSearchRequest : ServiceMessage<SearchRequestParameters>
    {
    }

    [DataContract]
    public class TTOSearchResponse : ServiceMessage<PagedResponseParameters<TopologyData>>
    {
    }

    [DataContract]
    public class TTOTopologyRequestData
    {
        [DataMember]
        public int Index { get; set; }

        [DataMember]
        public string TestPass { get; set; }
    }

    [DataContract]
    public class TTOTopologyRequest : ServiceMessage<RetrieveRequestParameters<TTOTopologyRequestData[]>>
    {
    }

    [DataContract]
    public class TTOTopologyResponse : ServiceMessage<PagedResponseParameters<TopologyData>>
    {
    }

    /// <summary>
    /// Its identifiers are plain strings, unlike the Guid list of the TTR refcode request.
    /// </summary>
    [DataContract]
    public class TTORelationRequest : ServiceMessage<RetrieveRequestParameters<string[]>>
    {
    }

    [DataContract]
    public class TTORelationData
    {
        [DataMember]
        public Guid ID { get; set; }

        [DataMember]
        public string TestPass { get; set; }

        [DataMember]
        public string Standard { get; set; }

        [DataMember]
        public string Cluster { get; set; }
    }

    [DataContract]
    public class TTORelationResponse : ServiceMessage<PagedResponseParameters<TTORelationData>>
    {
    }
}
