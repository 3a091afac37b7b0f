// Stand-in for the IXRARIO remote services (Auth, TTD, TTR): the TTR service.
using System.Linq;
using System.ServiceModel;

using IXRARIO.Platform.Remote;

namespace IXRARIO.Services.Stub
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    internal sealed class TTRService : ISOAPTTRService
    {
        private readonly StubData data_;

        public TTRService(StubData data)
        {
            data_ = data;
        }

        public TTRSearchResponse Search(TTRSearchRequest request)
        {
            return new TTRSearchResponse
            {
                Parameters = data_.Page(request.Parameters, parameters =>
                    StubData.Search(data_.TTRRelations, relation => relation.Standard, parameters)
                            .Select(relation => new TTRRelationData { ID = relation.Id, Standard = relation.Standard, Cluster = relation.Cluster }))
            };
        }

        public TTRRefcodeResponse GetRefcode(TTRRefcodeRequest request)
        {
            return new TTRRefcodeResponse
            {
                Parameters = data_.Page(request.Parameters, parameters =>
                    from relation in StubData.ByIds(parameters.DataCollection, data_.TTRRelationsById)
                    from refcode in relation.Refcodes
                    select new TTRRefcodeData { Standard = relation.Standard, Cluster = relation.Cluster, RefCode = refcode })
            };
        }
    }
}
