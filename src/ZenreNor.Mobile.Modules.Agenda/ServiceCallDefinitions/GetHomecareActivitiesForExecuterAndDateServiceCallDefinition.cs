/*
 * Retrieves homecare activities for one executer on one date as an appointment collection; the
 * class is marked obsolete. The executer reference, date and view name are fixed at construction.
 * On execution VersionChecker picks the data template from four candidates, which is combined with
 * the caller's view into query options and sent to GetHomecareActivitiesForExecuterAndDateAsync.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.Agenda.Constants;
using ZenreNor.PlatformServices.Agenda.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Agenda.ServiceCallDefinitions
{
    /// <inheritdoc />
    [RequiresHasOperation(typeof(IAgendaServiceAsync), nameof(IAgendaServiceAsync.GetHomecareActivitiesForExecuterAndDateAsync))]
    [RequiresHasDataTemplate(DataTemplates.HomecareDatatemplateV3)]
    [Obsolete]
    internal class GetHomecareActivitiesForExecuterAndDateServiceCallDefinition : HasServiceCallDefinition<IAgendaServiceAsync, ExchangeCollection>, IPerformLiveCallDuringOfflineMode
    {
        private readonly HiXObjectReference _physicianId;
        private readonly DateTime _date;
        /// <summary>
        /// View name passed straight into the query options; it is not checked against the Views
        /// constants.
        /// </summary>
        private readonly string _view;

        /// <inheritdoc />
        protected override string ResultClassId => ClassIds.Appointment;
        /// <inheritdoc />
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Data;

        /// <inheritdoc />
        public GetHomecareActivitiesForExecuterAndDateServiceCallDefinition(HiXObjectReference physicianId, DateTime date, string view)
        {
            _physicianId = physicianId;
            _date = date;
            _view = view;
        }

        /// <inheritdoc />
        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            // The template returned here becomes the object model of the query options, so the
            // data shape follows this result and not the V3 template named in the class attribute.
            var objectModel = await VersionChecker.DataTemplateVersionerAsync(DataTemplates.HomecareDatatemplateV8,
                                                                             DataTemplates.HomecareDatatemplateV7_5,
                                                                             DataTemplates.HomecareDatatemplateV7,
                                                                             DataTemplates.HomecareDatatemplateV3);

#pragma warning disable 618
            var serviceQueryOptions = CreateQueryOptions(context, objectModel, _view, ServiceDataOptions.IncludeData);

            return await GetService(context).GetHomecareActivitiesForExecuterAndDateAsync(_physicianId, _date, serviceQueryOptions);
#pragma warning restore 618
        }
    }
}
