/*
 * Wraps a shared parameter value for display and applies the display options to it once, at
 * construction: it preselects the standard option in the extra-info choice list and turns on
 * saving extra info without a value and mean auto-calculation. Label, visibility and read-only
 * flags are derived from both the display options and the shared value's state. Picking from the
 * option list stores the choice on the shared value, and both the option command and the unfocused
 * command call UnfocusedCallback only once every value is set. Value1ReadOnly and Value3ReadOnly
 * are worked out on first read and cached, and MakeReadonly locks every value and the option
 * command.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Measurements.Publics;
using ZenreNor.Mobile.Modules.Measurements.Publics.Models;
using ZenreNor.Mobile.Modules.DDR.Publics.Models;

namespace ZenreNor.Mobile.Modules.Measurements.Models
{
    internal class ParameterValue : Notifier, IParameterValue
    {
        public ParameterValue(IParameterDisplayOptions displayOptions, ISharedParameterValue sharedParameterValue)
        {
            SharedParameterValue = sharedParameterValue;
            DisplayOptions = displayOptions;

            // The standard option is matched to a choice list entry by Description; a null result
            // from FirstOrDefault is passed on as is, and a standard option that is not an
            // IChoiceListItem compares as a null description.
            if (displayOptions.StandardOption != null && !displayOptions.StandardOption.ObjectId.IsVoid)
            {
                sharedParameterValue.SetExtraInfoObject(sharedParameterValue.ExtraInfoChoiceList.FirstOrDefault(peiclo => 
                    peiclo.Description == (displayOptions.StandardOption as IChoiceListItem)?.Description));
            }

            // The option reads inverted here: a false SaveValue4OnlyWithValue is what turns on
            // saving extra info without a value.
            if (!displayOptions.SaveValue4OnlyWithValue)
            {
                sharedParameterValue.EnableSavingExtraInfoWithoutValue();
            }

            if (displayOptions.AutoCalcArteryMean)
            {
                sharedParameterValue.EnableAutoCalcArteryMean();
            }
            
            if (displayOptions.AutoCalcMean)
            {
                sharedParameterValue.EnableAutoCalcMean();
            }
            
            OptionListCommand = new AsyncCommand(ExecuteOptionListCommand, CanExecuteOptionListCommand);
            // The command parameter is ignored; the command only runs the all-values-set check.
            UnfocusedCommand = new Command(obj => SendUnfocusedMessageIfNeeded());
        }

        private void SendUnfocusedMessageIfNeeded()
        {
            // The callback runs only when the shared value reports all values set, and a null
            // callback is skipped.
            if (SharedParameterValue.HasAllValuesSet())
            {
                UnfocusedCallback?.Invoke();
            }
        }
        
        /// <summary>
        /// The service is looked up through the locator on each access and not kept in a field.
        /// </summary>
        private INavigationService NavigationService => ServiceLocator.Default.GetService<INavigationService>();

        private IResourceService ResourceService => ServiceLocator.Default.GetService<IResourceService>();

        public Action UnfocusedCallback { get; set; }

        public async Task ExecuteOptionListCommand(object obj)
        {
            // The search is a case-insensitive substring match on Description, typed text becomes
            // a new option with that Description, and whether free text is offered comes from
            // TextOptionEnabled.
            await NavigationService.SelectObjectWithFreeText(SharedParameterValue.ExtraInfoChoiceList,
                Label,
                ResourceService.GetResource("Measurements", "MeasurementChoiceListSearchText"),
                option => option.Description,
                text => new ParameterExtraInfoChoiceListOption { Description = text },
                (searchString, option) => option.Description.ToLower().IndexOf(searchString.ToLower()) != -1,
                SetExtraInfoItem,
                SharedParameterValue.TextOptionEnabled);

            // Runs after the selection screen's task completes, so a pick that fills the last
            // value triggers UnfocusedCallback.
            SendUnfocusedMessageIfNeeded();
        }

        /// <summary>
        /// Starts true and is cleared only by MakeReadonly; nothing sets it back.
        /// </summary>
        private bool _canExecuteOptionListCommand = true;

        public bool CanExecuteOptionListCommand(object obj)
        {
            return _canExecuteOptionListCommand;
        }

        public Command OptionListCommand { get; private set; }

        /// <summary>
        /// Turned off only by HideLabelAndUnit, which raises no change notification.
        /// </summary>
        public bool ShowLabelAndUnit { get; private set; } = true;

        public string Code { get; set; }
        public string Comment { get; set; }

        private string _name;
        public string Name
        {
            get => _name;
            set
            {
                _name = value;
                RaisePropertyChanged();
            }
        }

        public string Label
        {
            get
            {
                // A blank or whitespace AlternateLabel counts as unset, so "  " falls back to
                // Name; setting Name notifies only Name, not Label.
                if (!string.IsNullOrWhiteSpace(DisplayOptions.AlternateLabel))
                {
                    return DisplayOptions.AlternateLabel;
                }

                return Name;
            }
        }

        public string ParameterCode { get; set; }
        public string Unit { get; set; }
        public Command UnfocusedCommand { get; set; }
        public bool IsValid(Action<string> onError)
        {
            return true;
        }

        public IParameterDisplayOptions DisplayOptions { get; private set; }
        public ISharedParameterValue SharedParameterValue { get; private set; }

        private void SetExtraInfoItem(IParameterExtraInfoChoiceListOption selectedOption)
        {
            SharedParameterValue.SetExtraInfoObject(selectedOption);
        }

        public bool EnableOptionList
        {
            get
            {
                // Example: with an option list and Value4ReadOnly false the list is enabled, and
                // Value4ReadOnly true disables it.
                return SharedParameterValue.HasOptionList && !DisplayOptions.Value4ReadOnly;
            }
        }

        public bool ShowValue1
        {
            get
            {
                // Example: with an option list and HideScore true, value 1 stays hidden even when
                // Value1Show is true.
                return !SharedParameterValue.HideValue1 && DisplayOptions.Value1Show &&
                       (!SharedParameterValue.HasOptionList || !SharedParameterValue.HideScore);
            }
        }

        private bool? _value1ReadOnly;
        public bool Value1ReadOnly
        {
            get
            {
                if (_value1ReadOnly == null)
                {
                    // A calculated value is read-only regardless of options, and a scored value is
                    // read-only only when the display options ask for it; the result is cached, so
                    // later changes to these inputs are not picked up.
                    _value1ReadOnly = (SharedParameterValue.HasScore && DisplayOptions.Value1ReadOnly) || SharedParameterValue.IsCalculated;
                }

                return _value1ReadOnly.Value;
            }
            set
            {
                _value1ReadOnly = value;
                RaisePropertyChanged();
            }
        }


        private bool _value2ReadOnly = false;

        public bool Value2ReadOnly
        {
            get => _value2ReadOnly;
            set
            {
                _value2ReadOnly = value;
                RaisePropertyChanged();
            }
        }


        public bool? _value3ReadOnly = null;

        public bool Value3ReadOnly
        {
            get
            {
                if (_value3ReadOnly == null)
                {
                    // Cached on first read like Value1ReadOnly; either mean auto-calculation makes
                    // value 3 read-only.
                    _value3ReadOnly = SharedParameterValue.AutoCalcMean || SharedParameterValue.AutoCalcArteryMean;
                }

                return _value3ReadOnly.Value;
            }
            set
            {
                _value3ReadOnly = value;
                RaisePropertyChanged();
            }
        }

        private int? _numDecimals;
        public int NumDecimals
        {
            // Precedence: an explicitly set value, then the display options' value unless it is -1
            // or DisplayOptions is null, then the shared value's. Example: display 2 gives 2, and
            // display -1 gives SharedParameterValue.NumDecimals.
            get => _numDecimals ?? ((DisplayOptions?.NumDecimals ?? -1) == -1
                   ? SharedParameterValue.NumDecimals
                   : (DisplayOptions?.NumDecimals ?? -1));
            set 
            {
                _numDecimals = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Goes through the setters so bound views are notified; the option list command is told
        /// its can-execute changed.
        /// </summary>
        public void MakeReadonly()
        {
            Value1ReadOnly = true;
            Value2ReadOnly = true;
            Value3ReadOnly = true;
            // The flag is cleared before InvalidateCanExecute so the re-query of
            // CanExecuteOptionListCommand sees false.
            _canExecuteOptionListCommand = false;
            OptionListCommand.InvalidateCanExecute();
        }

        public void HideLabelAndUnit()
        {
            ShowLabelAndUnit = false;
        }
    }
}
