/*
 * Loads one physician's homecare activities overview for one date and flattens it into a single
 * list ordered by start time. The shared ITakeOnAppointmentsData object is touched twice, in this
 * order. BeforeRetrieveDataProviderAsync clears its allowed take-on appointments. The converter
 * then recomputes them from the freshly fetched activities before building the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Agenda.CommandProviders;
using ZenreNor.Mobile.Modules.Agenda.DataProviders.Base;
using ZenreNor.Mobile.Modules.Agenda.Publics.Models;
using ZenreNor.Mobile.Modules.Agenda.Repositories;
using ZenreNor.Mobile.Modules.ResourcePlanning.Publics.Interfaces;
using ZenreNor.Mobile.Modules.SystemResources.Publics.Models;

namespace ZenreNor.Mobile.Modules.Agenda.DataProviders
{
    internal class HomecareActivitiesOverviewDetailsDataProvider : ServiceCallerBaseDataProvider
    {
        private readonly IPhysician _physicianId;
        private readonly DateTime _date;
        private readonly ITakeOnAppointmentsData _takeOnAppointmentsData;

        public HomecareActivitiesOverviewDetailsDataProvider(ViewModel viewModel, IPhysician physicianId, DateTime date, ITakeOnAppointmentsData takeOnAppointmentsData) : base(viewModel)
        {
            _physicianId = physicianId;
            _date = date;
            _takeOnAppointmentsData = takeOnAppointmentsData;
        }

        protected override Task BeforeRetrieveDataProviderAsync()
        {
            _takeOnAppointmentsData.ResetAllowedAppointmentsToTakeOn();
            return base.BeforeRetrieveDataProviderAsync();
        }

        protected override Task<IServiceCaller> CreateServiceCaller()
        {
            return Task.FromResult((IServiceCaller) HomecareActivitiesOverviewRepository.Instance
                .GetHomecareActivitiesOverviewDetails(_physicianId, _date));
        }

        protected override Task<bool> CanCreateServiceCaller()
        {
            // Both a physician and a non-default date are required; default(DateTime), which
            // equals DateTime.MinValue, blocks creation of the caller.
            return Task.FromResult(_physicianId != null && _date != default);
        }

        protected override void RegisterConverter(IRegisterConverterData data)
        {
            base.RegisterConverter(data);
            data.RegisterConverter(HomecareActivitiesOverviewToCollection);
        }

        private List<IObjectModel> HomecareActivitiesOverviewToCollection(object obj)
        {
            // The cast assumes the service result is an IHomecareActivitiesOverview; any other
            // type throws InvalidCastException before take-on rules are recomputed.
            var activityOverview = (IHomecareActivitiesOverview)obj;
            _takeOnAppointmentsData.DetermineAllowedAppointmentsToTakeOn(activityOverview.Activities);
            // Client activities and every part of each non-client activity are merged with Union,
            // which drops items equal by default equality, and are then sorted by
            // ProvideStartDateTime.
            return activityOverview.Activities.Cast<IStartDateTimeProvider>().Union(
                    activityOverview.NonClientActivities.SelectMany(p => p.Parts).Cast<IStartDateTimeProvider>())
                .OrderBy(o => o.ProvideStartDateTime())
                .Cast<IObjectModel>().ToList();
        }
    }
}
