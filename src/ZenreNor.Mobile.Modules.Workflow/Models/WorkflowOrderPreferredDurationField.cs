/*
 * Parses a stored preferred duration such as "3 days" or "12u" into a numeric Amount and a
 * selectable DurationUnit, then joins them back into a compact string when posting.
 * InitializeAsync splits Value with a regex and resolves the unit either by its one-letter id or
 * by its localized singular or plural name. Users then edit Amount and DurationUnit. GetPostValue
 * joins the two back into Value, and ValidateAsync checks them when the field is required. Value
 * therefore reflects edits only after GetPostValue has run.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Workflow.Publics.Models;
using ZenreNor.Mobile.Modules.Workflow.Resources;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Workflow.Models
{
    /// <summary>
    /// A workflow order orderfield that displays the preferred duration.
    /// </summary>
    internal class WorkflowOrderPreferredDurationField : WorkflowOrderBaseField<string>
    {
        private DurationUnit _durationUnit;
        
        /// <summary>
        /// The duration unit for this orderfield.
        /// </summary>
        public DurationUnit DurationUnit
        {
            get { return _durationUnit; }
            set
            {
                _durationUnit = value;
                RaisePropertyChanged(nameof(DurationUnit));
            }
        }

        /// <summary>
        /// A list of all durationunits supported by this orderfield.
        /// </summary>
        public List<DurationUnit> DurationUnits { get; private set; }

        /// <summary>
        /// The amount of durationunits, as specified in <see cref="DurationUnit"/>, for this orderfield.
        /// </summary>
        public double? Amount { get; set; }

        /// <summary>
        /// The MaxLength of the amount field.
        /// </summary>
        public int AmountMaxLength => 4;

        /// <summary>
        /// The OrderFieldType for this orderfield.
        /// </summary>
        public override OrderFieldTypes OrderFieldType => OrderFieldTypes.String;

        /// <summary>
        /// Creates a new workflow order preferred duration orderfield.
        /// </summary>
        /// <param name="dataSource">The exchangeobject that was retrieved from HiX.</param>
        public WorkflowOrderPreferredDurationField(ExchangeObject dataSource) : base(dataSource)
        {
            // The one-letter ids here must match those returned by
            // ConvertDurationUnitDescriptionToId, because units are resolved by comparing Id
            // strings. An id missing from this list resolves to null.
            DurationUnits = new List<DurationUnit>
            {
                new DurationUnit("n", Strings.DurationUnit_DescriptionPlural_Minutes),
                new DurationUnit("u", Strings.DurationUnit_DescriptionPlural_Hours),
                new DurationUnit("d", Strings.DurationUnit_DescriptionPlural_Days),
                new DurationUnit("w", Strings.DurationUnit_DescriptionPlural_Weeks),
                new DurationUnit("m", Strings.DurationUnit_DescriptionPlural_Months),
                new DurationUnit("j", Strings.DurationUnit_DescriptionPlural_Years),
            };
        }

        /// <summary>
        /// Initializes the orderfield for use.
        /// </summary>
        public override async Task InitializeAsync()
        {
            if (!IsInitialized)
            {
                if (!string.IsNullOrEmpty(Value))
                {
                    // The pattern takes digits, optional whitespace, then word characters. "3
                    // days" gives amount 3 and unit "days", and "12u" gives 12 and "u". A value of
                    // only digits such as "123" backtracks to amount 12 and unit "3". With no
                    // match, both groups are empty strings.
                    var match = Regex.Match(Value, @"(?<amount>\d+)\s*(?<durationUnit>\w+)");
                    // A failed parse leaves amount at 0, so Amount becomes 0 rather than null, and
                    // a required field then fails validation.
                    int.TryParse(match.Groups["amount"].Value, out int amount);
                    var durationUnit = match.Groups["durationUnit"].Value;

                    Amount = amount;
                    DurationUnit = GetDurationUnitObject(durationUnit);
                }
                else
                {
                    // An empty stored value starts with days selected and Amount left null.
                    DurationUnit = DurationUnits.Find(unit => unit.Id == "d");
                }

                AfterInitializeValue();
            }
        }

        private DurationUnit GetDurationUnitObject(string durationUnit)
        {
            // A single-character unit is treated as an id, case-insensitively, and longer text as
            // a localized name. An empty unit stays "", and Find then returns null.
            var id = durationUnit.ToLower();
            if (durationUnit.Length > 1)
                id = ConvertDurationUnitDescriptionToId(durationUnit);

            return DurationUnits.Find(unit => unit.Id == id);
        }

        private string ConvertDurationUnitDescriptionToId(string durationUnit)
        {
            var lowerCaseDurationUnit = durationUnit.ToLower();

            // Names are compared in lowercase against both the singular and the plural resource
            // strings, so either form, in any case, maps to the unit's id.
            if (lowerCaseDurationUnit == Strings.DurationUnit_DescriptionSingular_Minute.ToLower() ||
                lowerCaseDurationUnit == Strings.DurationUnit_DescriptionPlural_Minutes.ToLower())
            {
                return "n";
            }
            if (lowerCaseDurationUnit == Strings.DurationUnit_DescriptionSingular_Hour.ToLower() ||
                lowerCaseDurationUnit == Strings.DurationUnit_DescriptionPlural_Hours.ToLower())
            {
                return "u";
            }
            if (lowerCaseDurationUnit == Strings.DurationUnit_DescriptionSingular_Day.ToLower() ||
                lowerCaseDurationUnit == Strings.DurationUnit_DescriptionPlural_Days.ToLower())
            {
                return "d";
            }
            if (lowerCaseDurationUnit == Strings.DurationUnit_DescriptionSingular_Week.ToLower() ||
                lowerCaseDurationUnit == Strings.DurationUnit_DescriptionPlural_Weeks.ToLower())
            {
                return "w";
            }
            if (lowerCaseDurationUnit == Strings.DurationUnit_DescriptionSingular_Month.ToLower() ||
                lowerCaseDurationUnit == Strings.DurationUnit_DescriptionPlural_Months.ToLower())
            {
                return "m";
            }
            if (lowerCaseDurationUnit == Strings.DurationUnit_DescriptionSingular_Year.ToLower() ||
                lowerCaseDurationUnit == Strings.DurationUnit_DescriptionPlural_Years.ToLower())
            {
                return "j";
            }

            // An unknown name gives an empty id, which matches no unit, so DurationUnit ends up
            // null.
            return string.Empty;
        }

        /// <inheritdoc />
        public override PostValueField GetPostValue()
        {
            // This line overwrites Value as a side effect. Amount 3 with unit "w" posts "3w",
            // while a missing unit or amount posts an empty string, never null.
            Value = !string.IsNullOrEmpty(DurationUnit?.Id) && Amount != null ? Amount + DurationUnit.Id : string.Empty;
            return new PostValueField(FieldName, PostValueFieldType.String, Value);
        }

        /// <inheritdoc />
        protected override Task<ValidationResult> ValidateAsync()
        {
            ValidationResult result;

            // Only a required field checks its inputs; an optional field is valid even with a zero
            // or negative Amount.
            if (Required && (string.IsNullOrEmpty(DurationUnit?.Id) || Amount == null || Amount <= 0))
            {
                ErrorMessage = ResourceService.GetResource("Workflow", "FieldRequiredMessage");
                result = ValidationResult.CreateError(ErrorMessage);
            }
            else
            {
                ErrorMessage = string.Empty;
                result = ValidationResult.CreateValid();
            }

            return Task.FromResult(result);
        }
    }
}
