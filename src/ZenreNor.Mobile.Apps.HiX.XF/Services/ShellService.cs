/*
 * Builds the lists of shell actions that the app shows in three places: the start page, a chosen
 * patient's page and that patient's floating add button. The base class calls one override per
 * list, handing it the action collection and, for the patient lists, the patient container, and
 * each override returns that same collection after filling it. Each entry is a "Module/View"
 * route, optionally with a configurator that sets link parameters, a visibility condition, a title
 * or detail binding, and a preparation callback. AddRange builds one entry per item from an
 * asynchronous source, such as a report or a composite form. Repositories and resources are
 * fetched from the service locator each time they are used.
 */
namespace ZenreNor.Mobile.Apps.HiX.XF.Services
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using ZenreNor.MacAllan;
    using ZenreNor.Mobile.Core;
    using ZenreNor.Mobile.Core.Data;
    using ZenreNor.Mobile.Core.Services.Interface;
    using ZenreNor.Mobile.Core.XF.Application;
    using ZenreNor.Mobile.Core.XF.Application.Services;
    using ZenreNor.Mobile.Core.XF.Presentation;
    using ZenreNor.Mobile.Modules.Admittance.Publics.Repositories;
    using ZenreNor.Mobile.Modules.Agenda.Publics.Models;
    using ZenreNor.Mobile.Modules.Agenda.Publics.Repositories;
    using ZenreNor.Mobile.Modules.Allergy.Publics.Repositories;
    using ZenreNor.Mobile.Modules.Billing.Publics.Repositories;
    using ZenreNor.Mobile.Modules.Consult.Models;
    using ZenreNor.Mobile.Modules.Consult.Publics.Repositories;
    using ZenreNor.Mobile.Modules.Consult.Repositories;
    using ZenreNor.Mobile.Modules.Consult.Utilities;
    using ZenreNor.Mobile.Modules.DDR.Publics.Repositories;
    using ZenreNor.Mobile.Modules.Dossier.Publics.Repositories;
    using ZenreNor.Mobile.Modules.Dossier.Utilities;
    using ZenreNor.Mobile.Modules.Document.Publics.Repositories;
    using ZenreNor.Mobile.Modules.Document.Utilities;
    using ZenreNor.Mobile.Modules.FormManager.Publics.Repositories;
    using ZenreNor.Mobile.Modules.GenericBalance.Publics.Repositories;
    using ZenreNor.Mobile.Modules.Lab.Publics.Repositories;
    using ZenreNor.Mobile.Modules.MDC.Repositories;
    using ZenreNor.Mobile.Modules.Medication.Publics.Repositories;
    using ZenreNor.Mobile.Modules.Measurements.Publics.Repositories;
    using ZenreNor.Mobile.Modules.Measurements.Utilities;
    using ZenreNor.Mobile.Modules.Multimedia.Publics.Repositories;
    using ZenreNor.Mobile.Modules.Nursing.Publics.Repositories;
    using ZenreNor.Mobile.Modules.Nursing.Repositories;
    using ZenreNor.Mobile.Modules.Nursing.Utilities;
    using ZenreNor.Mobile.Modules.Nutrition.Publics.Repositories;
    using ZenreNor.Mobile.Modules.ReportGenerator.Publics.Repositories;
    using ZenreNor.Mobile.Modules.ResourcePlanning.Publics.Repositories;
    using ZenreNor.Mobile.Modules.Workflow.Publics.Models;
    using ZenreNor.Mobile.Modules.Workflow.Publics.Repositories;
    using ZenreNor.PlatformServices.Report.Contracts;
    using ZenreNor.PlatformServices.Shared.Protocol;
    using ZenreNor.PlatformServices.Shared.Protocol.Filters;
    using Xamarin.Forms;

    /// <summary>
    /// Shell service implementation.
    /// </summary>
    internal sealed class ShellService : BaseShellService
    {
        /// <summary>
        /// Expression-bodied, so every access asks the service locator again instead of holding one
        /// instance; the conditions below, which run later and possibly many times, therefore
        /// always use whatever the locator returns at that moment.
        /// </summary>
        private IRepositoryService RepositoryService => ServiceLocator.Default.GetService<IRepositoryService>();

        /// <summary>
        /// Resolved on each access like RepositoryService; used only for the fluid button titles in
        /// the add-button list.
        /// </summary>
        private IResourceService ResourceService => ServiceLocator.Default.GetService<IResourceService>();

        /// <inheritdoc />
        protected override IShellActions ConfigureStartActions(IShellActions actions)
        {
            // Plain route entries carry no configurator, so no condition, parameters or bindings
            // are set on them here.
            actions.Add("AdmittancePeriod/SpecialistAdmittanceView");
            actions.Add("Agenda/SelectPatientByAgendaView");
            actions.Add("Patient/GetSelectMruOrSearchPatientView");
            actions.Add("WhatsNew/GetWhatsNewOverviewView");
            actions.Add("EmergencyRoom/GetRegistrationsOverviewView");
            // The condition is an async delegate that is stored, not run here; the repository is
            // resolved only when the shell evaluates it.
            actions.Add(
                a => a.SetCondition(async () => await RepositoryService.GetRepository<IBedOccupationRepository>().IsBedOccupationsServiceCallerAvailable()),
                "BedOccupation/BedOccupationView");
            // Added without a condition, like the first five start entries.
            actions.Add("OR/SelectPatientByMySurgeryScheduleView");
            // The meal group patient selection, and the older server's meal groups list, whose own
            // check hides it while the selection can execute.
            actions.Add(
                a => a.SetCondition(async () => await RepositoryService.GetRepository<IPatientMealGroupRepository>().IsPatientMealGroupsForSelectionServiceCallerAvailableAsync()),
                "PatientMealGroup/PatientMealGroupSelectionView");
            // Only this entry's own availability call is made here; the existing comment above
            // says the hiding of this list relies on that check.
            actions.Add(
                a => a.SetCondition(async () => await RepositoryService.GetRepository<IMenuRepository>().IsPatientMealGroupsServiceCallerAvailableAsync()),
                "Menu/GetPatientMealGroupsView");
            // Shown only when the favorite lists are available on the server.
            actions.Add(
                a => a.SetCondition(async () => await RepositoryService.GetRepository<IFavoriteListRepository>().IsFavoriteListsAvailableAsync()),
                "FavoriteList/GetFavoriteListsView");
            // The new programs view, shown whenever the program resource map caller is available.
            actions.Add(
                a => a.SetCondition(async () => await RepositoryService.GetRepository<IProgramRepository>().IsProgramResourceMapCollectionServiceCallerAvailableAsync()),
                "Program/ProgramsView");
            // The old programs view is the complement of the entry above: with the resource map
            // caller available it is hidden; without it, it shows only if the specialism-and-date
            // caller is available; with neither, neither entry shows.
            actions.Add(
                a => a.SetCondition(
                    async () =>
                        {
                            // Both availability checks are awaited one after the other, so each
                            // evaluation of this condition makes two repository calls even when
                            // the first result already decides it.
                            var programResourceMapsServiceCallerAvailable = await RepositoryService.GetRepository<IProgramRepository>().IsProgramResourceMapCollectionServiceCallerAvailableAsync();
                            var getProgramsForSpecialismAndDateServiceCallerAvailable = await RepositoryService.GetRepository<IProgramRepository>().IsGetProgramsForSpecialismAndDateServiceCallerAvailableAsync();
                            // Worked cases: (true, true) gives false; (false, true) gives true;
                            // (false, false) gives false.
                            return !programResourceMapsServiceCallerAvailable && getProgramsForSpecialismAndDateServiceCallerAvailable;
                        }),
                "Program/OldProgramsView");
            actions.Add(
                a => a.SetCondition(async () => await RepositoryService.GetRepository<IMdcRepository>().IsMdcRegistrationsAvailableAsync()),
                "Mdc/GetMdcPatientsInPlanningView");
            // One entry per work-context report of execution type None; if the call returns no
            // reports, no entries are added.
            actions.AddRange(
                async () => (await RepositoryService
                            .GetRepository<IReportRepository>()
                            .GetReportsFromWorkContextByExecutionType<ZenreNor.Mobile.Modules.ReportGenerator.Publics.Models.IReport, ZenreNor.Mobile.Modules.ReportGenerator.Models.Report>(ReportExecutionType.None)
                            .ExecuteAsync())
                        .Result,
                (a, report) =>
                    {
                        // The report object itself is the link parameter and the third argument is
                        // null, unlike the patient-oriented reports below, which pass a patient id
                        // there.
                        a.SetLink("ReportGenerator/GetReportView", report, null);
                        // The title is bound to the report's Description, so it follows that
                        // property instead of being copied once.
                        a.SetBinding(ShellAction.TitleProperty, new Binding("Description", source: report));
                    });
            // Same as the block above but for execution type List, which opens the
            // patient-selection report view instead.
            actions.AddRange(
                async () => (await RepositoryService
                            .GetRepository<IReportRepository>()
                            .GetReportsFromWorkContextByExecutionType<ZenreNor.Mobile.Modules.ReportGenerator.Publics.Models.IReport, ZenreNor.Mobile.Modules.ReportGenerator.Models.Report>(ReportExecutionType.List)
                            .ExecuteAsync())
                        .Result,
                (a, report) =>
                    {
                       // The report goes to the patient-selection view, again with no patient id.
                       a.SetLink("ReportGenerator/GetPatientSelectionReportView", report, null);
                       a.SetBinding(ShellAction.TitleProperty, new Binding("Description", source: report));
                    });
            // The literal context name picks which of the user's order reports are listed; each
            // report returned becomes one entry.
            actions.AddRange(
                async () => await RepositoryService.GetRepository<IOrderRepository>().GetMyReportsForContext("PeerConsultation"),
                (a, report) =>
                    {
                        // This overload of SetLink takes only the report, with no third argument.
                        a.SetLink("Order/GetPeerConsultationOrderReportView", report);
                        a.SetBinding(ShellAction.TitleProperty, new Binding("Description", source: report));
                    });
            // Same pattern with the "MyTasks" context, linking to the tasks report view.
            actions.AddRange(
                    async () => await RepositoryService.GetRepository<IOrderRepository>().GetMyReportsForContext("MyTasks"),
                    (a, report) =>
                        {
                            a.SetLink("Order/GetMyTasksReportView", report);
                            a.SetBinding(ShellAction.TitleProperty, new Binding("Description", source: report));
                        });
            // The workspace entry gets a fixed object reference built from two literal values as
            // its only link parameter.
            actions.Add(
                a =>
                    {
                        // The reference is created once, when the configurator runs, and shared by
                        // every later activation of the entry.
                        var patientId = new HiXObjectReference("DOSSIER_WSDEF", "CS00000001");
                        a.SetLinkParameters(patientId);
                        // Hidden unless the workspace patients service caller is available.
                        a.SetCondition(async () => await RepositoryService.GetRepository<IWorkspaceRepository>().IsGetWorkspacePatientsServiceCallerAvailable());
                    },
                "PhysicianWorkspace/PhysicianWorkspace");
            // The composite forms that need no patient (such as the homecare routes), one entry each, as the patient page
            // lists all forms: from a patient page no other patient opens.
            actions.AddRange(
                async () => await RepositoryService.GetRepository<ICompositeFormRepository>().IsMobileCompositeFormsServiceCallerAvailableAsync()
                    ? (await RepositoryService.GetRepository<ICompositeFormRepository>().GetMobileCompositeForms().ExecuteAsync()).Result.Where(compositeForm => !compositeForm.PatientFocused)
                    : Enumerable.Empty<ZenreNor.Mobile.Modules.FormManager.Publics.Models.ICompositeForm>(),
                async (a, compositeForm) => a.SetLink(await ActionLink.FromStreamAsync($"<ActionLink Action=\"CompositeForm/StartCompositeForm_{compositeForm.CompositeFormId}\" Version=\"3\" HasContext=\"false\"><Parameters /></ActionLink>")));

            // Returns the collection it was given, so the caller keeps the same instance.
            return actions;
        }

        /// <inheritdoc />
        protected override IShellActions ConfigurePatientActions(IShellActions actions, IObjectModel patientContainer)
        {
            // A homecare visit (chosen in a route) opens on its start page: arrival, departure and the visit's actions.
            actions.Add(
                a =>
                    {
                        // The container itself is the link parameter; the condition below is a
                        // type test on it, evaluated synchronously.
                        a.SetLinkParameters(patientContainer);
                        // Only containers that implement IHomecareAppointment show this entry; for
                        // an ordinary patient it stays hidden.
                        a.SetCondition(() => patientContainer is IHomecareAppointment);
                    },
                "HomecareActivityOverview/GetPatientActionStartPageView");
            // An async configurator: the consult report availability is initialized before the
            // care instance type is read, so both the link parameters and the condition see the
            // initialized singleton state.
            actions.Add(
                async a =>
                {
                    // Must run first; CareInstanceType and IsConsultReportAvailable on the shared
                    // data holder are read after it.
                    await ConsultReportDataHolder.Instance.InitializeReportAvailabiltyAsync();
                    var careInstanceIdReference = ConsultReportDataHolder.Instance.CareInstanceType.ObjectId;
                    var patientId = GetPatientIdFromContainer(patientContainer);

                    // Seven positional link parameters: patient id, two nulls, the care instance
                    // reference, an empty string, and two more nulls; their order is what the
                    // target view expects.
                    a.SetLinkParameters(patientId, null, null, careInstanceIdReference, string.Empty, null, null);
                    // Read from the singleton each time the condition runs, so a later
                    // re-initialization of the holder changes visibility.
                    a.SetCondition(() => ConsultReportDataHolder.Instance.IsConsultReportAvailable);
                },
                "ConsultReport/ConsultReportView");
            actions.Add(
                a =>
                    {
                        // One caller is created per configuration, with no filters, and passed
                        // both as a link parameter and as the object whose availability is
                        // checked.
                        var caller = RepositoryService.GetRepository<IReferenceOverviewRepository>()
                            .GetReferenceOverviewServiceCaller(filters: null);
                        a.SetLinkParameters(patientContainer, caller);
                        a.SetCondition(async () => await caller.IsAvailableAsync());
                    },
                "ReportGenerator/GetPatientReferenceOverviewView");
            actions.Add(
                    a =>
                        {
                            // Unlike most patient entries, this one passes the container's
                            // ObjectId rather than the container.
                            a.SetLinkParameters(patientContainer.ObjectId, null);
                            a.SetCondition(
                                async () =>
                                    {
                                        // A new open-agreements caller is obtained on every
                                        // evaluation of the condition and used only for its
                                        // availability check.
                                        var caller = RepositoryService.GetRepository<IMedicationAgreementRepository>().GetOpenMedicationAgreementsServiceCaller();

                                        return await caller.IsAvailableAsync();
                                    });
                        },
                "Request/CumulativeView");
            actions.Add(
                a =>
                    {
                        a.SetLinkParameters(patientContainer, null);
                        a.SetCondition(
                                async () =>
                                    {
                                        // The local holds the availability task, not a caller;
                                        // awaiting it gives the boolean the condition returns.
                                        var caller = RepositoryService.GetRepository<ILabRepository>().IsExaminationsServiceCallerAvailableAsync();

                                        return await caller;
                                    });
                    },
                "Lab/PatientLabOverview");
            actions.Add(
                a =>
                    {
                        // No condition is set here, so visibility is left to the shell's defaults
                        // or the target action.
                        a.SetLinkParameters(patientContainer, null);
                    },
                "Prescription/PrescriptionsView");
            // Same as above: link parameters only, no condition.
            actions.Add(
                a =>
                    {
                        a.SetLinkParameters(patientContainer);
                    },
                "Results/GetPatientResultsOverviewView");
            // Lists every mobile composite form for the patient page, without the PatientFocused
            // filter applied on the start page; an unavailable service gives an empty sequence and
            // so no entries.
            actions.AddRange(
                async () =>
                        {
                            // The availability check comes first, so the forms call is made only
                            // when the service can execute.
                            if (!await RepositoryService.GetRepository<ICompositeFormRepository>().IsMobileCompositeFormsServiceCallerAvailableAsync())
                            {
                                return Enumerable.Empty<ZenreNor.Mobile.Modules.FormManager.Publics.Models.ICompositeForm>();
                            }

                            return (await RepositoryService.GetRepository<ICompositeFormRepository>().GetMobileCompositeForms().ExecuteAsync()).Result;
                        },
                async (a, compositeForm) =>
                    {
                        // The link is parsed from an XML string with the form id placed into the
                        // action name, one distinct action route per form.
                        var link = await ActionLink.FromStreamAsync($"<ActionLink Action=\"CompositeForm/StartCompositeForm_{compositeForm.CompositeFormId}\" Version=\"3\" HasContext=\"false\"><Parameters /></ActionLink>");

                        a.SetLink(link);
                    });
            actions.Add(
                a =>
                    {
                        // The paged allergy caller is the only link parameter; the patient is not
                        // passed, so the caller itself must carry the patient context.
                        var caller = Pager.AsPager<IEnumerable<ZenreNor.Mobile.Modules.Allergy.Publics.Models.IAllergyObject>>(RepositoryService.GetRepository<IAllergyRepository>().PatientAllergyPagedServiceCaller());

                        a.SetLinkParameters(caller);
                        // The detail text follows the pager's ProgressText as it loads.
                        a.SetBinding(ShellAction.DetailProperty, new Binding("ProgressText", source: caller));
                        // The preparation runs the pager, which is what fills ProgressText for the
                        // binding above.
                        a.SetPreparation(() => caller.ExecuteAsync());
                    },
                "Allergy/GetAllergiesView");
            actions.Add(
                async a =>
                    {
                        // Getting the diagnosis caller is itself asynchronous, so the configurator
                        // awaits it before wrapping it in a pager.
                        var caller = RepositoryService.GetRepository<IDiagnosisRepository>().PatientDiagnosisServiceCallerAsync();
                        var pager = Pager.AsPager<IEnumerable<ZenreNor.Mobile.Modules.Dossier.Publics.Models.IDiagnosisObject>>(await caller);
                        // The container and the pager are both passed; the binding and preparation
                        // follow the allergy pattern.
                        a.SetLinkParameters(patientContainer, pager);
                        a.SetBinding(ShellAction.DetailProperty, new Binding("ProgressText", source: pager));
                        a.SetPreparation(() => pager.ExecuteAsync());
                    },
                "Diagnoses/GetPatientDiagnosesOverviewView");
            actions.Add(
                a =>
                    {
                        // A helper is created per configuration; its lookup is called at once,
                        // before the binding to its MostRecentDocumentDateTime is set.
                        var documentHelper = new DocumentHelper();
                        documentHelper.GetMostRecentDocumentCreatedDateForPatient();

                        a.SetBinding(ShellAction.DetailProperty, new Binding("MostRecentDocumentDateTime", source: documentHelper));
                        // Visibility uses a separate repository caller's availability, not the
                        // helper's result.
                        a.SetCondition(
                                async () =>
                                    {
                                        return await RepositoryService.GetRepository<IDocumentRepository>().GetMostRecentDocumentCreatedDateForPatientServiceCaller().IsAvailableAsync();
                                    });
                    },
                "Document/DocumentsOverviewView");
            actions.Add(
                a =>
                { 
                    // Shown only when the appointment history agenda caller is available; no link
                    // parameters are set.
                    a.SetCondition(
                        async () =>
                            {
                                return await RepositoryService.GetRepository<IAgendaRepository>().MyAppointmentHistoryAgendas().IsAvailableAsync();
                            });
                },
                "PatientAppointments/PatientAppointmentsTabView");
            actions.Add(
                a =>
                {
                    // Only a condition is set; the view receives no patient parameter from this
                    // configurator.
                    a.SetCondition(
                        async () =>
                            await RepositoryService.GetRepository<IMdcRepository>().IsMdcRegistrationsPerPatientAvailableAsync());
                },
                "Mdc/GetMdcRegistrationsPerPatientView");
            actions.Add(
                a =>
                    {
                        // Same shape: visibility depends on dossier history availability.
                        a.SetCondition(
                            async () =>
                                await RepositoryService.GetRepository<IDossierProblemRepository>().IsDossierHistoryAvailableAsync());
                    },
                "DossierHistory/GetDossierHistoryView");
            actions.Add(
                a =>
                    {
                        // The helper is both the binding source for the detail and the object the
                        // preparation fills.
                        var helper = new MeasurementHelper();

                        a.SetLinkParameters(patientContainer);
                        a.SetBinding(ShellAction.DetailProperty, new Binding("LastMeasurementDateTime", source: helper));
                        // The preparation loads the last measurement date for this patient, which
                        // the detail binding then shows.
                        a.SetPreparation(() => helper.GetLastMeasurementDateTimeAsync(patientContainer));
                    },
                "Measurements/TabularOverviewViewAsync");
            actions.Add(
                a =>
                    {
                        // Paged billing acts; the pager gives the detail its ProgressText and is
                        // run by the preparation, while the link gets the container and a null.
                        var caller = Pager.AsPager<IEnumerable<ZenreNor.Mobile.Modules.Billing.Publics.Models.IActInfo>>(RepositoryService.GetRepository<IBillingRepository>().GetActsServiceCaller());

                        a.SetLinkParameters(patientContainer, null);
                        a.SetBinding(ShellAction.DetailProperty, new Binding("ProgressText", source: caller));
                        a.SetPreparation(() => caller.ExecuteAsync());
                    },
                "Billing/GetActOverviewView");
            // The detail is set as a fixed value, not a binding, and only when the helper reports
            // it can fetch the last report time; otherwise the detail is left unset.
            actions.Add(
                async a =>
                    {
                        if (await NursingReportHelper.CanGetLastReportDateTimeAsync())
                        {
                            // Read once while configuring, so a later nursing report does not
                            // update this text.
                            string lastDateTime = await NursingReportHelper.GetLastReportDateTimeAsync();
                            a.SetValue(ShellAction.DetailProperty, lastDateTime);
                        }
                    },
                "NursingReport/GetNursingReportView");
            actions.Add(
                a =>
                    {
                        // The pager drives the detail text and is run by the preparation, as for
                        // allergies.
                        var caller = Pager.AsPager<IEnumerable<ZenreNor.Mobile.Modules.Multimedia.Publics.Models.IGroupedCollection>>(RepositoryService.GetRepository<IMultimediaRepository>().MultimediaGroupedCollectionServiceCaller());
                        // Registers four class ids with the action for refreshing; they are used
                        // as given.
                        a.SetRefreshOnClassIds("MULTIMEDIA_MULTIMEDIA", "MULTIMED_MULTDRFT", "MULTIMED_MULTMDOC", "MULTIMED_GROUPEDCOLL");
                        a.SetLinkParameters(patientContainer);
                        // Visibility checks the grouped collection caller's availability through a
                        // fresh repository lookup, not the pager.
                        a.SetCondition(async () => await RepositoryService.GetRepository<IMultimediaRepository>().IsMultimediaGroupedCollectionServiceCallerAvailable());
                        a.SetBinding(ShellAction.DetailProperty, new Binding("ProgressText", source: caller));
                        a.SetPreparation(() => caller.ExecuteAsync());
                    },
                "Multimedia/GetDocumentsView");
            actions.Add(
                async a =>
                    {
                        // The condition calls IsBalanceAvailable on each evaluation; the detail
                        // setup below runs once, when the configurator does.
                        a.SetCondition(() => RepositoryService.GetRepository<IBalanceRepository>().IsBalanceAvailable());

                        // The default fluid balance caller is obtained twice, once to check
                        // availability and once to execute; the detail binding is only set when it
                        // is available.
                        if (await RepositoryService.GetRepository<IBalanceRepository>().GetPatientDefaultFluidBalanceServiceCaller().IsAvailableAsync())
                        {
                            var balance = (await RepositoryService.GetRepository<IBalanceRepository>().GetPatientDefaultFluidBalanceServiceCaller().ExecuteAsync()).Result;
                            // Binds to the loaded balance's TotalDescriptionDisplayValue; if the
                            // caller was unavailable the entry has no detail.
                            a.SetBinding(ShellAction.DetailProperty, new Binding("TotalDescriptionDisplayValue", source: balance));
                        }
                    },
                "Balance/GetBalanceView");
            actions.Add(
                a =>
                    {
                        // The template load starts as soon as the configurator runs, not when the
                        // condition or the view needs it.
                        var helper = new ZenreNor.Mobile.Modules.Balance.Utilities.FluidBalanceSummaryUtility();
                        var templateTask = helper.GetFluidBalanceTemplateAsync();
                        // The continuation runs only if the template task finished without fault
                        // or cancellation, and then initializes the summary with the template and
                        // the patient; its own task is not awaited here.
                        templateTask.ContinueWith(t => helper.InitializeFluidBalanceAsync(t.Result, patientContainer), TaskContinuationOptions.ExecuteSynchronously | TaskContinuationOptions.NotOnFaulted | TaskContinuationOptions.NotOnCanceled);

                        a.SetLinkParameters(patientContainer);
                        a.SetCondition(
                            async () =>
                                {
                                    // Balance availability is checked first; when it is false the
                                    // template task is never awaited by the condition.
                                    if (!await RepositoryService.GetRepository<IBalanceRepository>().IsBalanceAvailable())
                                    {
                                        return false;
                                    }

                                    // Visible only when a template was actually loaded; a null
                                    // template hides the entry.
                                    return await templateTask != null;
                                });
                        // The converter turns the helper's FluidBalanceSummary into the detail
                        // text.
                        a.SetBinding(ShellAction.DetailProperty, new Binding("FluidBalanceSummary", source: helper, converter: new ZenreNor.Mobile.Modules.Balance.Presentation.XF.Converters.BalanceTotalToStringConverter()));
                    },
                "FluidBalance/FluidBalanceView");
            actions.Add(
                    a =>
                        {
                            a.SetCondition(
                                async () =>
                                    {
                                        // Visibility is decided by running an action route that
                                        // returns a bool, rather than by a repository check.
                                        return await ActionLink.ExecuteAsync<bool>("Administration/IsMedicationAdministrationSupportedAsync");
                                    });
                        },
                "Administration/AdministrationsView");
            // One entry per work-context report of execution type Patient; an empty result adds
            // nothing.
            actions.AddRange(
                async () =>
                        {
                            return (await RepositoryService
                                        .GetRepository<IReportRepository>()
                                        .GetReportsFromWorkContextByExecutionType<ZenreNor.Mobile.Modules.ReportGenerator.Publics.Models.IReport, ZenreNor.Mobile.Modules.ReportGenerator.Models.Report>(ReportExecutionType.Patient)
                                        .ExecuteAsync())
                                   .Result;
                        },
                (a, report) =>
                    {
                        // The patient id is taken from the container once per report entry and
                        // passed as the report's third link argument.
                        HiXObjectReference patientId = GetPatientIdFromContainer(patientContainer);
                        a.SetLink("ReportGenerator/GetPatientOrientedReportView", report, patientId);
                        a.SetBinding(ShellAction.TitleProperty, new Binding("Description", source: report));
                        // A null or void patient id hides the entry, so a container without a
                        // usable patient id shows no patient reports.
                        a.SetCondition(() => patientId != null && !patientId.IsVoid);
                    });
            actions.Add(
                a =>
                    {
                        // The same repository instance serves both the pager and the condition.
                        var orderRepository = RepositoryService.GetRepository<IOrderRepository>();
                        // The pager and the link each get their own new collection reference and
                        // inherited filter set with equal arguments, so the detail count and the
                        // opened list use the same criteria.
                        var pager = Pager.AsPager<IEnumerable<IOrder>>(orderRepository.GetOrderReportServiceCaller(new HiXCollectionReference("ORDERCOM_ORDDEF"), new FilterSet(FilterType.Inherited)));
                        a.SetLink("Order/GetOrdersView", patientContainer, new HiXCollectionReference("ORDERCOM_ORDDEF"), new FilterSet(FilterType.Inherited));
                        // The order report support check; the wound and stoma entries below use
                        // the same one.
                        a.SetCondition(async () => await orderRepository.IsOrderReportSupported());
                        a.SetBinding(ShellAction.DetailProperty, new Binding("ProgressText", source: pager));
                        a.SetPreparation(() => pager.ExecuteAsync());
                    },
                "Order/GetOrdersView");
            actions.AddRange(
                async () =>
                {
                    // The template caller may be null; the null test comes before
                    // IsAvailableAsync, so a null caller gives an empty list instead of a call on
                    // null.
                    var caller = RepositoryService.GetRepository<IPatientStatusRepository>().GetMyMobileAnswerOverviewTemplatesServiceCaller();
                    // With the caller available the templates are executed once; each becomes one
                    // entry, otherwise there are none.
                    return caller != null && await caller.IsAvailableAsync() ? (await caller.ExecuteAsync()).Result : new List<ZenreNor.Mobile.Modules.DDR.Publics.Models.IAnswerOverviewTemplate>();
                },
                (action, template) =>
                    {
                        // A fresh helper per template, passed to the link and filled by the
                        // preparation.
                        var helper = new ZenreNor.Mobile.Modules.DDR.Utilities.AnswerOverviewTemplateHelper();

                        action.SetLink("AnswerSet/GetPatientStatusView", template, helper);
                        // The title binds to the DisplayValue of the template's Name entry through
                        // an indexer path.
                        action.SetBinding(ShellAction.TitleProperty, new Binding("[Name].DisplayValue", source: template));
                        action.SetPreparation(
                            async () =>
                                {
                                    // The cast requires the container to implement IPatientInfo;
                                    // the helper is initialized with the template and this
                                    // patient.
                                    await helper.InitializeAsync(template, (ZenreNor.Mobile.Core.Models.IPatientInfo)patientContainer);

                                    // Either an empty Delphi date or DateTime.MinValue counts as
                                    // "no answer yet" and shows "-"; any other value is formatted
                                    // as a date only, without time.
                                    if (DateTimeUtil.IsEmptyDelphiDateTime(helper.LastDateTime) || helper.LastDateTime == System.DateTime.MinValue)
                                    {
                                        action.SetValue(ShellAction.DetailProperty, "-");
                                    }
                                    else
                                    {
                                        action.SetValue(ShellAction.DetailProperty, DateTimeUtil.FormatDate(helper.LastDateTime, DateDisplayFormat.Date));
                                    }
                                });
                    });
            // Wound and stoma orders use the same order-report availability check as the general
            // orders entry, so they appear or disappear together.
            actions.Add(
                a =>
                    {
                        // Passes the container and an inherited filter set, as the general orders
                        // entry does, but without a pager or detail.
                        a.SetLinkParameters(patientContainer, new FilterSet(FilterType.Inherited));
                        a.SetCondition(
                            async () =>
                                {
                                    return await RepositoryService.GetRepository<IOrderRepository>().IsOrderReportSupported();
                                });
                    },
                "Order/GetWoundOrdersView");
            // Same condition and parameters as the wound orders entry, for the stoma view.
            actions.Add(
                a =>
                    {
                        a.SetLinkParameters(patientContainer, new FilterSet(FilterType.Inherited));
                        a.SetCondition(async () => await RepositoryService.GetRepository<IOrderRepository>().IsOrderReportSupported());
                    },
                "Order/GetStomaOrdersView");
            actions.Add(
                a =>
                    {
                        a.SetLinkParameters(patientContainer);
                        // The events condition is synchronous; it is called on each evaluation.
                        a.SetCondition(() => RepositoryService.GetRepository<IEventsRepository>().IsEventsAvailable());
                    },
                "Events/OverviewView");
            // The patient's menu holders, and the older server's menus overview, whose own check
            // hides it while the menu holders can be shown.
            actions.Add(
                a =>
                    {
                        // The container is the only link parameter; visibility depends on the menu
                        // holders service caller.
                        a.SetLinkParameters(patientContainer);
                        a.SetCondition(async () => await RepositoryService.GetRepository<IPatientMenuHolderRepository>().IsPatientMenuHoldersServiceCallerAvailableAsync());
                    },
                "PatientMenuHolder/PatientMenuHoldersOverviewView");
            actions.Add(
                a =>
                    {
                        // The older menus overview; the comment above describes how its own check
                        // relates to the menu holders entry.
                        a.SetLinkParameters(patientContainer);
                        a.SetCondition(async () => await RepositoryService.GetRepository<IMenuRepository>().IsPatientMenusServiceCallerAvailableAsync());
                    },
                "Menu/GetMenusView");
            // Returns the collection it was given.
            return actions;
        }

        /// <inheritdoc />
        protected override IShellActions ConfigurePatientFABActions(IShellActions actions, IObjectModel patientContainer)
        {
            // One add entry per access level that the user may add a consult registration with;
            // without the default consult access right there is none. The title is the access
            // level's own ("add" with its description for levels other than the default).
            actions.AddRange(
                async () =>
                    {
                        // Initializes the shared consult registration data holder before any of
                        // its flags are read.
                        await ConsultRegistrationRepository.Instance.InitializeConsultRegistrationAvailabilityAsync();
                        var dataHolder = ConsultRegistrationDataHolder.Instance;
                        // Without the default access right the source is empty and no add entries
                        // appear.
                        if (!dataHolder.UserHasDefaultConsultAccessRight)
                        {
                            return Enumerable.Empty<ConsultAccessLevel>();
                        }

                        // All access levels are listed only when adding per access level is
                        // allowed and the list exists; otherwise one entry for the default level.
                        // Example: the right is present but
                        // CanAddConsultRegistrationForAccessLevel is false, giving exactly one
                        // entry for DefaultAccessLevel.
                        return dataHolder.CanAddConsultRegistrationForAccessLevel && dataHolder.AccessLevels != null
                                   ? dataHolder.AccessLevels.ToList()
                                   : new List<ConsultAccessLevel> { dataHolder.DefaultAccessLevel };
                    },
                (a, accessLevel) =>
                    {
                        // The access level's ObjectId is the only link parameter, so each entry
                        // opens the add form for its level.
                        a.SetLink("ConsultRegistration/AddConsultRegistration", accessLevel.ObjectId);
                        // Title bound to the access level's own Title property.
                        a.SetBinding(ShellAction.TitleProperty, new Binding("Title", source: accessLevel));
                    });
            actions.Add(
                a =>
                    {
                        // Shown only when creating an appointment is both available and allowed
                        // for the user.
                        a.SetCondition(async () => await RepositoryService.GetRepository<IAppointmentRepository>().IsCreateAppointmentAvailableAndAllowedAsync());
                    },
                "Appointment/ShowAddAppointmentView");
            // The billing availability check is the action's own (AsyncCanExecuteMethod).
            actions.Add(
                a =>
                    {
                        // The container and a null are passed; no condition is set here.
                        a.SetLinkParameters(patientContainer, null);
                    },
                "Billing/ShowGetTemplateGroupsView");
            actions.Add(
                a =>
                    {
                        // Visible only when nursing reports are enabled.
                        a.SetCondition(async () => await RepositoryService.GetRepository<INursingReportRepository>().IsReportEnabledAsync());
                    },
                "NursingReport/ShowAddNursingReports");
            // Plain route, no condition set.
            actions.Add("GoalReports/AddGoalReport");
            actions.Add(
                a =>
                    {
                        // Passes an array holding one null, so the action gets a single null
                        // parameter; a bare null would be taken as the params array itself.
                        a.SetLinkParameters(new object[] { null });
                        // The condition executes the can-add caller and uses its boolean result,
                        // not just its availability.
                        a.SetCondition(async () => (await ActivityPlanRepository.Instance.GetCanAddActivityServiceCaller().ExecuteAsync()).Result);
                    },
                "ActivityPlan/ShowAddTextOrderActivityView");
            // The fluid registrations have no action text: their titles are the module's add texts.
            actions.Add(
                a =>
                    {
                        a.SetLinkParameters(patientContainer);
                        // The title is read from resources when the configurator runs and set as a
                        // fixed value.
                        a.SetValue(ShellAction.TitleProperty, ResourceService.GetResource("Measurements", "FluidAdministrationButtonText"));
                        // Shown only when fluid administration registration is possible for the
                        // user.
                        a.SetCondition(async () => await RepositoryService.GetRepository<IFluidRepository>().IsFluidAdministrationRegistrationPossible());
                    },
                "FluidAdministration/Register");
            actions.Add(
                a =>
                    {
                        a.SetLinkParameters(patientContainer);
                        // Same pattern for fluid loss, with its own resource text and check.
                        a.SetValue(ShellAction.TitleProperty, ResourceService.GetResource("Measurements", "FluidLossButtonText"));
                        a.SetCondition(async () => await RepositoryService.GetRepository<IFluidRepository>().IsFluidLossRegistrationPossible());
                    },
                "FluidLoss/Register");
            actions.Add(
                a =>
                    {
                        // Container and a null as parameters; no condition is set here.
                        a.SetLinkParameters(patientContainer, null);
                    },
                "Multimedia/TakeWoundPhotoAsync");
            // Plain route with no parameters or condition.
            actions.Add("MultimediaAudioRecording/RecordAudioAsync");
            // Returns the collection it was given.
            return actions;
        }
    }
}
