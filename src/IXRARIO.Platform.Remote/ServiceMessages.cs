using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace IXRARIO.Platform.Remote
{
    /// <summary>
    /// A request or a response of a service operation: all of it is in Parameters.
    /// </summary>
    [DataContract]
    public class ServiceMessage<TParameters>
    {
        [DataMember]
        public TParameters Parameters { get; set; }
    }

    [DataContract]
    public class ServiceRequestParameters
    {
        [DataMember]
        public Guid ConnectionID { get; set; }

        [DataMember]
        public string MachineName { get; set; }
    }

    [DataContract]
    public class PagedRequestParameters : ServiceRequestParameters
    {
        [DataMember]
        public int ResultOffset { get; set; }

        [DataMember]
        public int ResultLimit { get; set; }
    }

    [DataContract]
    public class SearchRequestParameters : PagedRequestParameters
    {
        [DataMember]
        public string Pattern { get; set; }

        /// <summary>The comparison mode: 1 Equal, 2 Contains, 3 StartsWith, 4 EndsWith.</summary>
        [DataMember]
        public int Operation { get; set; }

        [DataMember]
        public bool IgnoreCase { get; set; }
    }

    /// <summary>
    /// The parameters of an operation that retrieves what belongs to the identifiers in DataCollection.
    /// </summary>
    [DataContract]
    public class RetrieveRequestParameters<TDataCollection> : PagedRequestParameters
    {
        [DataMember]
        public TDataCollection DataCollection { get; set; }
    }

    /// <summary>
    /// The identifiers that a retrieve operation is asked for.
    /// </summary>
    public class RequestDataCollection : List<Guid>
    {
        public RequestDataCollection()
        {
        }

        public RequestDataCollection(IEnumerable<Guid> collection)
            : base(collection)
        {
        }
    }

    [DataContract]
    public class ServiceResponseParameters
    {
        [DataMember]
        public bool Success { get; set; }

        [DataMember]
        public string Error { get; set; }
    }

    /// <summary>
    /// One page of results, and how many there are in all.
    /// </summary>
    [DataContract]
    public class PagedResponseParameters<TData> : ServiceResponseParameters
    {
        [DataMember]
        public int TotalCount { get; set; }

        [DataMember]
        public TData[] DataCollection { get; set; }
    }

    [DataContract]
    public class TopologyData
    {
        [DataMember]
        public Guid ID { get; set; }

        [DataMember]
        public string Name { get; set; }
    }
}
