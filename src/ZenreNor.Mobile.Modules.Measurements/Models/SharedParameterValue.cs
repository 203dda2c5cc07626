/*
 * Holds the editable value of one measurement parameter as up to three strings, each with parsed
 * double and boolean views, and raises a change notification for every view when its string
 * changes. Create picks the concrete subclass from the parameter type, fills the choice list from
 * the parameter's non-expired options and preselects the standard option. The Value1 setter and
 * SetExtraInfoObject call each other to keep ExtraInfo, the selected option's description, in step
 * with Value1: by description for text parameters and by score for scored lists. GetPostValue
 * builds the base post record that subclasses extend with their own value fields.
 */
using System.Collections.ObjectModel;
using System.Linq;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Modules.DDR.Publics.Models;
using ZenreNor.Mobile.Modules.Measurements.Publics.Enumerations;
using ZenreNor.Mobile.Modules.Measurements.Publics.Models;
using ZenreNor.PlatformServices.Measurements.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Measurements.Models
{
    public abstract class SharedParameterValue : Notifier, ISharedParameterValue
    {
        public abstract ParameterType ParameterType { get; }

        public abstract bool HasAllValuesSet();

        /// <summary>
        /// Assigned only by Create; ParameterReference, HideScore, TextOptionEnabled, IsCalculated
        /// and NumDecimals all dereference it.
        /// </summary>
        private IParameterObject ParameterObject { get; set; }
        public HiXObjectReference ParameterReference => this.ParameterObject.ObjectId;

        private string _errorMessage;
        public string ErrorMessage
        {
            get
            {
                return _errorMessage;
            }
            set
            {
                _errorMessage = value;
                RaisePropertyChanged(nameof(ErrorMessage));
            }
        }

        private string _value1;
        public string Value1
        {
            get
            {
                return _value1;
            }
            set
            {
                _value1 = value;
                // Looked up before any sync so the new value can be compared with the option
                // ExtraInfo currently names; two options sharing that description make
                // SingleOrDefault throw.
                var selectedOption = ExtraInfoChoiceList.SingleOrDefault(peiclo => peiclo.Description == ExtraInfo);
                if (ParameterType == ParameterType.Text)
                {
                    //If a value is set the Omschrijving need to match the selected  option
                    if (HasOptionList && selectedOption?.Description != Value1)
                    {
                        // Selects the option whose description equals the new text, or clears
                        // ExtraInfo when none does.
                        SetExtraInfoObject(ExtraInfoChoiceList.FirstOrDefault(peiclo => peiclo.Description == this.Value1));
                    }
                }
                else
                {
                    // Example with options A (score 2) and B (score 5) and ExtraInfo "A": setting
                    // Value1 to "5" finds that A's score differs and selects B, and
                    // SetExtraInfoObject writes 5 back through Value1AsDouble; that nested call
                    // sees B's score equal 5 and stops.
                    if (HasScore)
                    {
                        //check if there is a selected option if the value stays the same
                        if (selectedOption?.Score != Value1AsDouble)
                        {
                            //check if the score is one of the list if not clear the Omschrijving
                            SetExtraInfoObject(ExtraInfoChoiceList.FirstOrDefault(peiclo => peiclo.Score == Value1AsDouble));
                        }
                    }
                }
                // All three views derive from the same string, so each one is notified.
                RaisePropertyChanged(nameof(Value1));
                RaisePropertyChanged(nameof(Value1AsBoolean));
                RaisePropertyChanged(nameof(Value1AsDouble));
            }
        }
        public double? Value1AsDouble
        {
            get
            {
                // double.TryParse uses the current culture, as does ToString in the setters, so a
                // value round-trips; text that does not parse reads as null.
                return double.TryParse(Value1, out var d) ? d : (double?) null;
            }
            set
            {
                // A null clears the text to an empty string, which then reads back as null.
                Value1 = value?.ToString() ?? string.Empty;
            }
        }
        public bool Value1AsBoolean
        {
            // Anything bool.TryParse rejects, including null or empty text, reads as false.
            get { return bool.TryParse(Value1, out var d) && d; }
            set { Value1 = value.ToString(); }
        }

        private string _value2;
        public string Value2
        {
            get
            {
                return _value2;
            }
            set { _value2 = value; RaisePropertyChanged(nameof(Value2)); RaisePropertyChanged(nameof(Value2AsBoolean)); RaisePropertyChanged(nameof(Value2AsDouble)); }
        }
        public double? Value2AsDouble
        {
            get { return double.TryParse(Value2, out var d) ? d : (double?) null; }
            // Nullable ToString gives an empty string for null, so a null here also clears the
            // text.
            set { Value2 = value.ToString(); }
        }
        public bool Value2AsBoolean
        {
            get { return bool.TryParse(Value2, out var d) && d; }
            set { Value2 = value.ToString(); }
        }
        private string _value3;
        public string Value3
        {
            get
            {
                return _value3;
            }
            set { _value3 = value; RaisePropertyChanged(nameof(Value3)); RaisePropertyChanged(nameof(Value3AsBoolean)); RaisePropertyChanged(nameof(Value3AsDouble)); }
        }
        public double? Value3AsDouble
        {
            get { return double.TryParse(Value3, out var d) ? d : (double?) null; }
            set { Value3 = value.ToString(); }
        }
        public bool Value3AsBoolean
        {
            get { return bool.TryParse(Value3, out var d) && d; }
            set { Value3 = value.ToString(); }
        }
        private string _extraInfo;
        public string ExtraInfo
        {
            get
            {
                return _extraInfo;
            }
            set
            {
                _extraInfo = value;
                RaisePropertyChanged(nameof(ExtraInfo));
            }
        }

        /// <summary>
        /// Every post record has type "METINGEN_PARAMVALUE" and carries Valid as true plus
        /// EXTRAINFO, sent as an empty string when no option is selected; subclasses call this and
        /// then append their value fields.
        /// </summary>
        public virtual PostParameterValue GetPostValue()
        {
            var postValues = new PostValues("METINGEN_PARAMVALUE",
                PostValuesMode.ExistingAndNew);

            postValues.Fields.Add(new PostValueField("Valid", PostValueFieldType.Boolean, true));
            postValues.Fields.Add(new PostValueField("EXTRAINFO", PostValueFieldType.String,
                            ExtraInfo ?? string.Empty));
            return new PostParameterValue
            {
                ParameterDefinition = this.ParameterReference,
                Values = postValues
            };
        }

        /// <summary>
        /// Only the listed types get a value subclass; any other type returns the unsupported
        /// variant at once, with no choice list and no standard option.
        /// </summary>
        public static ISharedParameterValue Create(IParameterObject parameter, ParameterType type)
        {
            SharedParameterValue value;
            switch (type)
            {
                case ParameterType.Digit:
                    value = new SharedParameterValueBoolean { ParameterObject = parameter };
                    break;
                case ParameterType.Number:
                    value = new SharedParameterValueDouble { ParameterObject = parameter };
                    break;
                case ParameterType.Blood:
                    value = new SharedParameterValuePressure { ParameterObject = parameter };
                    break;
                case ParameterType.Single:
                    value = new SharedParameterValueSingle { ParameterObject = parameter };
                    break;
                case ParameterType.Text:
                    value = new SharedParameterValueText { ParameterObject = parameter };
                    break;
                case ParameterType.TroikaPolyPore:
                    value = new SharedParameterValueTriple { ParameterObject = parameter };
                    break;
                default:
                    return new SharedParameterValueUnsupported { ParameterObject = parameter };
            }

            if (parameter.HasOptionList)
            {
                // Expired options are left out, and each kept option is copied as its description
                // and score only.
                foreach (var item in (parameter.OptionList as IChoiceList).ChoiceListItemsWithoutExpired)
                {
                    
                        value.ExtraInfoChoiceList.Add(new ParameterExtraInfoChoiceListOption
                        {
                            Description = item.Description,
                            Score = item.Score
                        });
                    
                }

                // The standard option is matched by description, so one whose description is not
                // among the copied options selects nothing; on a scored list, selecting it also
                // sets Value1 to its score.
                if (!parameter.StandardOption.ObjectId.IsVoid)
                {
                    value.SetExtraInfoObject(value.ExtraInfoChoiceList.FirstOrDefault(peiclo => peiclo.Description == (parameter.StandardOption as IChoiceListItem)?.Description));
                }
            }

            return value;
        }

        /// <summary>
        /// Changes Value1 only when the list is scored and the description actually changed, which
        /// is what ends the round trip with the Value1 setter; on a scored list, a null option that
        /// clears a previously set ExtraInfo also clears Value1.
        /// </summary>
        public virtual void SetExtraInfoObject(IParameterExtraInfoChoiceListOption selectedOption)
        {
            var oldValue = this.ExtraInfo;
            ExtraInfo = selectedOption?.Description;
            if (HasScore && oldValue != ExtraInfo)
            {
                Value1AsDouble = selectedOption?.Score;
            }
        }

        public bool HasOptionList => ExtraInfoChoiceList.Any();
        ObservableCollection<IParameterExtraInfoChoiceListOption> _extraInfoChoiceList;
        public ObservableCollection<IParameterExtraInfoChoiceListOption> ExtraInfoChoiceList => _extraInfoChoiceList ?? (_extraInfoChoiceList = new ObservableCollection<IParameterExtraInfoChoiceListOption>());
        /// <summary>
        /// A list whose options all score 0 counts as unscored, so option selection then leaves
        /// Value1 alone.
        /// </summary>
        public bool HasScore => ExtraInfoChoiceList.Any(peiclo => peiclo.Score != 0);
        public bool HideScore => ParameterObject.HideScore;
        public bool TextOptionEnabled=>ParameterObject.TextOptionEnabled;
        public bool IsCalculated => ParameterObject.IsCalculated;
        public virtual bool HideValue1 => false;
        /// <summary>
        /// One-way switches: no member here resets these flags, and the Double subclass reads the
        /// extra-info one in GetPostValue.
        /// </summary>
        public void EnableSavingExtraInfoWithoutValue() => _saveExtraInfoWithoutValueEnabled = true;
        public void SetOmitValue3FromPostValue() => _omitValue3FromPostValue = true;

        protected bool _omitValue3FromPostValue;
        protected bool _saveExtraInfoWithoutValueEnabled;

        
        /// <summary>
        /// The defaults report no automatic mean and ignore the enable calls; subclasses can
        /// override them.
        /// </summary>
        public virtual bool AutoCalcMean => false;
        public virtual bool AutoCalcArteryMean => false;
        public virtual void EnableAutoCalcMean() { }

        public virtual void EnableAutoCalcArteryMean() { }

        public int NumDecimals => ParameterObject.NumDecimals;
    }
}
