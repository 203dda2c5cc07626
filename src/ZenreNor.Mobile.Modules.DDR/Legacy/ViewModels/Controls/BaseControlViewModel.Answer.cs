using ZenreNor.PlatformServices.Questionnaire.Contracts.TypedValue;

namespace ZenreNor.Mobile.Modules.DDR.Legacy.ViewModels.Controls {
	public abstract partial class BaseControlViewModel<TTypedValue> {
		/// <summary>
		/// The typed answer held by the current answer wrapper; null when the wrapper holds no
		/// answer of this control's type.
		/// </summary>
		protected TTypedValue Answer => AnswerWrapper?.Answer as TTypedValue;
	}
}
