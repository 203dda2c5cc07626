/*
 * Serializable provider record with id, location and name, each filled through its properties.
 */
using System.Runtime.Serialization;

namespace ZenreNor.Mobile.Modules.Enrollment.Publics.Models
{
	[DataContract( Namespace = Constants.DtoNamespace )]
	public class Provider
	{
		public Provider( object @object ) 
		{ 
		}

		[DataMember]
		public string Id { get; set; }

		[DataMember]
		public string Location { get; set; }

		[DataMember]
		public string Name { get; set; }
	}
}
