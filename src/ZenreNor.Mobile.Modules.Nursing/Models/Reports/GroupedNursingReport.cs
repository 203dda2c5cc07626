/*
 * Wraps a VPK_GRNURSREPO exchange object that groups reports and indicator scores for one problem
 * registration and shift. Reports and indicator scores are turned into holder objects once and
 * cached. AllReportItems combines them with indicator scores first, marks where
 * outcome-registration titles begin, and stamps every holder with the group's DateTime. Because
 * the holders are cached, these marks and stamps persist on the same instances that Reports and
 * IndicatorScores return.
 */
namespace ZenreNor.Mobile.Modules.Nursing.Models.Reports
{   
    using System.Collections.Generic;
    using System.Linq;
    using Core.Data;
    using Core.Tools;
    using PlatformServices.Shared.Protocol;
    using Publics.Models;

    [Model("VPK_GRNURSREPO")]
    public class GroupedNursingReport : ObjectModel
    {
        private IEnumerable<ReportHolder> _reports;

        private IEnumerable<IndicatorScoreHolder> _indicatorScores;

        public IEnumerable<BaseReportHolder> _allReportItems;

        public GroupedNursingReport(ExchangeObject obj) : base(obj)
        {
        }

        public IEnumerable<ReportHolder> Reports
        {
            get
            {
                if (_reports == null)
                {
                    var reports = BaseUtil.ObjectModelFieldValueToCollection<Report>(this["Reports"]);
                    // ToList creates each holder once, so any state later set on it survives
                    // repeated reads.
                    _reports = reports.Select(report => new ReportHolder(report)).ToList();
                }
                return _reports;
            }
        }

        public IEnumerable<IndicatorScoreHolder> IndicatorScores
        {
            get
            {
                if (_indicatorScores == null)
                {
                    var indicatorScores = BaseUtil.ObjectModelFieldValueToCollection<IndicatorScore>(this["IndicatorScores"]);
                    // Each holder receives the group's own ProblemRegistration.
                    _indicatorScores = indicatorScores.Select(indicatorScore => new IndicatorScoreHolder(indicatorScore, ProblemRegistration)).ToList();
                }
                return _indicatorScores;
            }
        }

        public ProblemRegistration ProblemRegistration => (ProblemRegistration)this["ProblemRegistration"].Value;

        public System.DateTime DateTime => (System.DateTime)this["DateTime"].Value;

        public Shift Shift => (Shift)this["Shift"].Value;

        /// <summary>
        /// Only an explicit false means the group is not in the current shift; null or a non-bool
        /// value counts as current.
        /// </summary>
        public bool IsInCurrentShift => this["IsInCurrentShift"].Value as bool? != false;

        /// <summary>
        /// The items are built on first access. Assigning the public field beforehand bypasses the
        /// build, along with its title marking and time stamping.
        /// </summary>
        public IEnumerable<BaseReportHolder> AllReportItems
        {
            get
            {
                if (_allReportItems == null)
                {
                    _allReportItems = GetAllReportItems();
                }
                return _allReportItems;
            }
        }

        private IEnumerable<BaseReportHolder> GetAllReportItems()
        {
            var reportHolders = new List<BaseReportHolder>();
            reportHolders.AddRange(IndicatorScores);
            reportHolders.AddRange(Reports);

            // The cached IndicatorScores list is passed here, so the flags are set on the same
            // instances that were just added.
            DetermineWhetherToShowOutcomeRegistrationTitle(IndicatorScores);
            SetShiftDateTime(reportHolders);

            return reportHolders;
        }

        /// <summary>
        /// Marks the first holder of each run of consecutive scores that share an outcome
        /// registration id. For example, ids A, A, B, A give true, false, true, true. Flags are
        /// only ever set to true, and every element must be an IndicatorScoreHolder or the foreach
        /// cast throws.
        /// </summary>
        private void DetermineWhetherToShowOutcomeRegistrationTitle(IEnumerable<BaseReportHolder> indicatorScores)
        {
            IndicatorScoreHolder previousHolder = null;
            foreach (IndicatorScoreHolder indicatorScoreHolder in indicatorScores)
            {
                if (previousHolder == null || previousHolder.IndicatorScore.OutcomeRegistration.ObjectId != indicatorScoreHolder.IndicatorScore.OutcomeRegistration.ObjectId)
                {
                    indicatorScoreHolder.ShowOutcomeRegistrationTitle = true;
                }
                previousHolder = indicatorScoreHolder;
            }
        }

        /// <summary>
        /// Every holder receives the group's DateTime, whether it is an indicator score or a
        /// report.
        /// </summary>
        private void SetShiftDateTime(IEnumerable<BaseReportHolder> nursingReportItems)
        {
            foreach (var reportObj in nursingReportItems)
            {
                reportObj.ShiftDateTime = DateTime;
            }
        }
    }
}
