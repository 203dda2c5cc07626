/*
 * Control model for a string field posted as ObjectMemo. It sets UsesUnfocusForValueChanged to
 * true and overrides OnCurrentValueChanged with an empty body.
 */
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Dcr.Models.ControlModels
{
	public class MemoControlModel : BaseControlModel< string >
	{
		#region Properties
		protected override PostValueFieldType FieldType => PostValueFieldType.ObjectMemo;

		protected override bool UsesUnfocusForValueChanged => true;
		#endregion

		#region Constructors
		public MemoControlModel( string fieldName, string title ) : base( fieldName, title ) { }
		#endregion

		#region Methods
		protected override void OnCurrentValueChanged ()
		{
		}
		#endregion
	}
}
