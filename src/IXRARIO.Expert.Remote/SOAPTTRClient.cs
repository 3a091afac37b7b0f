/*
 * Client for the TTR SOAP service, built from the TTREndpoint setting and an address given by the
 * caller. Search finds records by pattern, and GetRefcode fetches records for the given IDs. Each
 * call checks the response with ThrowOnError before it sets totalCount and returns rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IXRARIO.Platform.Common;
using IXRARIO.Platform.Remote;

namespace IXRARIO.Expert.Remote
{
  class SOAPTTRClient : ServiceClient<ISOAPTTRService>
  {
    #region Public Functions
    public SOAPTTRClient(string remoteAddress)
      : base(new SOAPTTRChannelFactory(InstanceHolder<SettingOptionsHolder, SettingOptions>.Singleton.Instance.TTREndpoint, remoteAddress, "TTR", "SOAP"))
    {
    }
    #endregion

    #region SOAP TTR Server
    public IEnumerable<object[]> Search(Guid connectionID, string machineName, string pattern, int operation, int resultOffset, int resultLimit, bool ignoreCase, out int totalCount)
    {
      ISOAPTTRService client = CreateWrappedChannel();
      TTRSearchResponse response = client.Search(new TTRSearchRequest()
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
      ThrowOnError(response.Parameters);
      totalCount = response.Parameters.TotalCount;
      // Search rows are ID, Standard, Cluster, while GetRefcode rows are Standard, Cluster,
      // RefCode, so the first column means different things in the two results.
      return response.Parameters.DataCollection.Select(data => new object[] { data.ID, data.Standard, data.Cluster });
    }

    /// <summary>
    /// The given IDs are sent wrapped in a RequestDataCollection, and the result page is set by
    /// resultOffset and resultLimit.
    /// </summary>
    public IEnumerable<object[]> GetRefcode(Guid connectionID, string machineName, Guid[] dataCollection, int resultOffset, int resultLimit, out int totalCount)
    {
      ISOAPTTRService client = CreateWrappedChannel();
      TTRRefcodeResponse response = client.GetRefcode(new TTRRefcodeRequest()
      {
        Parameters = new RetrieveRequestParameters<RequestDataCollection>()
        {
          ConnectionID = connectionID,
          MachineName = machineName,
          DataCollection = new RequestDataCollection(dataCollection),
          ResultOffset = resultOffset,
          ResultLimit = resultLimit
        }
      });
      ThrowOnError(response.Parameters);
      totalCount = response.Parameters.TotalCount;
      return response.Parameters.DataCollection.Select(data => new object[] { data.Standard, data.Cluster, data.RefCode });
    }
    #endregion
  }
}
