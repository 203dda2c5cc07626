/*
 * Wraps a VPK_PROBREGDIENST report entry. Its description is derived from its own field or,
 * failing that, from its first answer. Both the description and the RTF flag can be overridden
 * locally. CanUpdateReport combines a permission from the shared data holder with per-report
 * flags.
 */
namespace ZenreNor.Mobile.Modules.Nursing.Models
{
    using System.Linq;
    using Core.Data;
    using PlatformServices.Shared.Protocol;
    using Publics.Models;
    using Utilities;

    [Model("VPK_PROBREGDIENST")]
    public class Report : ObjectModel, IReport
    {
        private bool? _hasRtfFormatting;

        private string _description = string.Empty;

        public Report(ExchangeObject dataSource) : base(dataSource)
        {
        }

        /// <summary>
        /// The read order is: the cached value if non-empty; then the Description field's display
        /// value; then the first answer's description. The last two are used only if they pass
        /// HasDescription. When neither qualifies, the empty value is returned and the lookup
        /// repeats on the next read. Setting an empty string therefore also triggers a new lookup.
        /// </summary>
        public string Description
        {
            get
            {
                if (string.IsNullOrEmpty(_description))
                {
                    var displayValue = this["Description"].DisplayValue;
                    if (HasDescription(displayValue))
                    {
                        return _description = displayValue;
                    }

                    displayValue = GetFirstAnswerDescription();
                    if (HasDescription(displayValue))
                    {
                        return _description = displayValue;
                    }
                }
                return _description;
            }
            set
            {
                _description = value;
                RaisePropertyChanged(nameof(Description));
            }
        }

        public bool HasRtfFormatting
        {
            get
            {
                // A locally set value wins. Otherwise the field is unboxed on each read, so a null
                // or non-bool value throws.
                return _hasRtfFormatting ?? (bool) this["HasRtfFormatting"].Value;
            }
            set
            {
                _hasRtfFormatting = value;
                RaisePropertyChanged(nameof(HasRtfFormatting));
            }
        }

        /// <summary>
        /// The ?. guards against the indexer returning null; a missing or null value counts as
        /// false.
        /// </summary>
        public bool IsStructuredReport => (bool?) this["StructuredReport"]?.Value == true;

        public System.DateTime DateTime => (System.DateTime) this["DatumTijd"].Value;

        public ProblemRegistration ProblemRegistration => this["ProbleemRegistratie"].Value as ProblemRegistration;

        public Shift Shift => this["Shift"].Value as Shift;

        private bool IsReportEditableForCurrentUser => (this["IsReportEditableForCurrentUser"].Value as bool?) == true;

        /// <summary>
        /// All three conditions must hold. A null ProblemRegistration passes a null id to the data
        /// holder.
        /// </summary>
        public bool CanUpdateReport =>
            NursingReportDataHolder.Instance.GetCanAddOrUpdateReport(ProblemRegistration?.ObjectId)
            && IsReportEditableForCurrentUser
            && !IsStructuredReport;

        /// <summary>
        /// The literal "Unknown" is treated the same as an absent description.
        /// </summary>
        private bool HasDescription(string displayValue)
        {
            return !string.IsNullOrEmpty(displayValue) && !displayValue.Equals("Unknown");
        }

        /// <summary>
        /// Walks from Beantwoording to Antwoorden to the first element. It returns an empty string
        /// when any step is missing, and the explicit cast throws if the first answer is an
        /// IObjectModel that is not an ObjectModel.
        /// </summary>
        private string GetFirstAnswerDescription()
        {
            var answerItemList = this["Beantwoording"].Value as ObjectModel;
            if (answerItemList == null)
            {
                return string.Empty;
            }

            var list = answerItemList["Antwoorden"].Value as System.Collections.Generic.IEnumerable<IObjectModel>;
            if (list == null)
            {
                return string.Empty;
            }

            var answerItem = (ObjectModel)list.FirstOrDefault();
            if (answerItem == null)
            {
                return string.Empty;
            }

            return answerItem["Description"].DisplayValue;
        }
    }
}
