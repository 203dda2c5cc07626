/*
 * Tabbed bed occupation screen. Its data providers do not convert results into list groups.
 * Instead they hand each BedOccupationResult to a callback, which forwards it on the UI thread to
 * the BedOccupationTabProvider behind the flip view. After the bed modal reports a change, the
 * selected flip view tab is set again before the base reload. My-beds messages are routed to the
 * shared ModifyMyBeds handler.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Admittance.Builders;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Admittance.Classes;
using ZenreNor.Mobile.Modules.Admittance.Classes.DataProviders;
using ZenreNor.Mobile.Modules.Admittance.DataProviders.Base;
using ZenreNor.Mobile.Modules.Admittance.DataProviders.Legacy;
using ZenreNor.Mobile.Modules.Admittance.Messages;
using ZenreNor.Mobile.Modules.Admittance.Publics.Classes;
using System;

namespace ZenreNor.Mobile.Modules.Admittance.ViewModels
{
    [Obsolete("Kan weg wanneer Mijn dienst altijd actief is")]
    public class BedOccupationWithFavoriteTabViewModel : BaseBedOccupationWithCollectionFavoriteSelectionViewModel
    {
        public BedOccupationTabProvider BedOccupationFlipviewSource { get; }

        public BedOccupationWithFavoriteTabViewModel(IBedOccupationFilter bedOccupationFilter) : base(bedOccupationFilter)
        {
            // Created after the base constructor has already built the data provider. The result
            // callback reads this property only when it is invoked.
            BedOccupationFlipviewSource = new BedOccupationTabProvider();
        }

        protected override void SubscribeToMessageService(IMessagingService messagingService)
        {
            messagingService.Subscribe<MyBedsActionMessage>(this, ModifyMyBeds);
        }

        protected override void UnsubscribeFromMessageService(IMessagingService messagingService)
        {
            messagingService.Unsubscribe<MyBedsActionMessage>(this);
        }

        protected override void AfterBedCollectionChanged()
        {
            // Resets the tab before the reload that SelectBedsModal starts.
            BedOccupationFlipviewSource.SetFlipViewSelectedTab();
            base.AfterBedCollectionChanged();
        }

        protected void OnBedOccupationResultChanged(BedOccupationResult result)
        {
            // The result is passed through RunOnUIThread rather than applied on the thread that
            // invoked the callback.
            ServiceLocator.Default.GetService<Core.Services.Interface.IUIThreadService>().RunOnUIThread(() => BedOccupationFlipviewSource.SetBedOccupations(result));
        }

        protected override BaseDataProvider CreateBedOccupationDataProvider()
        {
            // Both registrations are legacy providers, with and without organisational units. They
            // share the filter and the result callback, and neither sets a convert function.
            return VersionedDataProvider.For(register =>
            {
                register(BedOccupationDataProviderBuilder<LegacyBedOccupationWithOrganisationalUnitsDataProvider>.Create(BedOccupationFilter)
                     .WithOnBedOccupationResultChanged(OnBedOccupationResultChanged)
                     .Build());
                register(BedOccupationDataProviderBuilder<LegacyBedOccupationWithoutOrganisationalUnitsDataProvider>.Create(BedOccupationFilter)
                    .WithOnBedOccupationResultChanged(OnBedOccupationResultChanged)
                    .Build());
            });
        }
    }
}
