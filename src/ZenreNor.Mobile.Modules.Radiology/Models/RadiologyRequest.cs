using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Radiology.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Radiology.Models
{
    /// <summary>
    /// A new radiology request, made on the device from the reference of its request definition;
    /// it starts as an empty object that is filled in before it is posted.
    /// </summary>
    internal class RadiologyRequest : ObjectModel, IRadiologyRequest
    {
        /// <summary>
        /// Makes a new, empty request for the given definition.
        /// </summary>
        public RadiologyRequest(HiXObjectReference definitionId) : base(ExchangeObject.CreateNew())
        {
            DefinitionId = definitionId;
        }

        /// <summary>
        /// The definition the request is made from.
        /// </summary>
        public HiXObjectReference DefinitionId { get; }
    }
}
