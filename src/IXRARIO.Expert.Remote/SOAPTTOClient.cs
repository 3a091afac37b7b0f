/*
 * Client for the TTO SOAP service. It takes its endpoint name from the shared SettingOptions
 * singleton and its address from the caller. Each call opens a wrapped channel, sends one request
 * and passes the response through ThrowOnError. Only after that check does it set totalCount and
 * return the records, as object rows or as tuples.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IXRARIO.Platform.Common;
using IXRARIO.Platform.Remote;

namespace IXRARIO.Expert.Remote
{
  class SOAPTTOClient : ServiceClient<ISOAPTTOService>
  {
    #region Public Functions
    public SOAPTTOClient(string remoteAddress)
      : base(new SOAPTTOChannelFactory(InstanceHolder<SettingOptionsHolder, SettingOptions>.Singleton.Instance.TTOEndpoint, remoteAddress, "TTO", "SOAP"))
    {
    }
    #endregion

    #region SOAP TTO Server
    /// <summary>
    /// Pages the search with resultOffset and resultLimit. totalCount comes from the response
    /// rather than from counting the returned rows; each row is ID then Name.
    /// </summary>
    public IEnumerable<object[]> Search(Guid connectionID, string machineName, string pattern, int operation, int resultOffset, int resultLimit, bool ignoreCase, out int totalCount)
    {
      ISOAPTTOService client = CreateWrappedChannel();
      TTOSearchResponse response = client.Search(new TTOSearchRequest()
      {
        Parameters = new SearchRequestParameters()
        {
          ConnectionID = connectionID,
          MachineName = machineName,
          Pattern = pattern,
          Operation = operation,
          ResultOffset = resultOffset,
          ResultLimit = resultLimit,
          IgnoreCase = ignoreCase
        }
      });
      // Runs before TotalCount and DataCollection are read, so a response that reports an error
      // never reaches the caller as data.
      ThrowOnError(response.Parameters);
      totalCount = response.Parameters.TotalCount;
      // Select is lazy: rows are built from the already received response only when the caller
      // enumerates them.
      return response.Parameters.DataCollection.Select(data => new object[] { data.ID, data.Name });
    }

    /// <summary>
    /// Each input tuple becomes one request item, with Item1 as Index and Item2 as TestPass.
    /// inputData is enumerated before sending, so it must not be null.
    /// </summary>
    public IEnumerable<object[]> GetTopology(Guid connectionID, string machineName, Tuple<int, string>[] inputData, int resultOffset, int resultLimit, out int totalCount)
    {
      ISOAPTTOService client = CreateWrappedChannel();
      TTOTopologyResponse response = client.GetTopology(new TTOTopologyRequest()
      {
        Parameters = new RetrieveRequestParameters<TTOTopologyRequestData[]>()
        {
          ConnectionID = connectionID,
          MachineName = machineName,
          DataCollection = inputData.Select(data => new TTOTopologyRequestData() { Index = data.Item1, TestPass = data.Item2 }).ToArray(),
          ResultOffset = resultOffset,
          ResultLimit = resultLimit
        }
      });
      ThrowOnError(response.Parameters);
      totalCount = response.Parameters.TotalCount;
      return response.Parameters.DataCollection.Select(data => new object[] { data.ID, data.Name });
    }

    /// <summary>
    /// No ResultOffset is set, so the request keeps that property's default. Each result is ID,
    /// TestPass, Standard and Cluster, in that order.
    /// </summary>
    public IEnumerable<Tuple<Guid, string, string, string>> GetRelation(Guid connectionID, string machineName, string[] inputData, int resultLimit, out int totalCount)
    {
      ISOAPTTOService client = CreateWrappedChannel();
      TTORelationResponse response = client.GetRelation(new TTORelationRequest()
      {
        Parameters = new RetrieveRequestParameters<string[]>()
        {
          ConnectionID = connectionID,
          MachineName = machineName,
          DataCollection = inputData,
          ResultLimit = resultLimit
        }
      });
      ThrowOnError(response.Parameters);
      totalCount = response.Parameters.TotalCount;
      return response.Parameters.DataCollection.Select(data => Tuple.Create(data.ID, data.TestPass, data.Standard, data.Cluster));
    }
    #endregion
  }
}
