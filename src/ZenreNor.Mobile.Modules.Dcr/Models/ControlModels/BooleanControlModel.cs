/*
 * Control model for a bool field that posts its value with the Boolean field type.
 */
using System;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Dcr.Models.ControlModels
{
	public class BooleanControlModel : BaseControlModel< bool >
	{
		#region Properties
		protected override PostValueFieldType FieldType => PostValueFieldType.Boolean;
		#endregion

		#region Constructors
		public BooleanControlModel( string fieldName, string title ) : base( fieldName, title )
		{
		}
		#endregion
	}
}
