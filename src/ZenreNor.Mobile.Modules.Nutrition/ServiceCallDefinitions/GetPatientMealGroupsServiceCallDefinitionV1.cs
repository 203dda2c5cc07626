using System;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Nutrition.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Nutrition.ServiceCallDefinitions
{
    /// <summary>
    /// Read-only collection of patient meal groups for a target group and location on one date.
    /// </summary>
    [RequiresHasOperation(typeof(IMenuServiceAsync), "GetPatientMealGroupsAsync")]
    internal sealed class
        GetPatientMealGroupsServiceCallDefinitionV1 : HasCollectionServiceCallDefinition<IMenuServiceAsync>
    {
        private DateTime _date;
        private HiXObjectReference _menuTargetGroup;
        private HiXObjectReference _location;

        /// <summary>
        /// Class id of the items in the returned collection.
        /// </summary>
        protected override string ResultClassId => "NUT_PATMEALGRP";

        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; }

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.BestEffort;

        /// <summary>
        /// Roept de GetPatientMealGroups service call aan.
        /// </summary>
        /// <param name="date">De datum waarvan de menu informatie moet worden opgehaald</param>
        /// <param name="menuTargetGroup">De id van een doelgroep, zoals bijvoorbeeld een patienten dieet, nuchter, extra eten, etc.</param>
        /// <param name="location">Deze geeft de afdeling of het huis</param>
        public GetPatientMealGroupsServiceCallDefinitionV1(DateTime date,
            HiXObjectReference menuTargetGroup, HiXObjectReference location)
        {
            // The three filter values are stored unchanged and sent as they are.
            _date = date;
            _menuTargetGroup = menuTargetGroup;
            _location = location;
        }

        /// <inheritdoc />
        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            // No data template and no view are given at first. The view is set on the next line.
            var options = CreateQueryOptions(context, null, null);
            options.ViewName = $"{ApplicationInfo.ApplicationViewFolder}PatientMealGroup";

            // The service takes the target group and location before the date, which is the
            // reverse of the constructor order.
            return await GetService(context).GetPatientMealGroupsAsync(_menuTargetGroup, _location, _date, options);
        }
    }
}
