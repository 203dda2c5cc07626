/*
 * Grouped bed occupation screen. It routes my-beds messages to the shared ModifyMyBeds handler
 * while subscribed. It builds a versioned data provider whose registrations both group the
 * Occupation list through CreateBedOccupationGroups.
 */
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Modules.Admittance.Builders;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Admittance.Classes;
using ZenreNor.Mobile.Modules.Admittance.Classes.DataProviders;
using ZenreNor.Mobile.Modules.Admittance.Controllers;
using ZenreNor.Mobile.Modules.Admittance.DataProviders.Base;
using ZenreNor.Mobile.Modules.Admittance.DataProviders.Legacy;
using ZenreNor.Mobile.Modules.Admittance.Messages;
using ZenreNor.MacAllan;

namespace ZenreNor.Mobile.Modules.Admittance.ViewModels
{
    public class BedOccupationViewModel : BaseBedOccupationWithCollectionFavoriteSelectionViewModel
    {
        public BedOccupationViewModel(IBedOccupationFilter bedOccupationFilter) : base(bedOccupationFilter)
        {
            // Grouped mode matches the list of header groups that the convert functions return.
            IsGrouped = true;
        }

        protected override void SubscribeToMessageService(IMessagingService messagingService)
        {
            // Each MyBedsActionMessage sent to this subscriber triggers the service call and
            // reload in ModifyMyBeds.
            messagingService.Subscribe<MyBedsActionMessage>(this, ModifyMyBeds);
        }

        protected override void UnsubscribeFromMessageService(IMessagingService messagingService)
        {
            // Mirrors the subscription, so this instance stops receiving my-beds messages.
            messagingService.Unsubscribe<MyBedsActionMessage>(this);
        }

        protected override BaseDataProvider CreateBedOccupationDataProvider()
        {
            // Registers two builders with the versioned provider: one on BedOccupationDataProvider
            // and one on the legacy provider with organisational units. Both use the same filter
            // and the same conversion. MyBedOccupation plays no part in the conversion here.
            return VersionedDataProvider.For(register =>
            {
                register(BedOccupationDataProviderBuilder<BedOccupationDataProvider>.Create(BedOccupationFilter)
                    .WithBedOccupationResultConvertFunc(dataSource =>
                    {
                        return CreateBedOccupationGroups(dataSource.Occupation);
                    })
                    .Build());
                register(BedOccupationDataProviderBuilder<LegacyBedOccupationWithOrganisationalUnitsDataProvider>.Create(BedOccupationFilter)
                    .WithBedOccupationResultConvertFunc(dataSource =>
                    {
                        return CreateBedOccupationGroups(dataSource.Occupation);
                    })
                    .Build());
            });
        }
    }
}
