/*
 * Declares the WCF contract for two TTR operations. Search takes the shared pattern-and-paging
 * parameters and returns standard and cluster pairs with their IDs. GetRefcode takes a list of
 * Guids and returns refcodes.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace IXRARIO.Platform.Remote
{
    /// <summary>
    /// The TTR service: the standards and clusters of the relation database, and their refcodes.
    /// </summary>
    [ServiceContract]
    public interface ISOAPTTRService
    {
        [OperationContract]
        TTRSearchResponse Search(TTRSearchRequest request);

        [OperationContract]
        TTRRefcodeResponse GetRefcode(TTRRefcodeRequest request);
    }

    [DataContract]
    public class TTRSearchRequest : ServiceMessage<SearchRequestParameters>
    {
    }

    /// <summary>
    /// Shaped like TTORelationData but without TestPass.
    /// </summary>
    [DataContract]
    public class TTRRelationData
    {
        [DataMember]
        public Guid ID { get; set; }

        [DataMember]
        public string Standard { get; set; }

        [DataMember]
        public string Cluster { get; set; }
    }

    [DataContract]
    public class TTRSearchResponse : ServiceMessage<PagedResponseParameters<TTRRelationData>>
    {
    }

    /// <summary>
    /// DataCollection is RequestDataCollection, a List&lt;Guid&gt; of the identifiers asked for.
    /// </summary>
    [DataContract]
    public class TTRRefcodeRequest : ServiceMessage<RetrieveRequestParameters<RequestDataCollection>>
    {
    }

    /// <summary>
    /// Carries no ID, so a reply row identifies itself only by Standard and Cluster.
    /// </summary>
    [DataContract]
    public class TTRRefcodeData
    {
        [DataMember]
        public string Standard { get; set; }

        [DataMember]
        public string Cluster { get; set; }

        [DataMember]
        public string RefCode { get; set; }
    }

    [DataContract]
    public class TTRRefcodeResponse : ServiceMessage<PagedResponseParameters<TTRRefcodeData>>
    {
    }
}
