/*
 * Wraps an exchange object as a mobile action type. Description is the display value of the
 * "Omschrijving" field, and Code is the first entry of the object id.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Multimedia.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Runtime.Serialization;

namespace ZenreNor.Mobile.Modules.Multimedia.Models
{
    [DataContract]
    class MobileActionType : ObjectModel, IMobileActionType
    {
        [IgnoreDataMember]
        public string Description => this["Omschrijving"].DisplayValue;

        [IgnoreDataMember]
        public string Code => ObjectId.ObjectIds[0];

        public MobileActionType(ExchangeObject dataSource) : base(dataSource) { }
    }
}
