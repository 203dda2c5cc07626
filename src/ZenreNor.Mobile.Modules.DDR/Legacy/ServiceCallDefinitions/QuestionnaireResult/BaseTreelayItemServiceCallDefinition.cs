/*
 * Describes, in priority order, the questionnaire item data templates this client can read and
 * what each supports. The base class walks this sequence with
 * DetermineActiveDataTemplateVersionAsync, asks the version checker whether each template exists
 * and stops at the first hit. That entry becomes both CurrentDataTemplate and the shared
 * QuestionnaireCriteriaHolder.Instance.CurrentDataTemplateVersion. The order is not strictly by
 * version suffix: "Old" variants sit between numbered ones, so moving an entry changes which
 * feature flags a given server ends up with.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.DDR.Models;
using ZenreNor.PlatformServices.Questionnaire.Contracts;
using System.Collections.Generic;

namespace ZenreNor.Mobile.Modules.DDR.Legacy.ServiceCallDefinitions.QuestionnaireResult
{
    /// <summary>
    /// Basisclass voor het ophalen van een vragenlijst itembel.
    /// </summary>
    /// <typeparam name="TResult">Het resultaat type van de vragenlijst itembel.</typeparam>
    abstract class BaseTreelayItemServiceCallDefinition<TResult> : BaseQuestionnaireServiceCallDefinition<IQuestionnaireConfigurationServiceAsync, TResult>, IPerformLiveCallDuringOfflineMode
    {
        #region Overrides of BaseQuestionnaireServiceCallDefinition<IQuestionnaireConfigurationServiceAsync,TResult>

        /// <inheritdoc />
        protected override IEnumerable<DataTemplateVersion> GetDataTemplateVersions()
        {
            // Tried first and the only entry that sets SupportsDrawing.
            yield return new DataTemplateVersion
            {
                DataTemplate = "QuestionnaireItemQuestion_v8",
                SupportsNullableNumericConfigurations = true,
                SupportsConfigurationOnTreelayExpiredChoiceItemsAndMeasurements = true,
                SupportsOrder = true,
                SupportsOrderFunctionality = true,
                SupportsPrefilledMeasurements = true,
                SupportsIntegratedAnswerSet = true,
                SupportsWorkflow = true,
                SupportsAdvancedObjectFields = true,
                SupportsMultiAnswerSets = true,
                SupportsDrawing = true
            };
            // Same flags as v8 minus drawing; v8 and v7 are the only entries with
            // SupportsMultiAnswerSets.
            yield return new DataTemplateVersion
            {
                DataTemplate = "QuestionnaireItemQuestion_v7",
                SupportsNullableNumericConfigurations = true,
                SupportsConfigurationOnTreelayExpiredChoiceItemsAndMeasurements = true,
                SupportsOrder = true,
                SupportsOrderFunctionality = true,
                SupportsPrefilledMeasurements = true,
                SupportsIntegratedAnswerSet = true,
                SupportsWorkflow = true,
                SupportsAdvancedObjectFields = true,
                SupportsMultiAnswerSets = true
            };
            // Drops multi answer sets but still has workflow and advanced object fields.
            yield return new DataTemplateVersion
            {
                DataTemplate = "QuestionnaireItemQuestion_v6",
                SupportsNullableNumericConfigurations = true,
                SupportsConfigurationOnTreelayExpiredChoiceItemsAndMeasurements = true,
                SupportsOrder = true,
                SupportsOrderFunctionality = true,
                SupportsPrefilledMeasurements = true,
                SupportsIntegratedAnswerSet = true,
                SupportsWorkflow = true,
                SupportsAdvancedObjectFields = true
            };
            // Ranked above v5, so a server offering both QuestionnaireItemQuestionOld_v2 and v5
            // gets this one: SupportsAdvancedObjectFields but no SupportsWorkflow.
            yield return new DataTemplateVersion
            {
                DataTemplate = "QuestionnaireItemQuestionOld_v2",
                SupportsNullableNumericConfigurations = true,
                SupportsConfigurationOnTreelayExpiredChoiceItemsAndMeasurements = true,
                SupportsOrder = true,
                SupportsOrderFunctionality = true,
                SupportsPrefilledMeasurements = true,
                SupportsIntegratedAnswerSet = true,
                SupportsAdvancedObjectFields = true
            };
            // Has workflow but no advanced object fields; no entry from here down sets
            // SupportsAdvancedObjectFields.
            yield return new DataTemplateVersion
            {
                DataTemplate = "QuestionnaireItemQuestion_v5",
                SupportsNullableNumericConfigurations = true,
                SupportsConfigurationOnTreelayExpiredChoiceItemsAndMeasurements = true,
                SupportsOrder = true,
                SupportsOrderFunctionality = true,
                SupportsPrefilledMeasurements = true,
                SupportsIntegratedAnswerSet = true,
                SupportsWorkflow = true
            };
            // Same flags as v3: integrated answer set, no workflow, and it outranks v4.
            yield return new DataTemplateVersion
            {
                DataTemplate = "QuestionnaireItemQuestionOld",
                SupportsNullableNumericConfigurations = true,
                SupportsConfigurationOnTreelayExpiredChoiceItemsAndMeasurements = true,
                SupportsOrder = true,
                SupportsOrderFunctionality = true,
                SupportsPrefilledMeasurements = true,
                SupportsIntegratedAnswerSet = true
            };
            // Identical flags to v5; only the template name differs. This is the last entry with
            // SupportsWorkflow.
            yield return new DataTemplateVersion
            {
                DataTemplate = "QuestionnaireItemQuestion_v4",
                SupportsNullableNumericConfigurations = true,
                SupportsConfigurationOnTreelayExpiredChoiceItemsAndMeasurements = true,
                SupportsOrder = true,
                SupportsOrderFunctionality = true,
                SupportsPrefilledMeasurements = true,
                SupportsIntegratedAnswerSet = true,
                SupportsWorkflow = true
            };
            // Identical flags to QuestionnaireItemQuestionOld.
            yield return new DataTemplateVersion
            {
                DataTemplate = "QuestionnaireItemQuestion_v3",
                SupportsNullableNumericConfigurations = true,
                SupportsConfigurationOnTreelayExpiredChoiceItemsAndMeasurements = true,
                SupportsOrder = true,
                SupportsOrderFunctionality = true,
                SupportsPrefilledMeasurements = true,
                SupportsIntegratedAnswerSet = true
            };
            // Explicitly turns off nullable numeric configurations, order functionality and
            // prefilled measurements, yet is the last entry with SupportsIntegratedAnswerSet.
            yield return new DataTemplateVersion
            {
                DataTemplate = "QuestionnaireItemOld_v2",
                SupportsNullableNumericConfigurations = false,
                SupportsConfigurationOnTreelayExpiredChoiceItemsAndMeasurements = true,
                SupportsOrder = true,
                SupportsOrderFunctionality = false,
                SupportsPrefilledMeasurements = false,
                SupportsIntegratedAnswerSet = true
            };
            // No integrated answer set; same flags as QuestionnaireItem_v3 below.
            yield return new DataTemplateVersion
            {
                DataTemplate = "QuestionnaireItemQuestion_v2",
                SupportsNullableNumericConfigurations = true,
                SupportsConfigurationOnTreelayExpiredChoiceItemsAndMeasurements = true,
                SupportsOrder = true,
                SupportsOrderFunctionality = true,
                SupportsPrefilledMeasurements = true
            };
            // Identical flags to QuestionnaireItemQuestion_v2.
            yield return new DataTemplateVersion
            {
                DataTemplate = "QuestionnaireItem_v3",
                SupportsNullableNumericConfigurations = true,
                SupportsConfigurationOnTreelayExpiredChoiceItemsAndMeasurements = true,
                SupportsOrder = true,
                SupportsOrderFunctionality = true,
                SupportsPrefilledMeasurements = true
            };
            // Loses prefilled measurements; same flags as QuestionnaireItem_v2.
            yield return new DataTemplateVersion
            {
                DataTemplate = "QuestionnaireItemQuestion",
                SupportsNullableNumericConfigurations = true,
                SupportsConfigurationOnTreelayExpiredChoiceItemsAndMeasurements = true,
                SupportsOrder = true,
                SupportsOrderFunctionality = true
            };
            // Identical flags to QuestionnaireItemQuestion.
            yield return new DataTemplateVersion
            {
                DataTemplate = "QuestionnaireItem_v2",
                SupportsNullableNumericConfigurations = true,
                SupportsConfigurationOnTreelayExpiredChoiceItemsAndMeasurements = true,
                SupportsOrder = true,
                SupportsOrderFunctionality = true
            };
            // Only nullable numeric configurations, expired item configuration and order remain.
            yield return new DataTemplateVersion
            {
                DataTemplate = "QuestionnaireItem",
                SupportsNullableNumericConfigurations = true,
                SupportsConfigurationOnTreelayExpiredChoiceItemsAndMeasurements = true,
                SupportsOrder = true
            };
            // Lowest priority, picked only when every template above is missing; like
            // QuestionnaireItemOld_v2 it sets SupportsNullableNumericConfigurations to false.
            yield return new DataTemplateVersion
            {
                DataTemplate = "QuestionnaireItemOld",
                SupportsNullableNumericConfigurations = false,
                SupportsConfigurationOnTreelayExpiredChoiceItemsAndMeasurements = true,
                SupportsOrder = true
            };
        }

        #endregion Overrides of BaseQuestionnaireServiceCallDefinition<IQuestionnaireConfigurationServiceAsync,TResult>
    }
}
