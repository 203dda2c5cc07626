/*
 * Defines the request for a cumulative lab report over a date range for one template, with the
 * number of examinations capped through pager options. All settings are fixed at construction. On
 * execution they are packed into a LabDataModelSettings and sent to the lab service, which returns
 * a LabDataModel.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Lab.Contracts;
using ZenreNor.PlatformServices.Lab.Contracts.Data;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Protocol.Filters;

namespace ZenreNor.Mobile.Modules.Lab.ServiceCallDefinitions
{
    internal class LabServiceCallDefinition : HasServiceCallDefinition<ILabServiceAsync, LabDataModel>
    {
        protected override string ResultClassId { get; } = "LAB_HUIDIGE_UITSLAG";

        private readonly DateTime startDate;
        private readonly DateTime endDate;
        private readonly HiXObjectReference templateId;
        /// <summary>
        /// This value becomes the size given to a forward-paging LabPagerOptions, which bounds the
        /// examinations requested in one call.
        /// </summary>
        private readonly int maxNumberOfExaminations;

        public LabServiceCallDefinition(
            DateTime startDate,
            DateTime endDate,
            HiXObjectReference templateId,
            int maxNumberOfExaminations
        )
        {
            this.startDate = startDate;
            this.endDate = endDate;
            this.templateId = templateId;
            this.maxNumberOfExaminations = maxNumberOfExaminations;
        }
        
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Detailed;

        protected override async Task<LabDataModel> ExecuteCallAsync(ServiceCallContext context)
        {
            // Unlike the other definitions, no query or view options are built from the context,
            // which is used only to get the service. Laboratory source, view mode and display
            // direction are fixed here.
            var labData = new LabDataModelSettings
            {
                EndDate = endDate,
                StartDate = startDate,
                Laboratory = LaboratorySourceType.Both,
                TemplateCode = templateId,
                ViewMode = "App",
                PagerOptions = new LabPagerOptions(maxNumberOfExaminations, LabPagerDirection.Forward),
                DisplayDirection = LabDisplayDirection.Horizontals,
            };

            return await GetService(context).GetCumulativeLabReportAsync(labData);
        }
    }
}
