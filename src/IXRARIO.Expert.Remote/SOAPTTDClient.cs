/*
 * Wraps the remote TTD service behind typed client calls. Each method gets a channel from
 * CreateWrappedChannel, fills one request object from its arguments, sends it and checks the
 * response's Success flag. A failed response becomes a plain Exception carrying the server's Error
 * text, or "Unknown error" when that text is null or empty. Transfer uploads a file and returns
 * the transfer ID it is given back. The query methods report the response's TotalCount through an
 * out parameter and return the response's DataCollection turned into object arrays, one per row,
 * with a fixed column order for each method.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using IXRARIO.Platform.Common;
using IXRARIO.Platform.Remote;
using System.Linq;

namespace IXRARIO.Expert.Remote
{
  class SOAPTTDClient : ServiceClient<ISOAPTTDService>
  {
    #region Public Functions
    /// <summary>
    /// The endpoint comes from the TTDEndpoint setting of the shared SettingOptions instance, read
    /// once when the client is constructed; remoteAddress is passed on unchanged.
    /// </summary>
    public SOAPTTDClient(string remoteAddress)
      : base(new SOAPTTDChannelFactory(InstanceHolder<SettingOptionsHolder, SettingOptions>.Singleton.Instance.TTDEndpoint, remoteAddress, "TTD", "SOAP"))
    {
    }
    #endregion

    #region SOAP TTD Server
    /// <summary>
    /// Sends the file's bytes as a stream, together with the connection, the machine and the full
    /// path given as FileName, and returns the transfer ID from the response.
    /// </summary>
    public Guid Transfer(Guid connectionID, string machineName, string filePath)
    {
      TTDTransferResponse response = null;
      ISOAPTTDService client = CreateWrappedChannel();
      // The stream is opened read-only and disposed as soon as Transfer returns, so the file must
      // be fully read within that call; a missing file throws here before any request is sent.
      using (var stream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
      {
        response = client.Transfer(new TTDTransferRequest()
        {
          Parameters = new TTDTransferRequestParameters()
          {
            ConnectionID = connectionID,
            MachineName = machineName,
            FileName = filePath
          },
          FileData = stream
        });
      }
      // A response with Success false is turned into an exception; a null or empty Error gives the
      // fixed "Unknown error" message instead.
      if (!response.Parameters.Success)
      {
        if (string.IsNullOrEmpty(response.Parameters.Error))
          throw new Exception("Unknown error");
        else
          throw new Exception(response.Parameters.Error);
      }
      // TransferID arrives as text, and Guid.Parse throws FormatException if it is not a valid
      // GUID.
      return Guid.Parse(response.Parameters.TransferID);
    }

    /// <summary>
    /// Runs a pattern search and returns rows of ID and Name; operation, resultOffset, resultLimit
    /// and ignoreCase are forwarded as given, with no checks here.
    /// </summary>
    public IEnumerable<object[]> Search(Guid connectionID, string machineName, string pattern, int operation, int resultOffset, int resultLimit, bool ignoreCase, out int totalCount)
    {
      // A new wrapped channel is requested on every call; none is kept in a field.
      ISOAPTTDService client = CreateWrappedChannel();
      TTDSearchResponse response = client.Search(new TTDSearchRequest()
      {
        Parameters = new TTDSearchRequestParameters()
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
      if (!response.Parameters.Success)
      {
        if (string.IsNullOrEmpty(response.Parameters.Error))
          throw new Exception("Unknown error");
        else
          throw new Exception(response.Parameters.Error);
      }
      // totalCount is copied from the response rather than counted from the returned rows.
      totalCount = response.Parameters.TotalCount;
      // Select is deferred: the object arrays are built only when the caller enumerates the
      // result, and each enumeration builds new arrays. The same holds for every query method
      // below.
      return response.Parameters.DataCollection.Select(data => new object[] { data.ID, data.Name });
    }

    /// <summary>
    /// Compares against the given transfer ID; the four flags of options are copied one by one into
    /// the request, and rows hold ID and Name.
    /// </summary>
    public IEnumerable<object[]> Compare(Guid connectionID, Guid transferID, string machineName, TTDCompareOptions options, int resultOffset, int resultLimit, out int totalCount)
    {
      ISOAPTTDService client = CreateWrappedChannel();
      TTDCompareResponse response = client.Compare(new TTDCompareRequest()
      {
        Parameters = new TTDCompareRequestParameters()
        {
          ConnectionID = connectionID,
          TransferID = transferID,
          MachineName = machineName,
          CompareTS = options.CompareTS,
          CompareCS = options.CompareCS,
          CompareEPS = options.CompareEPS,
          CompareVS = options.CompareVS,
          ResultOffset = resultOffset,
          ResultLimit = resultLimit
        }
      });
      if (!response.Parameters.Success)
      {
        if (string.IsNullOrEmpty(response.Parameters.Error))
          throw new Exception("Unknown error");
        else
          throw new Exception(response.Parameters.Error);
      }
      totalCount = response.Parameters.TotalCount;
      return response.Parameters.DataCollection.Select(data => new object[] { data.ID, data.Name });
    }

    /// <summary>
    /// Looks up occurrence data for the given IDs; the array is wrapped in the request's own
    /// collection type before sending.
    /// </summary>
    public IEnumerable<object[]> GetOccurrence(Guid connectionID, string machineName, Guid[] dataCollection, int resultOffset, int resultLimit, out int totalCount)
    {
      ISOAPTTDService client = CreateWrappedChannel();
      TTDOccurrenceResponse response = client.GetOccurrence(new TTDOccurrenceRequest()
      {
        Parameters = new TTDOccurrenceRequestParameters()
        {
          ConnectionID = connectionID,
          MachineName = machineName,
          DataCollection = new TTDOccurrenceRequestDataCollection(dataCollection),
          ResultOffset = resultOffset,
          ResultLimit = resultLimit
        }
      });
      if (!response.Parameters.Success)
      {
        if (string.IsNullOrEmpty(response.Parameters.Error))
          throw new Exception("Unknown error");
        else
          throw new Exception(response.Parameters.Error);
      }
      totalCount = response.Parameters.TotalCount;
      // Each row holds TTDID, TTDName and Occurrence at indexes 0, 1 and 2.
      return response.Parameters.DataCollection.Select(data => new object[] { data.TTDID, data.TTDName, data.Occurrence });
    }

    /// <summary>
    /// Same request shape as GetOccurrence, sent to GetOccurrenceRefcode.
    /// </summary>
    public IEnumerable<object[]> GetOccurrenceRefcode(Guid connectionID, string machineName, Guid[] dataCollection, int resultOffset, int resultLimit, out int totalCount)
    {
      ISOAPTTDService client = CreateWrappedChannel();
      TTDOccurrenceRefcodeResponse response = client.GetOccurrenceRefcode(new TTDOccurrenceRefcodeRequest()
      {
        Parameters = new TTDOccurrenceRefcodeRequestParameters()
        {
          ConnectionID = connectionID,
          MachineName = machineName,
          DataCollection = new TTDOccurrenceRefcodeRequestDataCollection(dataCollection),
          ResultOffset = resultOffset,
          ResultLimit = resultLimit
        }
      });
      if (!response.Parameters.Success)
      {
        if (string.IsNullOrEmpty(response.Parameters.Error))
          throw new Exception("Unknown error");
        else
          throw new Exception(response.Parameters.Error);
      }
      totalCount = response.Parameters.TotalCount;
      // Rows have six columns: TTDID, TTDName, RefCode, ZFWC, RepName and MSRC, in that order.
      return response.Parameters.DataCollection.Select(data => new object[] { data.TTDID, data.TTDName, data.RefCode, data.ZFWC, data.RepName, data.MSRC });
    }

    /// <summary>
    /// Same request shape as GetOccurrence, but each row holds ID, StandName, ClustName and
    /// Occurrence.
    /// </summary>
    public IEnumerable<object[]> GetRelation(Guid connectionID, string machineName, Guid[] dataCollection, int resultOffset, int resultLimit, out int totalCount)
    {
      ISOAPTTDService client = CreateWrappedChannel();
      TTDRelationResponse response = client.GetRelation(new TTDRelationRequest()
      {
        Parameters = new TTDRelationRequestParameters()
        {
          ConnectionID = connectionID,
          MachineName = machineName,
          DataCollection = new TTDRelationRequestDataCollection(dataCollection),
          ResultOffset = resultOffset,
          ResultLimit = resultLimit
        }
      });
      if (!response.Parameters.Success)
      {
        if (string.IsNullOrEmpty(response.Parameters.Error))
          throw new Exception("Unknown error");
        else
          throw new Exception(response.Parameters.Error);
      }
      totalCount = response.Parameters.TotalCount;
      return response.Parameters.DataCollection.Select(data => new object[] { data.ID, data.StandName, data.ClustName, data.Occurrence });
    }

    public IEnumerable<object[]> GetRelationRefcode(Guid connectionID, string machineName, Guid[] dataCollection, int resultOffset, int resultLimit, out int totalCount)
    {
      ISOAPTTDService client = CreateWrappedChannel();
      TTDRelationRefcodeResponse response = client.GetRelationRefcode(new TTDRelationRefcodeRequest()
      {
        Parameters = new TTDRelationRefcodeRequestParameters()
        {
          ConnectionID = connectionID,
          MachineName = machineName,
          DataCollection = new TTDRelationRefcodeRequestDataCollection(dataCollection),
          ResultOffset = resultOffset,
          ResultLimit = resultLimit
        }
      });
      if (!response.Parameters.Success)
      {
        if (string.IsNullOrEmpty(response.Parameters.Error))
          throw new Exception("Unknown error");
        else
          throw new Exception(response.Parameters.Error);
      }
      totalCount = response.Parameters.TotalCount;
      // Rows carry three columns, StandName, ClustName and RefCode, and unlike the other query
      // results include no ID column.
      return response.Parameters.DataCollection.Select(data => new object[] { data.StandName, data.ClustName, data.RefCode });
    }

    public IEnumerable<object[]> GetIndex(Guid connectionID, string machineName, Guid[] dataCollection, int resultOffset, int resultLimit, out int totalCount)
    {
      ISOAPTTDService client = CreateWrappedChannel();
      TTDIndexResponse response = client.GetIndex(new TTDIndexRequest()
      {
        Parameters = new TTDIndexRequestParameters()
        {
          ConnectionID = connectionID,
          MachineName = machineName,
          DataCollection = new TTDIndexRequestDataCollection(dataCollection),
          ResultOffset = resultOffset,
          ResultLimit = resultLimit
        }
      });
      if (!response.Parameters.Success)
      {
        if (string.IsNullOrEmpty(response.Parameters.Error))
          throw new Exception("Unknown error");
        else
          throw new Exception(response.Parameters.Error);
      }
      totalCount = response.Parameters.TotalCount;
      // Rows hold ID, Name, TS and NodeCount at indexes 0 to 3.
      return response.Parameters.DataCollection.Select(data => new object[] { data.ID, data.Name, data.TS, data.NodeCount });
    }

    public IEnumerable<object[]> GetIndexNode(Guid connectionID, string machineName, Guid[] dataCollection, int resultOffset, int resultLimit, out int totalCount)
    {
      ISOAPTTDService client = CreateWrappedChannel();
      TTDIndexNodeResponse response = client.GetIndexNode(new TTDIndexNodeRequest()
      {
        Parameters = new TTDIndexNodeRequestParameters()
        {
          ConnectionID = connectionID,
          MachineName = machineName,
          DataCollection = new TTDIndexNodeRequestDataCollection(dataCollection),
          ResultOffset = resultOffset,
          ResultLimit = resultLimit
        }
      });
      if (!response.Parameters.Success)
      {
        if (string.IsNullOrEmpty(response.Parameters.Error))
          throw new Exception("Unknown error");
        else
          throw new Exception(response.Parameters.Error);
      }
      totalCount = response.Parameters.TotalCount;
      // Rows hold six columns: NodeID, TTDName, NodeOrder, NodeCS, NodeES and NodeVS.
      return response.Parameters.DataCollection.Select(data => new object[] { data.NodeID, data.TTDName, data.NodeOrder, data.NodeCS, data.NodeES, data.NodeVS });
    }
    #endregion
  }
}
