/*
 * A read-only view of a multimedia result exchange object that exposes the "ResultID",
 * "DocumentID" and "Groepnummer" fields as their display values. Every property reads its field
 * again on each access and none has a setter, so the values follow the underlying data.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Multimedia.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Runtime.Serialization;

namespace ZenreNor.Mobile.Modules.Multimedia.Models
{
    [DataContract]
    public class MultimediaResult : ObjectModel, IMultimediaResult
    {
        [DataMember]
        public string ResultID
        {
            get
            {
                return this["ResultID"].DisplayValue;
            }
        }

        [DataMember]
        public string DocumentID
        {
            get
            {
                return this["DocumentID"].DisplayValue;
            }
        }

        [DataMember]
        public string Groepnummer
        {
            get
            {
                return this["Groepnummer"].DisplayValue;
            }
        }

        public MultimediaResult(ExchangeObject dataSource) : base(dataSource) { }
    }
}
