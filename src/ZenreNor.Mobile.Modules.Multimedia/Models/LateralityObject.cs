/*
 * Wraps an exchange object as a laterality whose description, from the Omschrijving field, is
 * cached after the first read and kept out of data-contract serialization.
 */
using System.Runtime.Serialization;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Multimedia.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Multimedia.Models
{
	[DataContract]
	internal class LateralityObject : ObjectModel, ILaterality
	{
		private string _description;

		public LateralityObject(ExchangeObject dataSource) : base(dataSource)
		{
		}

		[IgnoreDataMember]
		public string Description => _description ?? (_description = this["Omschrijving"].DisplayValue);
    }
}
