/*
 * Routes the report generator's screens by pairing most Get actions with a Show action. Each Show
 * action packs its arguments into a ShowViewResult that names the matching Get action. Each Get
 * action returns a ViewResult holding a factory for the view model, so the view model is only
 * built when that factory is called. The two patient reference actions have no Show partner. The
 * last action also asks the repository service for a report list before it builds its view model.
 */
using System.Collections.Generic;
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.ReportGenerator.Models;
using ZenreNor.Mobile.Modules.ReportGenerator.Publics.Models;
using ZenreNor.Mobile.Modules.ReportGenerator.Publics.Repositories;
using ZenreNor.Mobile.Modules.ReportGenerator.Publics.Views;
using ZenreNor.Mobile.Modules.ReportGenerator.ViewModels;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.PlatformServices.Report.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.ReportGenerator.Controllers
{
    internal sealed class ReportGeneratorController : ActionController
    {
        /// <summary>
        /// Resolved from ServiceLocator.Default on every read instead of being stored in a field,
        /// so each access goes back to the locator.
        /// </summary>
        private IRepositoryService RepositoryService
        {
            get
            {
                return ServiceLocator.Default.GetService<IRepositoryService>();
            }
        }

        [ActionImage("{7FD2F7BE-2A80-4180-860B-975B2B9F3FC4}")]
        [ActionText("ReportGenerator/ReferenceOverview_DisplayName")]
        public ViewResult GetPatientReferenceOverviewView(IPatientInfo patient, IServiceCaller<IEnumerable<IObjectModel>> serviceCaller)
        {
            // The lambda captures patient and serviceCaller, so the view model sees the argument
            // values that were passed to this call.
            return new ViewResult<IPatientReferenceOverviewView>(
                () =>
                    new PatientReferenceOverviewViewModel(patient, serviceCaller));
        }

        public ViewResult GetPatientReferenceView(IPatientInfo patient, ReferenceObjectModel patientReferenceDetail)
        {
            return new ViewResult<IPatientReferenceView>(
                () =>
                    new PatientReferenceViewModel(patient, patientReferenceDetail));
        }

        public ShowViewResult ShowReportView(IReport report, [AllowNull] ObjectModel parameterObject = null)
        {
            // The route is the controller's Name, a slash and the literal target method name, so
            // renaming GetReportView without changing this literal breaks the link. The array
            // order must follow the Get action's parameters. A null parameterObject is still added
            // as an element, which keeps the array at two entries to match the two parameters.
            return new ShowViewResult(Name + "/" + "GetReportView", new object[] { report, parameterObject });
        }

        [ActionImage("{D0721888-E1EE-4F74-9D20-BEE508623945}")]
        [OverviewType(OverviewType.Default)]
        public ViewResult GetReportView(IReport report, [AllowNull] ObjectModel parameterObject)
        {
            // parameterObject has no default here, unlike in ShowReportView, so ShowReportView
            // always supplies it explicitly, even as null.
            return new ViewResult<IReportView>(
                () =>
                    new ReportViewModel(report, parameterObject));
        }

        public ShowViewResult ShowPatientSelectionReportView(IReport report, [AllowNull] ObjectModel parameterObject = null, bool showReadOnlyPage = false)
        {
            // showReadOnlyPage is boxed as the third array element, after report and
            // parameterObject, in the same order as GetPatientSelectionReportView declares them.
            return new ShowViewResult(Name + "/" + "GetPatientSelectionReportView", new object[] { report, parameterObject, showReadOnlyPage });
        }

        [ActionImage("{D0721888-E1EE-4F74-9D20-BEE508623945}")]
        [OverviewType(OverviewType.PatientSelection)]
        public ViewResult GetPatientSelectionReportView(IReport report, [AllowNull] ObjectModel parameterObject, bool showReadOnlyPage = false)
        {
            return new ViewResult<IPatientSelectionReportView>(
                () =>
                    new PatientSelectionReportViewModel(report, parameterObject, showReadOnlyPage));
        }

        public ShowViewResult ShowPatientOrientedReportView(IReport report, HiXObjectReference patient = null)
        {
            // patient defaults to null, and that null is forwarded as the second element rather
            // than left out.
            return new ShowViewResult(Name + "/" + "GetPatientOrientedReportView", new object[] { report, patient });
        }

        [ActionImage("{D0721888-E1EE-4F74-9D20-BEE508623945}")]
        public ViewResult GetPatientOrientedReportView(IReport report, HiXObjectReference patient)
        {
            // Shares the IReportView contract with GetReportView but builds a different view
            // model, which takes a patient reference instead of a parameter object.
            return new ViewResult<IReportView>(
                () =>
                    new PatientOrientedReportViewModel(report, patient));
        }

        public ShowViewResult ShowReportDetailView(IObjectModel model, Dictionary<string, string> captions, bool isPatientSelection, bool showReadOnlyPage = false)
        {
            // Four elements are passed in parameter order: model, captions, isPatientSelection,
            // showReadOnlyPage.
            return new ShowViewResult(Name + "/" + "GetReportDetailView", new object[] { model, captions, isPatientSelection, showReadOnlyPage });
        }

        public ViewResult GetReportDetailView(IObjectModel model, Dictionary<string, string> captions, bool isPatientSelection, bool showReadOnlyPage = false)
        {
            return new ViewResult<IReportResultDetailsView>(
                () =>
                    new ReportResultDetailsViewModel(model, captions, isPatientSelection, showReadOnlyPage));
        }

        public ShowViewResult ShowReportsFromWorkContextView(IServiceCaller resultServiceCaller)
        {
            return new ShowViewResult(Name + "/" + "GetReportsFromWorkContextView", new object[] { resultServiceCaller });
        }

        [ActionImage("{D0721888-E1EE-4F74-9D20-BEE508623945}")]
        [ActionText("Application/MiscellaneousReports_Title")]
        public ViewResult GetReportsFromWorkContextView(IServiceCaller resultServiceCaller)
        {
            // Both work-context list actions return IReportsView. They differ only in the view
            // model type they build around the same kind of caller.
            return new ViewResult<IReportsView>(
                () =>
                    new ReportsViewModel(resultServiceCaller));
        }

        public ShowViewResult ShowPatientSelectionReportsFromWorkContextView(IServiceCaller resultServiceCaller)
        {
            return new ShowViewResult(Name + "/" + "GetPatientSelectionReportsFromWorkContextView", new object[] { resultServiceCaller });
        }

        [ActionImage("{7FBCBF67-55A2-4E45-9AD4-4A7B46FDF90B}")]
        [ActionText("Application/PatientSelectionReports_Title")]
        public ViewResult GetPatientSelectionReportsFromWorkContextView(IServiceCaller resultServiceCaller)
        {
            // The caller is passed to the view model unchanged; this action makes no repository
            // request of its own.
            return new ViewResult<IReportsView>(
                () =>
                    new PatientSelectionReportsViewModel(resultServiceCaller));
        }

        public ShowViewResult ShowPatientOrientedReportsFromWorkContextView(HiXObjectReference patient)
        {
            return new ShowViewResult(Name + "/" + "GetPatientOrientedReportsFromWorkContextView", new object[] { patient });
        }

        [ActionImage("{7FBCBF67-55A2-4E45-9AD4-4A7B46FDF90B}")]
        [ActionText("Application/PatientOrientedReports_Title")]
        public ViewResult GetPatientOrientedReportsFromWorkContextView(HiXObjectReference patient)
        {
            // IRepository is forced to IReport, this is deserialized in a concrete report, when needed
            IServiceCaller<IEnumerable<IReport>> caller = RepositoryService.GetRepository<IReportRepository>().GetReportsFromWorkContextByExecutionType<IReport, Report>(ReportExecutionType.PatientOriented, false);
            // Unlike the other Get actions, this one makes its repository request when the action
            // runs, outside the lambda. The factory then only captures the resulting caller
            // together with patient.
            return new ViewResult<IReportsView>(() => new PatientOrientedReportsViewModel(caller, patient));
        }
    }
}
