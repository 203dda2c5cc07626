/*
 * Wraps an indication exchange object and rebuilds its reference from the first two ids of the
 * data source's reference.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Consult.Models
{
    public class ConsultIndication : ObjectModel
    {
        public override HiXObjectReference ObjectId
        {
            get
            {
                // A new reference is made on each read; the source reference needs at least two
                // ids, or the indexing throws.
                return new HiXObjectReference(DataSource.ObjectId.ObjectIds[0], DataSource.ObjectId.ObjectIds[1]);
            }
        }

        public ConsultIndication(ExchangeObject dataSource) : base(dataSource)
        {
        }
    }
}
