/*
 * Control model for a long field posted as Integer. It sets UsesUnfocusForValueChanged to true and
 * overrides OnCurrentValueChanged with an empty body.
 */
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Dcr.Models.ControlModels
{
	public class IntegerControlModel : BaseControlModel< long >
	{
		#region Properties
		protected override PostValueFieldType FieldType => PostValueFieldType.Integer;

		protected override bool UsesUnfocusForValueChanged => true;
		#endregion

		#region Constructors
		public IntegerControlModel( string fieldName, string title ) : base( fieldName, title ) { }
		#endregion

		#region Methods
		protected override void OnCurrentValueChanged ()
		{
		}
		#endregion
	}
}
