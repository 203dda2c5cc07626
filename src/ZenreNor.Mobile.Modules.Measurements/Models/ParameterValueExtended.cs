/*
 * Wraps a measurement parameter value exchange object and keeps local copies of its value fields
 * in nullable backing fields that are filled on first read. Local edits leave in two ways:
 * Boolean1, ExtraInfo and ExtraInfoObject raise DataValueChanged at once, while Data1 and the
 * three float fields are queued in PendingValueChanges, with consecutive edits to one field merged
 * into one entry. Update merges an incoming value on a background task and skips any field whose
 * latest queued edit is still pending. CancelChange writes an old value back into a backing field
 * without raising DataValueChanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.DDR.Publics.Models;
using ZenreNor.Mobile.Modules.Measurements.Publics.Enumerations;
using ZenreNor.Mobile.Modules.Measurements.Publics.Models;
using ZenreNor.Mobile.Modules.Measurements.Publics.ViewModelFields;
using ZenreNor.PlatformServices.Measurements.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Measurements.Models
{
    [Model("METINGEN_PARVALEXT")]
    public class ParameterValueExtended : ObjectModel, IParameterValueExtended
    {
        #region Data members

        /// <summary>
        /// Backing caches: once one of these holds a non-null value, the getters no longer read the
        /// exchange field and return the cached value.
        /// </summary>
        private bool? _boolean1;

        private string _data1;

        private string _extraInfo;

        private IChoiceListItem _extraInfoObject;

        private double? _float1;

        private double? _float2;

        private double? _float3;

        /// <summary>
        /// The entry most recently enqueued, kept so that a further edit to the same field updates
        /// it in place instead of adding a new entry.
        /// </summary>
        private FieldValueChanges _currentPendingValueChange;

        /// <summary>
        /// Set by the first CalcValue read when the field has a value, or by Update for
        /// calculations.
        /// </summary>
        private double? _calcValue;

        private string _errorMessage;

        /// <summary>
        /// Holds the enum default until Update or the setter assigns a level.
        /// </summary>
        private MeasurementParameterValidationLevel _errorLevel;

        #endregion Data members

        #region Constructors

        public ParameterValueExtended(ExchangeObject dataSource) : base(dataSource)
        {
            // The queue is created only here and has a private setter, so it is never null for the
            // rest of this class.
            PendingValueChanges = new Queue<FieldValueChanges>();
        }

        #endregion Constructors

        #region Public properties

        public bool Boolean1
        {
            // A missing field is cached as false, so the exchange field is read at most once.
            get { return _boolean1 ?? (_boolean1 = this["BOOLEAN1"]?.Value as bool? ?? false).Value; }
            set
            {
                if (Boolean1 != value)
                {
                    // The getter has already loaded the cache during the comparison, so oldValue
                    // is the stored value.
                    var oldValue = Boolean1;
                    _boolean1 = value;
                    RaisePropertyChanged(nameof(Boolean1));
                    // Boolean1 is never queued. It reports at once under the BOOLEAN1 key, which
                    // CancelChange also accepts.
                    RaiseDataValueChanged(nameof(BooleanFields.BOOLEAN1), Boolean1, oldValue);
                }
            }
        }

        public string Data1
        {
            // A null field value is not cached, so each read goes back to the exchange field until
            // a value is set.
            get { return _data1 ?? (_data1 = this["DATA1"]?.Value as string); }
            set
            {
                if (Data1 != value)
                {
                    // Reading Data1 in the comparison has already loaded _data1, so the queued old
                    // value is the stored string, or null.
                    AddOrUpdateValueChange(nameof(StringFields.DATA1), value, _data1);
                    _data1 = value;
                    RaisePropertyChanged(nameof(Data1));
                }
            }
        }

        public string ExtraInfo
        {
            get { return _extraInfo ?? (_extraInfo = this[nameof(ExtraInfo)]?.Value as string); }
            set
            {
                if (ExtraInfo != value)
                {
                    var oldValue = ExtraInfo;
                    _extraInfo = value;
                    RaisePropertyChanged(nameof(ExtraInfo));
                    RaiseDataValueChanged(nameof(ExtraInfo), ExtraInfo, oldValue);
                }
            }
        }

        public IChoiceListItem ExtraInfoObject
        {
            // A null lookup result is not cached, so the lookup runs again on each read while it
            // stays null.
            get { return _extraInfoObject ?? (_extraInfoObject = GetInitialExtraInfoObject()); }
            set
            {
                if (!Equals(ExtraInfoObject, value))
                {
                    var oldValue = ExtraInfoObject;
                    _extraInfoObject = value;
                    RaisePropertyChanged(nameof(ExtraInfoObject));
                    // The new value goes out as its ObjectId (null when cleared), while the old
                    // value goes out as the item itself, which is the form CancelChange casts
                    // back.
                    RaiseDataValueChanged(nameof(ExtraInfoObject),
                                          ((IObjectModel) ExtraInfoObject)?.ObjectId, oldValue);
                }
            }
        }

        private IChoiceListItem GetInitialExtraInfoObject()
        {
            var extraInfoObject = this[nameof(ExtraInfoObject)]?.Value as IChoiceListItem;

            // A null item, or one whose ObjectId is void, is returned without any option list
            // lookup.
            if (extraInfoObject == null || extraInfoObject.ObjectId.IsVoid)
            {
                return extraInfoObject;
            }

            // This cast requires ParameterObject to be the concrete ParameterObject class.
            var parameterObject = (ParameterObject)ParameterObject;

            if (parameterObject.OptionList == null)
            {
                return extraInfoObject;
            }

            // An expired item has no match and yields null; SingleOrDefault throws if more than
            // one item matches the ObjectId.
            return parameterObject.OptionList.ChoiceListItemsWithoutExpired
                                  .SingleOrDefault(cli => cli.ObjectId.Equals(extraInfoObject.ObjectId));
        }

        public double Float1
        {
            // A missing or null field is not cached and reads as 2147482624, so each such read
            // consults the field again.
            get { return _float1 ?? (_float1 = this["FLOAT1"]?.Value as double?) ?? 2147482624d; }
            set
            {
                if (Float1 != value)
                {
                    // The old value is the raw _float1, which is null when the field is empty. For
                    // example, with FLOAT1 empty, setting 37.5 queues OldValue null and Value
                    // 37.5, even though the getter read 2147482624.
                    AddOrUpdateValueChange(nameof(FloatFields.FLOAT1), value, _float1);
                    _float1 = value;
                    RaisePropertyChanged(nameof(Float1));
                }
            }
        }

        /// <summary>
        /// Same caching, fallback and queuing as Float1, under the FLOAT2 key.
        /// </summary>
        public double Float2
        {
            get { return _float2 ?? (_float2 = this["FLOAT2"]?.Value as double?) ?? 2147482624d; }
            set
            {
                if (Float2 != value)
                {
                    AddOrUpdateValueChange(nameof(FloatFields.FLOAT2), value, _float2);
                    _float2 = value;
                    RaisePropertyChanged(nameof(Float2));
                }
            }
        }

        /// <summary>
        /// Same caching, fallback and queuing as Float1, under the FLOAT3 key.
        /// </summary>
        public double Float3
        {
            get { return _float3 ?? (_float3 = this["FLOAT3"]?.Value as double?) ?? 2147482624d; }
            set
            {
                if (Float3 != value)
                {
                    AddOrUpdateValueChange(nameof(FloatFields.FLOAT3), value, _float3);
                    _float3 = value;
                    RaisePropertyChanged(nameof(Float3));
                }
            }
        }

        /// <summary>
        /// The getter hands out the live queue, so whatever dequeues from it changes how later
        /// edits are merged.
        /// </summary>
        public Queue<FieldValueChanges> PendingValueChanges { get; private set; }

        /// <summary>
        /// Merges consecutive edits to one field into one entry. Setting Float1 to 5 and then 6
        /// leaves a single FLOAT1 entry with Value 6 and the first OldValue. Setting Data1 after
        /// that starts a DATA1 entry, and setting Float1 again starts a second FLOAT1 entry.
        /// </summary>
        private void AddOrUpdateValueChange(string fieldName, object value, object oldValue)
        {
            // When the queue is empty, a new entry is started even if the last entry was for the
            // same field, so an entry already dequeued is never changed.
            if (PendingValueChanges.Count == 0 || _currentPendingValueChange == null ||
                _currentPendingValueChange.FieldName != fieldName)
            {
                _currentPendingValueChange = new FieldValueChanges
                {
                    FieldName = fieldName, Value = value, OldValue = oldValue
                };

                PendingValueChanges.Enqueue(_currentPendingValueChange);
            }
            else
            {
                // OldValue stays as it was at the first edit, so one entry spans from the original
                // value to the latest one.
                _currentPendingValueChange.Value = value;
            }
        }

        public void SetExtraInfo(IMeasurementChoiceListItem item)
        {
            // The Formule check comes first, so a null item on a Formule parameter clears Data1
            // and leaves ExtraInfoObject alone.
            if (ParameterObject.Type == ParameterType.Formule)
            {
                var oldValue = Data1;
                // Writes the backing field directly, which bypasses the pending queue that the
                // Data1 setter would use and reports DataValueChanged at once instead.
                _data1 = item?.Description;
                RaisePropertyChanged(nameof(Data1));
                RaiseDataValueChanged(nameof(StringFields.DATA1), Data1, oldValue);
            }
            else if (item is IChoiceListItem cli)
            {
                // Choice list items go through the ExtraInfoObject setter and so raise
                // DataValueChanged.
                ExtraInfoObject = cli;
            }
            else if (item == null)
            {
                ExtraInfoObject = null;
            }
            else
            {
                // Any other item kind keeps only its Description as free text in ExtraInfo.
                ExtraInfo = item?.Description;
            }
        }

        /// <summary>
        /// Declines when the most recent pending change is for this field or when the value is
        /// unchanged. Pending changes to other fields do not block it.
        /// </summary>
        public bool FieldCanBeUpdated(string fieldName, object currentFieldValue, object newFieldValue)
        {
            return (PendingValueChanges.Count == 0 || _currentPendingValueChange?.FieldName != fieldName) &&
                   !Equals(currentFieldValue, newFieldValue);
        }

        #endregion Public properties

        #region Public methods

        public Task Update(IParameterValueExtended parameterValueExtended,
                                   MeasurementParameterValidationLevel errorLevel, string errorMessage)
        {
            // The merge runs on a thread pool thread, so PropertyChanged is raised from that
            // thread. The returned task completes once the merge is done.
            return Task.Run(
                () =>
                {
                    if (IsCalculation)
                    {
                        // its ok no event!!
                        _calcValue = parameterValueExtended.CalcValue;
                        RaisePropertyChanged(nameof(CalcValue));
                    }
                    else
                    {
                        // Each parameter type copies only the fields it uses. Backing fields are
                        // written directly, so nothing is queued and DataValueChanged is not
                        // raised.
                        switch (ParameterObject.Type)
                        {
                            case ParameterType.Boolean:
                                // Boolean1 is never queued, so only an equal value can skip it
                                // here.
                                if (FieldCanBeUpdated(nameof(BooleanFields.BOOLEAN1), Boolean1, parameterValueExtended.Boolean1))
                                {
                                    _boolean1 = parameterValueExtended.Boolean1;
                                    RaisePropertyChanged(nameof(Boolean1));
                                }
                                break;
                            // Datum copies FLOAT1 and FLOAT2, checking each one separately, so one
                            // can be skipped while the other is copied.
                            case ParameterType.Datum:
                                if (FieldCanBeUpdated(nameof(FloatFields.FLOAT1), Float1, parameterValueExtended.Float1))
                                {
                                    _float1 = parameterValueExtended.Float1;
                                    RaisePropertyChanged(nameof(Float1));
                                }
                                if (FieldCanBeUpdated(nameof(FloatFields.FLOAT2), Float2, parameterValueExtended.Float2))
                                {
                                    _float2 = parameterValueExtended.Float2;
                                    RaisePropertyChanged(nameof(Float2));
                                }
                                break;
                            case ParameterType.Getal:
                                if (FieldCanBeUpdated(nameof(FloatFields.FLOAT1), Float1, parameterValueExtended.Float1))
                                {
                                    _float1 = parameterValueExtended.Float1;
                                    RaisePropertyChanged(nameof(Float1));
                                }
                                break;
                            // Tijd and Tijdsduur share this branch and copy all three floats.
                            case ParameterType.Tijd:
                            case ParameterType.Tijdsduur:
                                if (FieldCanBeUpdated(nameof(FloatFields.FLOAT1), Float1, parameterValueExtended.Float1))
                                {
                                    _float1 = parameterValueExtended.Float1;
                                    RaisePropertyChanged(nameof(Float1));
                                }
                                if (FieldCanBeUpdated(nameof(FloatFields.FLOAT2), Float2, parameterValueExtended.Float2))
                                {
                                    _float2 = parameterValueExtended.Float2;
                                    RaisePropertyChanged(nameof(Float2));
                                }
                                if (FieldCanBeUpdated(nameof(FloatFields.FLOAT3), Float3, parameterValueExtended.Float3))
                                {
                                    _float3 = parameterValueExtended.Float3;
                                    RaisePropertyChanged(nameof(Float3));
                                }
                                break;
                            case ParameterType.Formule:
                                if (FieldCanBeUpdated(nameof(StringFields.DATA1), Data1, parameterValueExtended.Data1))
                                {
                                    _data1 = parameterValueExtended.Data1;
                                    RaisePropertyChanged(nameof(Data1));
                                }
                                break;
                            // For these three types only the extra info and the error state below
                            // are merged.
                            case ParameterType.Karakter:
                                // no value
                                break;
                            case ParameterType.Lijst:
                                // no value
                                break;
                            case ParameterType.Meting:
                                // no value
                                break;
                        }

                        // This compares the backing field, not ExtraInfo. If nothing has been read
                        // or set yet, any non-null incoming value counts as a change and a null
                        // one does not.
                        if (_extraInfo != parameterValueExtended.ExtraInfo)
                        {
                            _extraInfo = parameterValueExtended.ExtraInfo;
                            RaisePropertyChanged(nameof(ExtraInfo));
                        }
                        if (!Equals(_extraInfoObject, parameterValueExtended.ExtraInfoObject))
                        {
                            // Takes the incoming item as is when the option list is null, as the
                            // initial lookup does, and yields null when the incoming
                            // ExtraInfoObject is null or the item has expired.
                            _extraInfoObject = parameterValueExtended.ExtraInfoObject == null ? null : ((ParameterObject)ParameterObject).OptionList == null ? (IChoiceListItem)parameterValueExtended.ExtraInfoObject : ((ParameterObject)ParameterObject).OptionList
                                                                                 .ChoiceListItemsWithoutExpired
                                                                                 .SingleOrDefault(
                                                                                     cli =>
                                                                                         cli.ObjectId
                                                                                            .Equals(
                                                                                                parameterValueExtended
                                                                                                    .ExtraInfoObject.ObjectId));

                            RaisePropertyChanged(nameof(ExtraInfoObject));
                        }
                    }
                    // Applied in both branches, including calculations; the setters raise
                    // PropertyChanged only when the value differs.
                    ErrorLevel = errorLevel;
                    ErrorMessage = errorMessage;
                });
        }

        /// <summary>
        /// Restores a field without raising DataValueChanged and without touching the pending
        /// queue. oldValue must unbox to the field's type, so a null old value for Boolean1 throws;
        /// for a float field it restores the empty field.
        /// </summary>
        public void CancelChange(string fieldName, object oldValue)
        {
            // The case keys are the names that AddOrUpdateValueChange and RaiseDataValueChanged
            // use, so a queued entry's FieldName and OldValue can be passed straight back. An
            // unknown name does nothing.
            switch (fieldName)
            {
                case nameof(BooleanFields.BOOLEAN1):
                    _boolean1 = (bool)oldValue;
                    RaisePropertyChanged(nameof(Boolean1));
                    return;

                case nameof(StringFields.DATA1):
                    _data1 = (string)oldValue;
                    RaisePropertyChanged(nameof(Data1));
                    return;

                case nameof(ExtraInfo):
                    _extraInfo = (string)oldValue;
                    RaisePropertyChanged(nameof(ExtraInfo));
                    return;

                case nameof(ExtraInfoObject):
                    _extraInfoObject = (IChoiceListItem)oldValue;
                    RaisePropertyChanged(nameof(ExtraInfoObject));
                    return;

                case nameof(FloatFields.FLOAT1):
                    _float1 = (double?)oldValue;
                    RaisePropertyChanged(nameof(Float1));
                    return;

                case nameof(FloatFields.FLOAT2):
                    _float2 = (double?)oldValue;
                    RaisePropertyChanged(nameof(Float2));
                    return;

                case nameof(FloatFields.FLOAT3):
                    _float3 = (double?)oldValue;
                    RaisePropertyChanged(nameof(Float3));

                    break;
            }
        }

        /// <summary>
        /// Raised only for immediate edits: Boolean1, ExtraInfo, ExtraInfoObject and the Formule
        /// branch of SetExtraInfo. Queued fields do not raise it.
        /// </summary>
        public event EventHandler<DataValueChangedArgs> DataValueChanged;

        private void RaiseDataValueChanged(string fieldName, object value,
                                           object oldValue)
        {
            // With no subscriber nothing is raised; the arguments carry the same field keys that
            // CancelChange accepts.
            DataValueChanged?.Invoke(this, new DataValueChangedArgs
            {
                FieldName = fieldName, Value = value, OldValue = oldValue
            });
        }

        #endregion Public methods
        
        #region IParameter members

        /// <summary>
        /// Same caching and fallback as Float1, but the nullable cast throws if the field holds a
        /// value that is not a double.
        /// </summary>
        public double CalcValue => _calcValue ?? (_calcValue = (double?)this["CalcValue"]?.Value) ?? 2147482624d;

        /// <summary>
        /// A direct cast, so the field must exist and hold a bool.
        /// </summary>
        public bool IsCalculation => (bool)this["IsCalculation"].Value;

        public string LabelCaption => this["LabelCaption"]?.Value as string;

        public int NumDecimals => (int)this["Decimalen"]?.Value;

        /// <summary>
        /// SetExtraInfo, Update and GetInitialExtraInfoObject all read members of this object, so
        /// they require it to be set.
        /// </summary>
        public IParameterObject ParameterObject => this["ParameterObject"]?.Value as IParameterObject;

        public IParameterDisplayOptions ParameterDisplayOptions => this["ParamOptions"]?.Value as IParameterDisplayOptions;

        public string UnitCaption => this["UnitCaption"]?.Value as string;

        /// <summary>
        /// Not backed by the exchange object; only this setter, called by callers or by Update,
        /// sets it.
        /// </summary>
        public string ErrorMessage
        {
            get { return _errorMessage; }
            set
            {
                if (!Equals(_errorMessage, value))
                {
                    _errorMessage = value;
                    RaisePropertyChanged(nameof(ErrorMessage));
                }
            }
        }

        public MeasurementParameterValidationLevel ErrorLevel
        {
            get { return _errorLevel; }
            set
            {
                if (!Equals(_errorLevel, value))
                {
                    _errorLevel = value;
                    RaisePropertyChanged(nameof(ErrorLevel));
                }
            }
        }

        IObjectModel IParameterValueExtended.ExtraInfoObject
        {
            get => ExtraInfoObject;
            // A non-null value that is not an IChoiceListItem makes this cast throw.
            set => ExtraInfoObject = (IChoiceListItem) value;
        }

        #endregion IParameter members
    }
}
