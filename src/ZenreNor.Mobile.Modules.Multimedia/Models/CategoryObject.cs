/*
 * Wraps an exchange object as a category whose description comes from the Omschrijving field and
 * is cached after the first read.
 */
using System.Runtime.Serialization;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Multimedia.Publics.Models;
using ZenreNor.Mobile.Modules.Multimedia.ServiceCallDefinitions;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Multimedia.Models
{
	[Model("MULTIMED_MULTCATE")]
	[DataContract]
	public class CategoryObject : ObjectModel, ICategory
	{
		private string _description;

		public CategoryObject(ExchangeObject dataSource) : base(dataSource)
		{
		}

		[IgnoreDataMember]
		public string Description
		{
			get
			{
				// A null display value is not cached, so the field is read again on the next
				// access.
				if (_description == null)
				{
					_description = this["Omschrijving"].DisplayValue;
				}
				return _description;
			}
		}
	}
}
