/*
 * Older grouped bed occupation screen with one data provider, the one without organisational
 * units. Its results become a MyBeds group, present only when that set is non-empty, followed by
 * an AllBeds group that is always present. My-beds messages are routed to the shared ModifyMyBeds
 * handler while subscribed.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Admittance.Builders;
using ZenreNor.Mobile.Modules.Admittance.Classes;
using ZenreNor.Mobile.Modules.Admittance.DataProviders.Base;
using ZenreNor.Mobile.Modules.Admittance.DataProviders.Legacy;
using ZenreNor.Mobile.Modules.Admittance.Enums;
using ZenreNor.Mobile.Modules.Admittance.Messages;
using ZenreNor.Mobile.Modules.Admittance.Models;
using ZenreNor.Mobile.Modules.Admittance.Publics.Classes;
using ZenreNor.Mobile.Modules.Admittance.Publics.Repositories;

namespace ZenreNor.Mobile.Modules.Admittance.ViewModels
{
    [Obsolete("Kan weg wanneer 6.2 niet meer wordt ondersteund")]
    public class LegacyBedOccupationViewModel : BaseBedOccupationViewModel
    {
        public LegacyBedOccupationViewModel(IBedOccupationFilter bedOccupationFilter) : base(bedOccupationFilter)
        {
            IsGrouped = true;
        }

        protected override BaseDataProvider CreateBedOccupationDataProvider()
        {
            // A single builder with no versioned registration, so this screen never chooses
            // between provider variants.
            return BedOccupationDataProviderBuilder<LegacyBedOccupationWithoutOrganisationalUnitsDataProvider>.Create(BedOccupationFilter)
                .WithBedOccupationResultConvertFunc(CreateGroupedCollection).Build();
        }

        /// <summary>
        /// Both group titles are read from the Admittance resources. For 2 my-beds entries and 10
        /// occupations the result has two groups, of 2 and 10 items. With no my-beds entries it has
        /// only the AllBeds group. A bed in MyBedOccupation can also appear in the AllBeds group.
        /// </summary>
        private object CreateGroupedCollection(BedOccupationResult bedOccupationResult)
        {
            var result = new ObservableCollection<ObservableGrouping<BedOccupationGroupHeader, IBedOccupationObject>>();
            if (bedOccupationResult.MyBedOccupation.Any())
            {
                result.Add(ObservableGrouping.For(new BedOccupationGroupHeader(ResourceService.GetResource("Admittance", "MyBeds")), bedOccupationResult.MyBedOccupation));
            }
            // Added even when Occupation is empty, so the collection always holds at least one
            // group.
            result.Add(ObservableGrouping.For(new BedOccupationGroupHeader(ResourceService.GetResource("Admittance", "AllBeds")), bedOccupationResult.Occupation));
            return result;
        }

        protected override void SubscribeToMessageService(IMessagingService messagingService)
        {
            // Same my-beds routing as the other bed occupation screens, so add and remove actions
            // reload this list.
            messagingService.Subscribe<MyBedsActionMessage>(this, ModifyMyBeds);
        }

        protected override void UnsubscribeFromMessageService(IMessagingService messagingService)
        {
            messagingService.Unsubscribe<MyBedsActionMessage>(this);
        }
    }
}
