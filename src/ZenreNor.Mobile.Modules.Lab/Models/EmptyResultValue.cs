/*
 * Stands in for a missing lab result: every member returns a fixed placeholder, so callers can
 * render the gap without null checks.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Lab.Publics.Models;

namespace ZenreNor.Mobile.Modules.Lab.Models
{
    public class EmptyResultValue : ObjectModel, IResult
    {
        public IExamination Examination => null;

        public ILabTestObject LabTest => null;

        public string ResultValue => " - ";

        /// <summary>
        /// double.MinValue marks "no number" and sorts below any real result value.
        /// </summary>
        public double NumericResultValue => double.MinValue;

        public string LimitFlag => string.Empty;

        public string EdgeValue => string.Empty;

        public string Comment => string.Empty;

        public bool ShowMemo => false;
    }
}
