/*
 * An ObjectModel built straight from an ExchangeObject, adding nothing to the base class.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.ReportGenerator.Publics.Models
{
    public class ReferenceObjectModel : ObjectModel
    {
        public ReferenceObjectModel(ExchangeObject dataSource) : base(dataSource)
        {
        }
    }
}
