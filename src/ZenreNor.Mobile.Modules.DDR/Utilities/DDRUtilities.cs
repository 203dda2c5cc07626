using System;
using System.Linq;
using ZenreNor.Mobile.Modules.DDR.Legacy.Models.AnswerSets;
using ZenreNor.Mobile.Modules.DDR.Publics.Models;
using ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol;
using ZenreNor.PlatformServices.Questionnaire.Contracts.Wizard;
using static ZenreNor.PlatformServices.Shared.SharedConstants;

namespace ZenreNor.Mobile.Modules.DDR.Utilities
{
	public static class DDRUtilities
	{
		/// <summary>
		/// predefined <see cref="DateTime"/> MinValue
		/// </summary>
		public static DateTime EmptyDateTime => CSDateTime.CSEMPTYDT;

		/// <summary>
		/// predefined empty <see cref="DateTime"/>-value
		/// </summary>
		public static DateTime EmptyDate => CSDateTime.CSEMPTYDATE;

		/// <summary>
		/// Is 'F' when an answer from a question may no longer be changed or removed.
		/// </summary>
		public const string WizardPropertiesFalse = "F";

		/// <summary>
		/// Is 'T' when an answer from a question may be changed or removed.
		/// </summary>
		public const string WizardPropertiesTrue = "T";

		/// <summary>
		/// Checks if the display type is set to a value that means read only mode, depending on if the 'WizardProperties'
		/// is set to a value that means read only for this specific wizard.
		/// </summary>
		public static bool IsReadOnlyByWizard(IWizardProperties wizardProperties)
		{
			return wizardProperties != null && wizardProperties.IsEditable == WizardPropertiesFalse;
		}

		/// <summary>
		/// Compares two nullable values of the same generic type.
		/// </summary>
		/// <typeparam name="T">The generic type of both nullable parameters.</typeparam>
		/// <param name="oldValue">The old value.</param>
		/// <param name="newValue">The new value.</param>
		/// <returns>True if the given values differ and if the given values have a changed value.</returns>
		internal static bool HasChangedValue<T>(T? oldValue, T? newValue)
			where T : struct
		{
			// Two nulls count as unchanged.
			if (!oldValue.HasValue && !newValue.HasValue)
			{
				return false;
			}

			// A value appearing or disappearing counts as a change, even though there is nothing
			// to compare.
			if ((!oldValue.HasValue && newValue.HasValue) || (!newValue.HasValue && oldValue.HasValue))
			{
				return true;
			}

			// ReSharper disable once PossibleInvalidOperationException
			return !oldValue.Value.Equals(newValue.Value);
		}

		/// <summary>
		/// Creates a questionnaire result model that contains no steps.
		/// </summary>
		internal static QuestionnaireResultModel CreateVoidQuestionnaireResultModel(AnswerSetModel answerSet)
		{
			// No steps are added, so the result carries only the form time, startable
			// questionnaire and related object of the answer set.
			return new QuestionnaireResultModel
			{
				FormDateTime = answerSet.FormDateTime,
				StartableQuestionnaireId = answerSet.StartableQuestionnaireId,
				RelatedObjectId = answerSet.RelatedObjectId
			};
		}

		/// <summary>
		/// Removes the <see cref="AnswerSetFinalStepModel">Final step</see> from an
		/// <see cref="AnswerSetModel">AnswerSet</see>, allowing the user to make changes to a previously saved form after
		/// pressing the 'Back' button.
		/// </summary>
		/// <param name="answerSet">The <see cref="AnswerSetModel">AnswerSet</see> in which the finalstep must be processed.</param>
		internal static void RemoveFinalStep(AnswerSetModel answerSet)
		{
			// Only the first step whose data source is an ExchangeableFinalStep is removed. An
			// answer set without one is left untouched.
			var finalStep = answerSet.Steps.FirstOrDefault(step => step.DataSource is ExchangeableFinalStep);
			if (finalStep != null)
			{
				answerSet.Steps.Remove(finalStep);
			}
		}

		/// <summary>
		/// Checks if the given <see cref="IWizardProperties"/> is visible in a questionnaire.
		/// </summary>
		/// <param name="wizardProperties">Wizardproperties to check the availability for.</param>
		/// <returns>True if the question is visible in the questionnaire, otherwise false.</returns>
		internal static bool IsVisibleQuestionnaireItem(IWizardProperties wizardProperties)
		{
			// Without wizard properties, the item is treated as hidden.
			if (wizardProperties == null)
			{
				return false;
			}

			// Only an explicit "F" hides the item. Null, empty or any other value leaves it
			// available, so missing flags default to shown.
			if (!string.IsNullOrEmpty(wizardProperties.IsAvailable)
				&& wizardProperties.IsAvailable.Equals(WizardPropertiesFalse))
			{
				return false;
			}

			// Availability is checked before visibility, and either one set to "F" hides the item.
			if (!string.IsNullOrEmpty(wizardProperties.IsVisible)
				&& wizardProperties.IsVisible.Equals(WizardPropertiesFalse))
			{
				return false;
			}

			// Reached only when neither IsAvailable nor IsVisible is "F".
			return true;
		}
	}
}
