/*
 * Placeholder control for field types the factory does not map. It reports IsSupported as false
 * and keeps a string value posted as ObjectMemo.
 */
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Dcr.Models.ControlModels
{
	public class UnsupportedTypeModel : BaseControlModel< string >
	{
		#region Properties
		public override bool IsSupported => false;

		protected override PostValueFieldType FieldType => PostValueFieldType.ObjectMemo;
		#endregion

		#region Constructors
		public UnsupportedTypeModel( string fieldName, string title ) : base( fieldName, title ) { }
		#endregion
	}
}
