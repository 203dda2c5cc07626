/*
 * Drives a lookup answer whose options come from a LogicLookupLookupProvider. Initialization
 * builds the provider from the cached configuration, a void result model of the main answer set,
 * the tree item id and the editability at that moment. It then resolves any stored Value back into
 * a LookupOption. The view commits through CommitAction, which writes the selected option's
 * ObjectId into the answer.
 */
namespace ZenreNor.Mobile.Modules.DDR.Legacy.ViewModels.Controls
{
    using System;
    using System.Threading.Tasks;
    using ZenreNor.Mobile.Core.Data;
    using ZenreNor.Mobile.Modules.DDR.Legacy.Models;
    using ZenreNor.Mobile.Modules.DDR.Models;
    using ZenreNor.Mobile.Modules.DDR.Models.Configuration;
    using ZenreNor.Mobile.Modules.DDR.Utilities;
    using ZenreNor.PlatformServices.Questionnaire.Contracts.TypedValue;

    public class LogicLookupControlViewModel : BaseControlViewModel<LogicLookupValue>
    {
        private LookupOption _selectedOption;
        private LogicLookupConfiguration _logicLookupConfiguration;
        private ILookupProvider _logicLookupLookupProvider;

        public LookupOption SelectedOption
        {
            get => _selectedOption;
            set
            {
                _selectedOption = value;
                RaisePropertyChanged(nameof(SelectedOption));
            }
        }

        /// <summary>
        /// The configuration is loaded on first access and then reused, including by the provider
        /// built during initialization.
        /// </summary>
        public LogicLookupConfiguration LogicLookupConfiguration 
        {
            get
            {
                if (_logicLookupConfiguration == null)
                {
                    _logicLookupConfiguration = GetConfigurationObject<LogicLookupConfiguration>();
                }

                return _logicLookupConfiguration;
            }
        }

        /// <summary>
        /// This exposes CommitAnswerInAnswerSet as a delegate so the view can trigger a commit
        /// after a pick.
        /// </summary>
        public Action CommitAction { get; }

        public ILookupProvider LogicLookupLookupProvider
        { 
            get => _logicLookupLookupProvider;
            set
            {
                _logicLookupLookupProvider = value;
                RaisePropertyChanged(nameof(LogicLookupLookupProvider));
            }
        }

        public LogicLookupControlViewModel()
        {
            CommitAction = CommitAnswerInAnswerSet;
        }

        /// <inheritdoc />
        protected override void CommitAnswer()
        {
            // A null selection leaves Answer.Value as it was.
            if (SelectedOption != null)
            {
                Answer.Value = SelectedOption.ObjectId;
            }
        }

        /// <summary>
        /// Filled state follows the current selection, not the stored Value.
        /// </summary>
        public override bool IsFilledRequiredField() => SelectedOption != null;

        protected override async Task InitializeDataAsync()
        {
            await base.InitializeDataAsync();
            
            LogicLookupLookupProvider = new LogicLookupLookupProvider(
                LogicLookupConfiguration,
                DDRUtilities.CreateVoidQuestionnaireResultModel(AnswerSet),
                TreelayItem.ObjectId, 
                IsEditable);

            // A stored value is fetched through the provider. A result that is not a LookupOption
            // leaves SelectedOption null.
            if (Answer?.Value != null)
            {
                var logicLookupResultItem = await LogicLookupLookupProvider.FetchItemAsync(Answer.Value);
                SelectedOption = logicLookupResultItem as LookupOption;
            }
        }

        protected override void ClearAnswer()
        {
            SelectedOption = null;
        }
    }
}
