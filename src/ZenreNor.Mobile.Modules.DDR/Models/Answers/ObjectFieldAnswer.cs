using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.PredefinedText;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.DDR.Models.Answers
{
	/// <summary>
	/// Contains an answer to an object field.
	/// </summary>
	[Model("VRLIJST_OBJFIELDANSW")]
	[DisablePredefinedTextFieldBinding]
	public class ObjectFieldAnswer : ObjectModel
	{
		/// <summary>
		/// The ChangeObjectField path.
		/// </summary>
		public string ChangeObjectFieldPath => (string) this["FieldPathIncludingChangeObject"].Value;

		/// <summary>
		/// The field found at the ChangeObjectField path.
		/// </summary>
		public IObjectModelField ChangeObjectField => this[ChangeObjectFieldPath];

		/// <inheritdoc />
		public ObjectFieldAnswer(ExchangeObject dataSource) : base(dataSource)
		{
		}
	}
}
