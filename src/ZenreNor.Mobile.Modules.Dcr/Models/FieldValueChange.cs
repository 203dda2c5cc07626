/*
 * Plain mutable pair of a field name and the PostValueField to send for it.
 */
using ZenreNor.Mobile.Modules.Dcr.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Dcr.Models
{
	public class FieldValueChange : IFieldValueChange
	{
		#region Constructors
		public FieldValueChange( string fieldName, PostValueField value )
		{
			FieldName = fieldName;
			Value = value;
		}
		#endregion

		#region Properties
		public string FieldName { get; set; }
		public PostValueField Value { get; set; }
		#endregion
	}
}
