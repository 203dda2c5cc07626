using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Consult.ViewModels;
using System;
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Modules.Consult.Publics.Views;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Consult.Controllers
{
    /// <summary>
    /// ConsultReport controller
    /// </summary>
    internal sealed class ConsultReportController : ActionController
    {
        /// <summary>
        /// Open consult report as modal page
        /// </summary>
        /// <param name="patient">filter data patien</param>
        /// <param name="specialism">filter data specialism</param>
        /// <param name="diagnose">filter data diagnose</param>
        /// <param name="careInstanceType">filter data careInstanceType</param>
        /// <param name="searchText">selected search text</param>
        /// <param name="startDate">selected start date</param>
        /// <param name="endDate">selected end date</param>
        /// <returns>ShowViewResult</returns>
        [ActionText("Consult/ConsultReportDefaultTitle")]
        [ActionImage("{7FD2F7BE-2A80-4180-860B-975B2B9F3FC4}")]
        public ShowViewResult ConsultReport([BelongsToLogic("PATIENT_PATIENT")]HiXObjectReference patient, [BelongsToLogic("CSZISLIB_SPEC")]HiXObjectReference specialism = null, [BelongsToLogic("DOSSIER_EPDDIAG")]HiXObjectReference diagnose = null, [BelongsToLogic("CONSULT_CAREINSTANCE")]HiXObjectReference careInstanceType = null, string searchText = "", DateTime? startDate = null, DateTime? endDate = null)
        {
            return new ShowViewResult(Name + "/ConsultReportView", patient, specialism, diagnose, careInstanceType, searchText, startDate, endDate);
        }

        /// <summary>
        /// Get consult report view
        /// </summary>
        /// <param name="patient">filter data patien</param>
        /// <param name="specialism">filter data specialism</param>
        /// <param name="diagnose">filter data diagnose</param>
        /// <param name="careInstanceType">filter data careInstanceType</param>
        /// <param name="searchText">selected search text</param>
        /// <param name="startDate">selected start date</param>
        /// <param name="endDate">selected end date</param>
        /// <returns>ViewResult</returns>
        [ActionText("Consult/ConsultReportDefaultTitle")]
        [ActionImage("{7FD2F7BE-2A80-4180-860B-975B2B9F3FC4}")]
        public ViewResult ConsultReportView([BelongsToLogic("PATIENT_PATIENT")]HiXObjectReference patient, [BelongsToLogic("CSZISLIB_SPEC")]HiXObjectReference specialism = null, [BelongsToLogic("DOSSIER_EPDDIAG")]HiXObjectReference diagnose = null, [BelongsToLogic("CONSULT_CAREINSTANCE")]HiXObjectReference careInstanceType = null, string searchText = "", DateTime? startDate = null, DateTime? endDate = null)
        {
            // Only care instance code "P" opens the primary care report; a null care instance type
            // or any other code, including "S", opens the secondary one.
            if (careInstanceType?.ObjectIds[0] == "P")
            {
                // Reading index zero throws when a care instance type is given with an empty id
                // list.
                return new ViewResult<IConsultReportView>(() => new PrimaryConsultReportViewModel());
            }
            else
            {
                return new ViewResult<IConsultReportView>(() => new SecondaryConsultReportViewModel());
            }
        }

        /// <summary>
        /// Gets history
        /// </summary>
        /// <param name="currentSearchText">selected search text</param>
        /// <returns>ViewResult</returns>
        public ViewResult GetSearchHistoryView(string currentSearchText)
        {
            return new ViewResult<ISearchHistoryView>(() => new SearchInSearchHistoryViewModel(currentSearchText));
        }

        /// <summary>
        /// Shows history
        /// </summary>
        /// <param name="currentSearchText">selected search text</param>
        /// <returns>ShowViewResult</returns>
        public ShowViewResult<string> ShowSearchHistoryView(string currentSearchText)
        {
            // The modal stays open after a commit because PopModalOnCommit is false.
            return new ShowViewResult<string>(Name + "/GetSearchHistoryView", currentSearchText) { PopModalOnCommit = false };
        }
    }
}
