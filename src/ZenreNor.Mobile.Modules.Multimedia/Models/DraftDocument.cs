/*
 * Holds a draft document that may or may not wrap an exchange object: the parameterless
 * constructor leaves DataSource unset, and ID and Image are plain properties with no DataMember
 * mark.
 */
using System.Runtime.Serialization;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Multimedia.Models
{
    [DataContract]
    public class DraftDocument : ObjectModel, Publics.Models.IDraftDocument
    {
		public string ID { get; set; }
		public Core.Models.PhotoResult Image { get; set; }

		public DraftDocument()
		{

		}

		public DraftDocument(ExchangeObject dataSoure) : base(dataSoure)
        {
        }

        [DataMember]
        public string DocumentID => this["DocumentID"].DisplayValue;

        private HiXImageValue _asImage;

		[DataMember]
        public HiXImageValue AsImage 
        {
			get
			{
				// AsImage is read only when there is a data source and nothing is cached yet; a
				// value of any other type leaves the result null, and it is tried again on the
				// next read.
				if (DataSource != null && _asImage == null)
				{
					if (DataSource.GetField("AsImage", false).Value.Value is HiXImageValue)
					{
						_asImage = (HiXImageValue)DataSource.GetField("AsImage", false).Value.Value;
					}
				}
				return _asImage;
			}

			set
			{
				_asImage = value;
			}
		}
	}
}
