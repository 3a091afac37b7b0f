/*
 * Declares the WCF contract of the TTD service and its messages. Transfer streams a topology file
 * and returns a transfer ID, which a Compare request then names together with flags for what to
 * compare. Search and Compare return paged TopologyData. Each retrieval operation sends a
 * collection of Guids and gets back a page of its own data class.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace IXRARIO.Platform.Remote
{
    /// <summary>
    /// The TTD service: the topology database, its search, the compare of an uploaded topology file,
    /// and what belongs to the topologies (indexes and nodes, occurrences, relations, refcodes).
    /// </summary>
    [ServiceContract]
    public interface ISOAPTTDService
    {
        [OperationContract]
        TTDTransferResponse Transfer(TTDTransferRequest request);

        [OperationContract]
        TTDSearchResponse Search(TTDSearchRequest request);

        [OperationContract]
        TTDCompareResponse Compare(TTDCompareRequest request);

        [OperationContract]
        TTDOccurrenceResponse GetOccurrence(TTDOccurrenceRequest request);

        [OperationContract]
        TTDOccurrenceRefcodeResponse GetOccurrenceRefcode(TTDOccurrenceRefcodeRequest request);

        [OperationContract]
        TTDRelationResponse GetRelation(TTDRelationRequest request);

        [OperationContract]
        TTDRelationRefcodeResponse GetRelationRefcode(TTDRelationRefcodeRequest request);

        [OperationContract]
        TTDIndexResponse GetIndex(TTDIndexRequest request);

        [OperationContract]
        TTDIndexNodeResponse GetIndexNode(TTDIndexNodeRequest request);
    }

    #region Transfer

    [DataContract]
    public class TTDTransferRequestParameters : ServiceRequestParameters
    {
        [DataMember]
        public string FileName { get; set; }
    }

    /// <summary>
    /// The upload of a topology file: the parameters travel in a header, the file is the streamed body.
    /// </summary>
    [MessageContract]
    public class TTDTransferRequest
    {
        /// <summary>
        /// With a streamed body, the Stream must be the only body member, so the parameters travel
        /// in a message header instead.
        /// </summary>
        [MessageHeader]
        public TTDTransferRequestParameters Parameters { get; set; }

        [MessageBodyMember]
        public Stream FileData { get; set; }
    }

    [DataContract]
    public class TTDTransferResponseParameters : ServiceResponseParameters
    {
        /// <summary>
        /// The transfer ID comes back as a string, while TTDCompareRequestParameters takes it as a
        /// Guid, so the client has to parse it between the two calls.
        /// </summary>
        [DataMember]
        public string TransferID { get; set; }
    }

    [MessageContract]
    public class TTDTransferResponse
    {
        [MessageBodyMember]
        public TTDTransferResponseParameters Parameters { get; set; }
    }

    #endregion

    #region Search, Compare

    [DataContract]
    public class TTDSearchRequestParameters : SearchRequestParameters
    {
    }

    [DataContract]
    public class TTDSearchRequest : ServiceMessage<TTDSearchRequestParameters>
    {
    }

    /// <summary>
    /// Search and Compare both answer with paged TopologyData.
    /// </summary>
    [DataContract]
    public class TTDSearchResponse : ServiceMessage<PagedResponseParameters<TopologyData>>
    {
    }

    /// <summary>
    /// Builds on PagedRequestParameters, so a compare result is requested one page at a time.
    /// </summary>
    [DataContract]
    public class TTDCompareRequestParameters : PagedRequestParameters
    {
        [DataMember]
        public Guid TransferID { get; set; }

        /// <summary>
        /// Each of the four Compare flags is sent as its own boolean.
        /// </summary>
        [DataMember]
        public bool CompareTS { get; set; }

        [DataMember]
        public bool CompareCS { get; set; }

        [DataMember]
        public bool CompareEPS { get; set; }

        [DataMember]
        public bool CompareVS { get; set; }
    }

    [DataContract]
    public class TTDCompareRequest : ServiceMessage<TTDCompareRequestParameters>
    {
    }

    [DataContract]
    public class TTDCompareResponse : ServiceMessage<PagedResponseParameters<TopologyData>>
    {
    }

    #endregion

    #region Occurrence, OccurrenceRefcode

    /// <summary>
    /// Built from the Guids to retrieve; each retrieval operation has its own collection type even
    /// though all of them take the same Guids.
    /// </summary>
    public class TTDOccurrenceRequestDataCollection : RequestDataCollection
    {
        public TTDOccurrenceRequestDataCollection()
        {
        }

        public TTDOccurrenceRequestDataCollection(IEnumerable<Guid> collection)
            : base(collection)
        {
        }
    }

    /// <summary>
    /// RetrieveRequestParameters is generic over the collection type, so the type of the request
    /// fixes which kind of IDs it carries.
    /// </summary>
    [DataContract]
    public class TTDOccurrenceRequestParameters : RetrieveRequestParameters<TTDOccurrenceRequestDataCollection>
    {
    }

    [DataContract]
    public class TTDOccurrenceRequest : ServiceMessage<TTDOccurrenceRequestParameters>
    {
    }

    /// <summary>
    /// Each returned occurrence carries its TTDID, its TTDName and the occurrence text.
    /// </summary>
    [DataContract]
    public class TTDOccurrenceData
    {
        /// <summary>The occurrence identifier.</summary>
        [DataMember]
        public Guid TTDID { get; set; }

        [DataMember]
        public string TTDName { get; set; }

        [DataMember]
        public string Occurrence { get; set; }
    }

    [DataContract]
    public class TTDOccurrenceResponse : ServiceMessage<PagedResponseParameters<TTDOccurrenceData>>
    {
    }

    public class TTDOccurrenceRefcodeRequestDataCollection : RequestDataCollection
    {
        public TTDOccurrenceRefcodeRequestDataCollection()
        {
        }

        public TTDOccurrenceRefcodeRequestDataCollection(IEnumerable<Guid> collection)
            : base(collection)
        {
        }
    }

    [DataContract]
    public class TTDOccurrenceRefcodeRequestParameters : RetrieveRequestParameters<TTDOccurrenceRefcodeRequestDataCollection>
    {
    }

    [DataContract]
    public class TTDOccurrenceRefcodeRequest : ServiceMessage<TTDOccurrenceRefcodeRequestParameters>
    {
    }

    /// <summary>
    /// Extends the occurrence data with a refcode and the numeric fields ZFWC and MSRC.
    /// </summary>
    [DataContract]
    public class TTDOccurrenceRefcodeData
    {
        /// <summary>The occurrence identifier.</summary>
        [DataMember]
        public Guid TTDID { get; set; }

        [DataMember]
        public string TTDName { get; set; }

        [DataMember]
        public string RefCode { get; set; }

        [DataMember]
        public int ZFWC { get; set; }

        [DataMember]
        public string RepName { get; set; }

        [DataMember]
        public double MSRC { get; set; }
    }

    [DataContract]
    public class TTDOccurrenceRefcodeResponse : ServiceMessage<PagedResponseParameters<TTDOccurrenceRefcodeData>>
    {
    }

    #endregion

    #region Relation, RelationRefcode

    public class TTDRelationRequestDataCollection : RequestDataCollection
    {
        public TTDRelationRequestDataCollection()
        {
        }

        public TTDRelationRequestDataCollection(IEnumerable<Guid> collection)
            : base(collection)
        {
        }
    }

    [DataContract]
    public class TTDRelationRequestParameters : RetrieveRequestParameters<TTDRelationRequestDataCollection>
    {
    }

    [DataContract]
    public class TTDRelationRequest : ServiceMessage<TTDRelationRequestParameters>
    {
    }

    /// <summary>
    /// Identified by ID rather than by TTDID, unlike the occurrence classes.
    /// </summary>
    [DataContract]
    public class TTDRelationData
    {
        /// <summary>The relation identifier.</summary>
        [DataMember]
        public Guid ID { get; set; }

        [DataMember]
        public string StandName { get; set; }

        [DataMember]
        public string ClustName { get; set; }

        [DataMember]
        public string Occurrence { get; set; }
    }

    [DataContract]
    public class TTDRelationResponse : ServiceMessage<PagedResponseParameters<TTDRelationData>>
    {
    }

    public class TTDRelationRefcodeRequestDataCollection : RequestDataCollection
    {
        public TTDRelationRefcodeRequestDataCollection()
        {
        }

        public TTDRelationRefcodeRequestDataCollection(IEnumerable<Guid> collection)
            : base(collection)
        {
        }
    }

    [DataContract]
    public class TTDRelationRefcodeRequestParameters : RetrieveRequestParameters<TTDRelationRefcodeRequestDataCollection>
    {
    }

    [DataContract]
    public class TTDRelationRefcodeRequest : ServiceMessage<TTDRelationRefcodeRequestParameters>
    {
    }

    /// <summary>
    /// Declares no identifier, so a returned refcode is tied to its relation only by StandName and
    /// ClustName.
    /// </summary>
    [DataContract]
    public class TTDRelationRefcodeData
    {
        [DataMember]
        public string StandName { get; set; }

        [DataMember]
        public string ClustName { get; set; }

        [DataMember]
        public string RefCode { get; set; }
    }

    [DataContract]
    public class TTDRelationRefcodeResponse : ServiceMessage<PagedResponseParameters<TTDRelationRefcodeData>>
    {
    }

    #endregion

    #region Index, IndexNode

    public class TTDIndexRequestDataCollection : RequestDataCollection
    {
        public TTDIndexRequestDataCollection()
        {
        }

        public TTDIndexRequestDataCollection(IEnumerable<Guid> collection)
            : base(collection)
        {
        }
    }

    [DataContract]
    public class TTDIndexRequestParameters : RetrieveRequestParameters<TTDIndexRequestDataCollection>
    {
    }

    [DataContract]
    public class TTDIndexRequest : ServiceMessage<TTDIndexRequestParameters>
    {
    }

    /// <summary>
    /// TS is sent as text, and NodeCount is a plain integer.
    /// </summary>
    [DataContract]
    public class TTDIndexData
    {
        /// <summary>The index identifier.</summary>
        [DataMember]
        public Guid ID { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string TS { get; set; }

        [DataMember]
        public int NodeCount { get; set; }
    }

    [DataContract]
    public class TTDIndexResponse : ServiceMessage<PagedResponseParameters<TTDIndexData>>
    {
    }

    public class TTDIndexNodeRequestDataCollection : RequestDataCollection
    {
        public TTDIndexNodeRequestDataCollection()
        {
        }

        public TTDIndexNodeRequestDataCollection(IEnumerable<Guid> collection)
            : base(collection)
        {
        }
    }

    [DataContract]
    public class TTDIndexNodeRequestParameters : RetrieveRequestParameters<TTDIndexNodeRequestDataCollection>
    {
    }

    [DataContract]
    public class TTDIndexNodeRequest : ServiceMessage<TTDIndexNodeRequestParameters>
    {
    }

    /// <summary>
    /// NodeOrder is carried as an integer next to the node's ID.
    /// </summary>
    [DataContract]
    public class TTDIndexNodeData
    {
        [DataMember]
        public Guid NodeID { get; set; }

        [DataMember]
        public string TTDName { get; set; }

        [DataMember]
        public int NodeOrder { get; set; }

        [DataMember]
        public string NodeCS { get; set; }

        [DataMember]
        public string NodeES { get; set; }

        [DataMember]
        public string NodeVS { get; set; }
    }

    [DataContract]
    public class TTDIndexNodeResponse : ServiceMessage<PagedResponseParameters<TTDIndexNodeData>>
    {
    }

    #endregion
}
