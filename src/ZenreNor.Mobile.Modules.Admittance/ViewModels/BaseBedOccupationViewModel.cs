/*
 * Shared base for bed occupation screens. It builds one data provider per instance through the
 * abstract factory. It initializes and applies the bed occupation filter before the base class
 * does its own filtering and loading. It turns a selected item into navigation to a patient. The
 * filter passed to the constructor is the shared state: its listener registry backs the base
 * class's filter registry, and derived factories pass it to their builders. ModifyMyBeds calls the
 * add or remove service and then reloads the data.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Filtering;
using ZenreNor.Mobile.Core.Logging;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Modules.Admittance.Classes;
using ZenreNor.Mobile.Modules.Admittance.Controllers;
using ZenreNor.Mobile.Modules.Admittance.DataProviders.Base;
using ZenreNor.Mobile.Modules.Admittance.Publics.Classes;
using ZenreNor.Mobile.Modules.Admittance.Publics.Repositories;
using ZenreNor.Mobile.Modules.Admittance.Messages;
using ZenreNor.Mobile.Modules.Admittance.Enums;
using ZenreNor.MacAllan;

namespace ZenreNor.Mobile.Modules.Admittance.ViewModels
{
    public abstract class BaseBedOccupationViewModel : BaseAdmittancePatientSelectionViewModel
    {
        public IBedOccupationFilter BedOccupationFilter { get; }
        protected BaseDataProvider BedOccupationDataProvider { get; }
        protected override FilterListenerRegistry FilterListenerRegistry => BedOccupationFilter.FilterListenerRegistry;

        public BaseBedOccupationViewModel(IBedOccupationFilter bedOccupationFilter)
        {
            BedOccupationFilter = bedOccupationFilter;
            // Runs the derived factory inside this constructor, before any derived constructor
            // body has run. BedOccupationFilter is assigned first because the shown factories pass
            // it to their builders.
            BedOccupationDataProvider = CreateBedOccupationDataProvider();
            SelectionCommand = new AsyncCommand(NavigateToPatientOnBed);
        }

        protected abstract BaseDataProvider CreateBedOccupationDataProvider();

        public override Task ApplyFilterAsync(List<IFilter> changedFilters, IEnumerable<IFilter> allFilters, ZenreNor.PlatformServices.Shared.Protocol.Filters.FilterSet set)
        {
            // The initial filter value is set only while the filter reports that it can still be
            // set. It is set before the base class applies the changed filters.
            if (BedOccupationFilter.CanSetInitialFilterValue())
            {
                BedOccupationFilter.SetInitialFilterValue(changedFilters);
            }
            return base.ApplyFilterAsync(changedFilters, allFilters, set);
        }

        protected override async Task InitializeDataAsync()
        {
            // The filter is initialized before the base data initialization runs.
            await BedOccupationFilter.InitializeAsync();
            await base.InitializeDataAsync();
        }

        protected Task NavigateToPatientOnBed(object patientOnBed)
        {
            var patientInfo = DeterminePatientInfo(patientOnBed);
            // A missing patient or a blank patient number ends the command with a completed task
            // and no navigation.
            if (patientInfo != null && !string.IsNullOrWhiteSpace(patientInfo.PatientNumber))
            {
                return NavigateToPatient(patientInfo);
            }
            return Task.CompletedTask;
        }

        /// <summary>
        /// An admittance provider is tried first. When Provide returns an admittance, the result is
        /// its Admittance cast with as, so a value that is not IPatientInfo gives null without
        /// falling back to the object itself. The object is used directly, if it is IPatientInfo,
        /// only when Provide returns null or the object is not a provider. Anything else gives
        /// null.
        /// </summary>
        private IPatientInfo DeterminePatientInfo(object patientOnBed)
        {
            if (patientOnBed is Publics.Classes.IAdmittancePeriodWithAdmittanceProvider admission)
            {
                var admittance = admission.Provide();
                if (admittance != null)
                {
                    return admittance.Admittance as IPatientInfo;
                }
            }

            if (patientOnBed is IPatientInfo onBed)
            {
                return onBed;
            }

            return null;
        }

        protected override IEnumerable<ISupportsDataProvider> GetDataProviders()
        {
            // Exactly one provider is exposed to the base class.
            yield return BedOccupationDataProvider;
        }

        private protected async void ModifyMyBeds(object sender, MyBedsActionMessage message)
        {
            // The sender must implement IBedOccupationWithLocation, otherwise this cast throws
            // InvalidCastException. Every action other than Add is treated as a removal.
            IBedOccupationWithLocation bedOccupation = (IBedOccupationWithLocation)sender;
            if (message.Action == MyBedsAction.Add)
            {
                await RepositoryService.GetRepository<IBedOccupationRepository>().AddToMyBedsServiceCaller(bedOccupation).ExecuteAsync().WithActivityIndicatorAsync(this);
            }
            else
            {
                await RepositoryService.GetRepository<IBedOccupationRepository>().RemoveFromMyBedsServiceCaller(bedOccupation).ExecuteAsync().WithActivityIndicatorAsync(this);
            }
            // Reloads only after the service call has finished, so the list shows the changed
            // my-beds set.
            await RetrieveDataAsync().WithActivityIndicatorAsync(this);
        }
    }
}
