/*
 * Represents one choice in the balance period filter, stored as dynamic fields of class Period
 * keyed by its code. A period is either relative, a number of hours counted back from the moment
 * it is read, or fixed, with a start and end given directly or taken from a validation. Every
 * constructor adds all four fields first, so the property accessors can index them.
 */
using System;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.GenericBalance.Models;

namespace ZenreNor.Mobile.Modules.GenericBalance.Utilities {
    public class BalancePeriodFilterOption : DynamicObjectModel {

        private const string CodeField = "Code";
        private const string HoursField = "Hours";
        private const string StartDateTimeField = "StartDateTime";
        private const string EndDateTimeField = "EndDateTime";

        private const string ClassId = "Period";

        public BalancePeriodFilterOption(string code, int hours) : base(ClassId, code) {
            InitFields(code);
            Hours = hours;
        }

        /// <summary>
        /// The period runs from the validation's start to its validation moment, so it covers
        /// exactly the validated span.
        /// </summary>
        public BalancePeriodFilterOption(string code, BalanceValidation validation) : base(ClassId, code) {
            InitFields(code);
            StartDateTime = validation.StartDateTime;
            EndDateTime = validation.ValidationDateTime;
        }

        public BalancePeriodFilterOption(string code, DateTime startDateTime, DateTime endDateTime) : base(ClassId, code) {
            InitFields(code);
            StartDateTime = startDateTime;
            EndDateTime = endDateTime;
        }

        /// <summary>
        /// This must run before any property is set, because the accessors read and write through
        /// these fields. Hours starts at 0, which keeps the option fixed unless the hours
        /// constructor sets it.
        /// </summary>
        private void InitFields(string code) {
            AddStringField(CodeField, code);
            AddIntegerField(HoursField, 0);
            AddDateTimeField(StartDateTimeField, default);
            AddDateTimeField(EndDateTimeField, default);
        }

        public string Code {
            get { return (string)this[CodeField].Value; }
            set { this[CodeField].Value = value; }
        }

        public DateTime StartDateTime {
            // When Hours is above zero the stored dates are ignored and the window is recomputed
            // on each read. For example, Hours 4 read at 14:00 gives 10:00 to 14:00, so two reads
            // at different times differ.
            get => Hours > 0 ? DateTime.Now.AddHours(Hours * -1) : (DateTime)this[StartDateTimeField].Value;
            set => this[StartDateTimeField].Value = value;
        }

        public DateTime EndDateTime {
            // The end of a relative period is always the current moment, matching the start
            // computed above.
            get => Hours > 0 ? DateTime.Now : (DateTime)this[EndDateTimeField].Value;
            set => this[EndDateTimeField].Value = value;
        }

        public int Hours {
            get { return (int)this[HoursField].Value; }
            set { this[HoursField].Value = value; }
        }
    }
}
