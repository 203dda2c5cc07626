/*
 * Typed model over an ExchangeObject. Image reads the raw Value of the "Image" field and casts it
 * to HiXImageValue, so a value of any other type makes the cast throw.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.WhatsNew.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;


namespace ZenreNor.Mobile.Modules.WhatsNew.Models
{
	public class DossierInfoType : ObjectModel, IDossierInfoType
	{
		public DossierInfoType(ExchangeObject dataSource) : base(dataSource)
		{
		}

		public HiXImageValue Image
		{
			get { return (HiXImageValue)this["Image"].Value; }
		}
	}
}
