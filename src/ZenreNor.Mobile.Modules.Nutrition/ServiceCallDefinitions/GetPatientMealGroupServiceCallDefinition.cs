/*
 * Loads a single patient meal group object for one date and menu target group from the menu
 * service. It is tagged NUT_PATMEALGRP, the same result class that both collection variants use.
 * Both inputs are fixed at construction in readonly fields. ExecuteCallAsync builds query options
 * from the call context, picks the PatientNutritionInfo view and forwards the stored values.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Nutrition.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Nutrition.ServiceCallDefinitions
{
    [RequiresHasOperation(typeof(IMenuServiceAsync), "GetPatientMealGroupAsync")]
    public class GetPatientMealGroupServiceCallDefinition : HasObjectServiceCallDefinition<IMenuServiceAsync>
    {
        private readonly DateTime _date;
        private readonly HiXObjectReference _menuTargetGroupId;

        protected override string ResultClassId => "NUT_PATMEALGRP";

        protected override ServiceCallDefinitionDataAccessMode DataAccessMode
        {
            get { return ServiceCallDefinitionDataAccessMode.ApplicationContext; }
        }

        protected override ClientActionHelperLevel Level
        {
            get { return ClientActionHelperLevel.Required; }
        }

        public GetPatientMealGroupServiceCallDefinition(DateTime date, HiXObjectReference menuTargetGroupId)
        {
            _date = date;
            _menuTargetGroupId = menuTargetGroupId;
        }

        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            var options = CreateQueryOptions(context);
            // Unlike the collection variants, the view is PatientNutritionInfo rather than a
            // PatientMealGroup view, and query options, not view options, are used even though one
            // object comes back.
            options.ViewName = ApplicationInfo.ApplicationViewFolder + "PatientNutritionInfo";

            return await GetService(context).GetPatientMealGroupAsync(_date, _menuTargetGroupId, options);
        }
    }
}
