/*
 * Shows a patient's measurements as a grouped tabular overview and acts as its own and only data
 * provider. RetrieveDataProviderAsync resolves the first overview template when none is known yet.
 * It then takes a context reference whose kind depends on the template's context type: patient,
 * admittance or active sub-dossier. With both references it loads the tabular data; otherwise it
 * publishes a placeholder with an unavailable title and a canceled status. A
 * MeasurementAddedMessage only flags a refresh, which runs the next time the view appears outside
 * initialization. Tapping a cell opens an editor chosen by the class id of the cell's object.
 */
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Admittance.Publics.Repositories;
using ZenreNor.Mobile.Modules.DDR.Publics.Repositories;
using ZenreNor.Mobile.Modules.Dossier.Publics.Models;
using ZenreNor.Mobile.Modules.Measurements.Publics.Messages;
using ZenreNor.Mobile.Modules.Measurements.Publics.Models;
using ZenreNor.Mobile.Modules.Measurements.Publics.Repositories;
using ZenreNor.Mobile.Modules.Measurements.Utilities;
using ZenreNor.Mobile.Modules.Patient.Publics.Models;
using ZenreNor.Mobile.Modules.Patient.Publics.Repositories;
using ZenreNor.Mobile.Modules.SystemResources.Publics.Repositories;
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Measurements.ViewModels
{
    public class MeasurementOverviewViewModel : CollectionViewModel<IMeasurementsTabularOverviewSection>, IViewAppearingAware, ISupportsDataProvider
    {
        /// <summary>
        /// Set by the MeasurementAddedMessage subscription and cleared in OnViewAppearing, so many
        /// messages lead to at most one reload per appearance.
        /// </summary>
        private bool _refreshRequired = false;
        public IMeasurementsOverviewTabularData _tabularData;

        /// <summary>
        /// Each repository is resolved through the service locator on every access.
        /// </summary>
        public IMeasurementsRepository MeasurementsRepository => ServiceLocator.Default.GetService<IRepositoryService>().GetRepository<IMeasurementsRepository>();
        public IPatientRepository PatientRepository => ServiceLocator.Default.GetService<IRepositoryService>().GetRepository<IPatientRepository>();
        public IAdmittanceRepository AdmittanceRepository => ServiceLocator.Default.GetService<IRepositoryService>().GetRepository<IAdmittanceRepository>();

        public HiXObjectReference CurrentTemplateReference { get; set; }

        public HiXObjectReference ContextReference { get; set; }

        public AsyncCommand TapValueCommand { get; private set; }

        private IPatientInfo Patient { get; set; }

        public MeasurementOverviewViewModel(IPatientInfo patient) : base()
        {
            IsGrouped = true;
            Patient = patient;

            // Only sets the flag; the reload waits for OnViewAppearing.
            MessagingService.Subscribe<MeasurementAddedMessage>(this, (msg) =>
            {
                _refreshRequired = true;
            });

            TapValueCommand = new AsyncCommand(ExecuteTapValueCommand);
        }

        private Task ExecuteTapValueCommand(object obj)
        {
            // Cells without an object to edit, or whose id is void, are ignored.
            if (obj is IMeasurementsTabularOverviewCell measurement && measurement.ObjectToEdit != null && !measurement.ObjectToEdit.ObjectId.IsVoid)
            {
                // Measurement objects open the measurement editor for this patient. Legacy answer
                // sets open their editor with true. Any other class id does nothing.
                switch (measurement.ObjectToEdit.ObjectId.ClassId)
                {
                    case "METINGEN_METINGEN":
                        return ActionLink.ExecuteAsync("Measurements/Edit", measurement.ObjectToEdit.ObjectId, Patient).WithActivityIndicatorAsync(this);
                    case "VRLIJST_LSTOPSLG":
                        return ActionLink.ExecuteAsync("LegacyAnswerSet/EditAnswerSetAsync", measurement.ObjectToEdit.ObjectId, true).WithActivityIndicatorAsync(this);
                    default:
                        return Task.CompletedTask;
                }
            }

            return Task.CompletedTask;
        }

        public IMeasurementsOverviewTabularData TabularData
        {
            get => _tabularData;
            // Raises change notification on every set, even when the value is unchanged.
            internal set
            {
                _tabularData = value;
                RaisePropertyChanged(nameof(TabularData));
            }
        }

        protected async Task InitializeCurrentTemplateAndContextReference()
        {
            // Cleared first, so a failed or empty template lookup leaves it null and the next
            // RetrieveDataProviderAsync tries again.
            CurrentTemplateReference = null;

            var templateCollectionCombinations = await MeasurementsRepository.GetOverviewTemplatesServiceCaller("MeasurementInputTemplate").ExecuteAsync();
            // Only the first template is used; a call that did not execute counts as no template.
            var templateCollectionCombination = templateCollectionCombinations.DidExecute ? templateCollectionCombinations.Result.FirstOrDefault() : null;
            if (templateCollectionCombination != null)
            {
                CurrentTemplateReference = new HiXObjectReference(templateCollectionCombination.ClassId, templateCollectionCombination.TemplateObjectId);
                // An unrecognized context type leaves ContextReference untouched.
                switch (templateCollectionCombination.ContextTypeId)
                {
                    case "PAT":
                        ContextReference = new HiXObjectReference("PATIENT_PATIENT", Patient.PatientNumber);
                        break;
                    case "OPN":
                        ContextReference = await ActionLink.ExecuteAsync<HiXObjectReference>("Admittance/FindAdmittanceReferenceForPatient", Patient);
                        break;
                    case "DOS":
                        var activeDossierResult = await ActionLink.ExecuteAsync<IPatientSubDossierResult>("Worksetting/GetSingleActivePatientSubDossier");
                        // An error is logged; a missing dossier without an error is silent. In
                        // both cases ContextReference is not set here.
                        if (activeDossierResult.HasError || activeDossierResult.PatientSubDossier == null)
                        {
                            if (activeDossierResult.HasError)
                            {
                                LogService.LogError(activeDossierResult.ErrorMessage);
                            }
                        }
                        else
                        {
                            ContextReference = activeDossierResult.PatientSubDossier.ObjectId;
                        }

                        break;
                }
            }
        }

        public async Task<DataProvider> RetrieveDataProviderAsync()
        {
            // The template lookup runs only while no template is known.
            if (CurrentTemplateReference == null)
            {
                await InitializeCurrentTemplateAndContextReference().WithActivityIndicatorAsync(this);
            }

            // Both references are required. Without them TabularData becomes a placeholder and the
            // provider reports canceled, so no rows show.
            if ((CurrentTemplateReference != null) && (ContextReference != null))
            {
                var tabularData = await MeasurementsUtilities.GetTabularData(CurrentTemplateReference, ContextReference).WithActivityIndicatorAsync(this);
                TabularData = tabularData;
                // The tabular data object itself serves as the item collection for the provider.
                return DataProvider.CreateWithRetrievedStatus((IEnumerable)TabularData);
            }
            else
            {
                TabularData = new Models.MeasurementsOverviewTabularData()
                {
                    ViewTitle = ResourceService.GetResource("Measurements", "Unavailable")
                };
                return DataProvider.CreateWithCanceledStatus();
            }
        }

        public async void OnViewAppearing()
        {
            if (_refreshRequired)
            {
                // While initialization is running, the flag is still cleared and no extra reload
                // starts.
                _refreshRequired = false;

                if (!IsInitializing)
                {
                    await RetrieveDataAsync();
                }
            }
        }

        protected override IEnumerable<ISupportsDataProvider> GetDataProviders()
        {
            yield return this;
        }
    }
}
