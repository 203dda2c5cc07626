/*
 * Abstract base for admittance patient-selection screens that forwards each filter change to a
 * registry supplied by the subclass and reloads data when filters are applied. Messaging
 * subscriptions follow the view model's lifetime through two hooks that do nothing unless
 * overridden.
 */
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Filtering;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Admittance.Classes;
using ZenreNor.Mobile.Modules.Patient.Publics.ViewModels;
using ZenreNor.PlatformServices.Shared.Protocol.Filters;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Admittance.ViewModels
{
    public abstract class BaseAdmittancePatientSelectionViewModel : PatientSelectionViewModel
    {
        protected abstract FilterListenerRegistry FilterListenerRegistry { get; }

        protected BaseAdmittancePatientSelectionViewModel()
        {
            // This calls a virtual hook from the base constructor, so an override runs before the
            // derived constructor body and cannot rely on fields set there.
            SubscribeToMessageService(MessagingService);
        }

        public override async Task OnFilterChangedAsync(IFilter filter, List<FilterExpression> filterExpressions)
        {
            await base.OnFilterChangedAsync(filter, filterExpressions);
            await FilterListenerRegistry.ApplyFilterAsync(filter).WithActivityIndicatorAsync(this);
        }

        public override async Task ApplyFilterAsync(List<IFilter> changedFilters, IEnumerable<IFilter> allFilters, FilterSet set)
        {
            // Unlike AdmittanceViewModel, data is reloaded here before the base apply runs.
            await RetrieveDataAsync().WithActivityIndicatorAsync(this);
            await base.ApplyFilterAsync(changedFilters, allFilters, set);
        }

        protected override void Dispose()
        {
            base.Dispose();
            UnsubscribeFromMessageService(MessagingService);
        }

        protected virtual void SubscribeToMessageService(IMessagingService messagingService)
        {
        }

        protected virtual void UnsubscribeFromMessageService(IMessagingService messagingService)
        {
        }
    }
}
