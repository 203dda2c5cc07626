/*
 * Wraps an exchange object as a body part whose only value is a description, read from the
 * Description field's display value on every access and never cached.
 */
using System.Runtime.Serialization;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Multimedia.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Multimedia.Models
{
	[DataContract]
	internal class BodyPartObject : ObjectModel, IBodyPart
	{
		public BodyPartObject(ExchangeObject dataSource) : base(dataSource)
		{
		}

		[IgnoreDataMember]
		public string Description => this["Description"].DisplayValue;
	}
}
