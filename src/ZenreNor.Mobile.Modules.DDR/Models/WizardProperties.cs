using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.DDR.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.DDR.Models
{
	/// <summary>
	/// Model containing the configuration of a <see cref="TreelayItem"/> as declared in the <see cref="Questionnaire"/>.
	/// </summary>
	public class WizardProperties : ObjectModel, IWizardProperties
	{
		/// <summary>
		/// Creates an instance of <see cref="WizardProperties"/>.
		/// </summary>
		/// <param name="dataSource">The exchange object for this model. This may either be an actual Questionnaire, or
		/// the parameter when the the questionnaire is in read only mode.</param>
		public WizardProperties(ExchangeObject dataSource) : base(dataSource)
		{
		}

		/// <summary>
		/// Is T (true) when an answer to this specific question may be edited or removed, F (false) when an answer may
		/// only be displayed and not be changed or removed.
		/// </summary>
		public string IsEditable => this["IsEditable"].Value as string;

		/// <summary>
		/// Is T (true) when the question may be showed, F (false) when the question must not appear in the
		/// Available questions list or is not available at all.
		/// </summary>
		public string IsAvailable => this["IsAvailable"].Value as string;

		/// <summary>
		/// Is T (true) when the question is visible in the questionnaire, F (false) when the conditions are not met to
		/// display this question in the questionnaire.
		/// </summary>
		public string IsVisible => this["IsVisible"].Value as string;

		/// <summary>
		/// Is T (true) when specific actions should be performed, F (false) when no actions should be performed when a
		/// value is added, changed or removed (actions can be defined in a questionnaire).
		/// </summary>
		public string IsTriggersEnabled => this["IsTriggersEnabled"].Value as string;

		/// <summary>
		/// Is T (true) when the answer to this specific question may no longer be edited or removed after the form is
		/// closed, F (false) when the answer may still be edited or after the form is closed.
		/// </summary>
		public string IsFinal => this["IsFinal"].Value as string;

		/// <summary>
		/// Is T (true) when the answer to this specific question should be displayed in orange because it is from a
		/// previous form, F (false) when the answer should be displayed normally (as black).
		/// </summary>
		public string ShouldShowColor => this["ShouldShowColor"].Value as string;

		/// <summary>
		/// Returns the color in which the question must be displayed, based on the foregoing properties.
		/// </summary>
		public string Color => this["Color"].Value as string;

		/// <summary>
		/// Returns if an answer is required ('filled in') before it is possible to proceed to the next question or
		/// before it is able to close the form.
		/// </summary>
		public string IsRequired => this["IsRequired"].Value as string;

		/// <summary>
		/// Returns if the questions condition(IsVisible) is complied with.
		/// </summary>
		public bool ConditionComplies => (bool) this["ConditionComplies"].Value;
	}
}
