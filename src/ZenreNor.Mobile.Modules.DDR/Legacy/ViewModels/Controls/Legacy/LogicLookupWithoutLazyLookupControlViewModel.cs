/*
 * Presents a single-choice list built from report rows in the control's extra data and stores the
 * chosen item's ObjectId as the answer. Initialize builds Options once, turning each row into a
 * LookupOption shaped by the lazily cached configuration. SetGivenAnswer then restores the
 * selection by matching an option's Code against the stored value. User changes go through
 * SelectedOption, which accepts writes only while the control is editable, and CommitAnswer copies
 * the selection into the answer.
 */
using ZenreNor.Mobile.Modules.DDR.Models;
using ZenreNor.Mobile.Modules.DDR.Models.Configuration;
using ZenreNor.PlatformServices.Questionnaire.Contracts.TypedValue;
using ZenreNor.PlatformServices.Questionnaire.Contracts.Wizard;
using System.Collections.ObjectModel;
using System.Linq;

namespace ZenreNor.Mobile.Modules.DDR.Legacy.ViewModels.Controls.Legacy
{
    /// <summary>
    /// Represents the view model for logic lookup controls.
    /// </summary>
    public class LogicLookupWithoutLazyLookupControlViewModel : BaseControlViewModel<LogicLookupValue>
    {
        /// <summary>
        /// SetGivenAnswer writes this backing field directly, so a restored answer is shown even on
        /// a read-only control.
        /// </summary>
        private ChoiceListItemWrapper _selectedOption;
        private LogicLookupConfiguration _logicLookupConfiguration;

        /// <summary>
        /// Gets or sets the options.
        /// </summary>
        public ObservableCollection<ChoiceListItemWrapper> Options { get; private set; }

        /// <summary>
        /// Gets or sets the selected option.
        /// </summary>
        public ChoiceListItemWrapper SelectedOption
        {
            get
            {
                return _selectedOption;
            }
            set
            {
                // Writes are dropped while the control is not editable, which also makes
                // ClearAnswer do nothing in that state.
                if (IsEditable)
                {
                    _selectedOption = value;
                    RaisePropertyChanged(nameof(SelectedOption));
                }
            }
        }

        /// <summary>
        /// Gets the logic lookup configuration.
        /// </summary>
        public LogicLookupConfiguration LogicLookupConfiguration
        {
            get
            {
                // Resolved on first access and kept; a null result is looked up again on the next
                // read.
                if (_logicLookupConfiguration == null)
                {
                    _logicLookupConfiguration = GetConfigurationObject<LogicLookupConfiguration>();
                }
                return _logicLookupConfiguration;
            }
        }

        /// <inheritdoc />
        protected override void CommitAnswer()
        {
            // With nothing selected, the answer keeps whatever value it already had.
            if (SelectedOption != null)
            {
                Answer.Value = SelectedOption.ChoiceListItem.ObjectId;
            }
        }

        /// <inheritdoc />
        protected override void SetGivenAnswer()
        {
            if (Answer?.Value != null)
            {
                // Searches Options, so Initialize must have filled it first; if no option's Code
                // equals the stored value's text, the selection becomes null and
                // IsFilledRequiredField reports false.
                _selectedOption = Options.FirstOrDefault(obj => obj.ChoiceListItem.Code.Equals(Answer.Value.ToString()));
                RaisePropertyChanged(nameof(SelectedOption));
            }
        }

        /// <inheritdoc />
        public override bool IsFilledRequiredField()
        {
            return SelectedOption != null;
        }

        /// <inheritdoc />
        protected override void Initialize()
        {
            Options = GetOptionsFromExtraData();
        }

        /// <summary>
        /// Gets options from the extra data without using lazy look-up
        /// </summary>
        /// <returns>The new observable collection representing the options</returns>
        private ObservableCollection<ChoiceListItemWrapper> GetOptionsFromExtraData()
        {
            var choicelistItems = new ObservableCollection<ChoiceListItemWrapper>();

            // When ExtraData is another type or has no ReportData, the control gets an empty list
            // rather than null.
            if (ExtraData is LogicLookupExtraData extraData && extraData.ReportData != null)
            {
                foreach (var item in extraData.ReportData)
                {
                    var option = new LookupOption(item, LogicLookupConfiguration);
                    choicelistItems.Add(new ChoiceListItemWrapper(option));
                }
            }
            return choicelistItems;
        }

        /// <inheritdoc />
        protected override void ClearAnswer()
        {
            SelectedOption = null;
        }
    }
}
