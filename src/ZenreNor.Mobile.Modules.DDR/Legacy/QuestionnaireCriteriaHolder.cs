using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Authentication;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.DDR.Legacy.Repositories;
using ZenreNor.Mobile.Modules.DDR.Models;
using ZenreNor.PlatformServices.Questionnaire.Contracts.Settings;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.DDR.Legacy
{
    /// <summary>
    /// Holder for questionnaire criteria.
    /// </summary>
    public class QuestionnaireCriteriaHolder : IDisposable
    {

        private bool _isInitialized;
        /// <summary>
        /// Resolved from the locator on every access, so Subscribe and Unsubscribe each look the
        /// service up separately.
        /// </summary>
        private IMessagingService MessagingService => ServiceLocator.Default
                                                                    .GetService<IMessagingService>();

        /// <summary>
        /// Every Supports* property that reads from this value dereferences it, so it must be
        /// assigned before any of them is read.
        /// </summary>
        public DataTemplateVersion CurrentDataTemplateVersion { get; internal set; }

        /// <summary>
        /// Gets a value indicating whether the current data template supports nullable numbers in controls.
        /// </summary>
        public bool SupportsNullableNumericConfigurations => CurrentDataTemplateVersion.SupportsNullableNumericConfigurations;

        /// <summary>
        /// Gets a value indicating whether the current data template supports when responds for Choices are distinct over treelay items and measurements.
        /// </summary>
        public bool SupportsConfigurationOnTreelayExpiredChoiceItemsAndMeasurements => CurrentDataTemplateVersion.SupportsConfigurationOnTreelayExpiredChoiceItemsAndMeasurements;

        /// <summary>
        /// Gets a value indicating whether the current data template supports the order of management.
        /// </summary>
        public bool SupportsOrder => CurrentDataTemplateVersion.SupportsOrder;

        /// <summary>
        /// Gets a value indicating whether the current data template supports the order functionality life cycle.
        /// </summary>
        public bool SupportsOrderFunctionality => CurrentDataTemplateVersion.SupportsOrderFunctionality;

        /// <summary>
        /// Gets a value indicating whether the current data template supports prefilled measurements.
        /// </summary>
        public bool SupportsPrefilledMeasurements => CurrentDataTemplateVersion.SupportsPrefilledMeasurements;

        /// <summary>
        /// Gets a value indicating whether the current data template supports the integrated answerset settings.
        /// </summary>
        public bool SupportsIntegratedAnswerSet => CurrentDataTemplateVersion.SupportsIntegratedAnswerSet;

        /// <summary>
        /// Gets a value indicating whether the current data template supports the advanced controls.
        /// </summary>
        public bool SupportsAdvancedObjectFields => CurrentDataTemplateVersion.SupportsAdvancedObjectFields;

        /// <summary>
        /// Gets a value indicating whether the current data template supports multiple answersets per lifecycle specification.
        /// </summary>
        public bool SupportsMultiAnswerSets => CurrentDataTemplateVersion.SupportsMultiAnswerSets;

        /// <summary>
        /// Get a value indicating whether the current data template supports drawing.
        /// </summary>
        public bool SupportsDrawing => CurrentDataTemplateVersion.SupportsDrawing;

        /// <summary>
        /// Gets a value indicating whether or not the current data template supports logic-lookups.
        /// </summary>
        public bool SupportsLazyLogicLookup { get; private set; }

        /// <summary>
        /// Gets a value indicating whether we need to enable ExtraData for this configuration.
        /// </summary>
        public bool EnableExtraData => !SupportsLazyLogicLookup;

        /// <summary>
        /// Gets a value indicating whether we're dealing with the calculations logic functionality.
        /// </summary>
        public bool SupportsCalculationConfiguration => true;

        /// <summary>
        /// Gets a value indicating whether we should retrieve the questionnaire with the old service that requires a treelay-item.
        /// </summary>
        public bool CanRetrieveQuestionnaireBasedOnTreelayItem { get; internal set; }

        /// <summary>
        /// Gets a value indicating whether we should retrieve the questionnaire with the new service that requires a treelay-item.
        /// </summary>
        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        public bool CanRetrieveQuestionnaireBasedOnTreelayItems { get; internal set; }

        /// <summary>
        /// Gets whether we can evaluate triggers and rules on logicmembers separately.
        /// </summary>
        internal bool CanEvaluateTriggersSeparately { get; set; }

        /// <summary>
        /// Gets a value indicating whether the current data template supports workflows functionality.
        /// </summary>
        public bool SupportsWorkflow => CurrentDataTemplateVersion.SupportsWorkflow;

        /// <summary>
        /// Gets the wizard settings for this questionnaire.
        /// </summary>
        public WizardVisualisationSettings WizardSettings { get; private set; }
        
        /// <summary>
        /// Gets the control id's for all the supported controls.
        /// </summary>
        public List<string> SupportedControlIds
        {
            get
            {
                // Filled once, on first access. It is not cleared on logoff, and callers get the
                // same list instance each time, so changes to it are seen by every caller.
                if (_supportedControlIds == null)
                    _supportedControlIds = ControlClassRegistry.Instance.GetSupportedControlIds();
                return _supportedControlIds;
            }
        }

        private List<string> _supportedControlIds;

        /// <summary>
        /// Created lazily by Instance. Creating it subscribes to logoff messages.
        /// </summary>
        private static QuestionnaireCriteriaHolder _instance;

        /// <summary>
        /// Static instance getter.
        /// </summary>
        public static QuestionnaireCriteriaHolder Instance => _instance ?? (_instance = new QuestionnaireCriteriaHolder());

        private QuestionnaireCriteriaHolder()
        {
            // On logoff only the flag is cleared. The four values from the last run stay readable
            // until InitializeAsync runs again.
            MessagingService.Subscribe<UserLoggedOffMessage>(this, msg => _isInitialized = false);
            // Fixed defaults that logoff does not reset.
            WizardSettings = new WizardVisualisationSettings
            {
                SubListsOnNewStep = false,
                PageOnTriggers = true,
                EnableWizardRules = true
            };
        }

        /// <summary>
        /// Initializes the <see cref="QuestionnaireCriteriaHolder"/>.
        /// </summary>
        public async Task InitializeAsync()
        {
            await InitializeSupportedPropertiesAsync();
        }

        private async Task InitializeSupportedPropertiesAsync()
        {
            // Returns at once after a completed run. Only the logoff handler clears the flag, so
            // the next call after a logoff queries the services again. If any of the calls below
            // throws, the flag stays false and the next call starts over from the first query.
            if (_isInitialized) return;
            
            CanRetrieveQuestionnaireBasedOnTreelayItem = await QuestionnaireConfigurationRepository.Instance.CanRetrieveQuestionnaireBasedOnTreelayItemAsync();
            CanRetrieveQuestionnaireBasedOnTreelayItems = await QuestionnaireConfigurationRepository.Instance.CanRetrieveQuestionnaireBasedOnTreelayItemsAsync();
            CanEvaluateTriggersSeparately = await QuestionnaireConfigurationRepository.Instance.CanEvaluateTriggersSeparatelyAsync();
            // EnableExtraData is the inverse of this value. Before the first run this is false, so
            // EnableExtraData reads true.
            SupportsLazyLogicLookup = await QuestionnaireRepository.Instance.GetLogicLookupQuestionLookUpServiceCaller(null, null, null).IsAvailableAsync();

            // Set only after all four results are stored. A partial run is never marked as
            // complete.
            _isInitialized = true;
        }

        /// <summary>
        /// After this, logoff no longer clears the flag, so InitializeAsync keeps returning early
        /// once a run has completed.
        /// </summary>
        public void Dispose()
        {
            MessagingService.Unsubscribe<UserLoggedOffMessage>(this);
        }
    }
}
