/*
 * Loads a single appointment as an AGENDA_AFSPRAAK object, using a homecare data template and a
 * view chosen by the caller. The versioner resolves the template at call time from three homecare
 * candidates. The appointment id and view name given to the constructor are passed to
 * GetAppointmentAsync through CreateViewOptions. The class also implements
 * IPerformLiveCallDuringOfflineMode.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Agenda.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Agenda.ServiceCallDefinitions
{
    [RequiresHasOperation(typeof(IAgendaServiceAsync), "GetAppointmentAsync")]
    [RequiresHasDataTemplate("HomecareAppointmentTemplate")]
    internal class SpawnAppointmentServiceCallDefinition : HasServiceCallDefinition<IAgendaServiceAsync, ExchangeObject>, IPerformLiveCallDuringOfflineMode
    {
        private readonly HiXObjectReference AppointmentId;
        private readonly string ViewName;

        protected override string ResultClassId { get; } = "AGENDA_AFSPRAAK";

        public SpawnAppointmentServiceCallDefinition(HiXObjectReference appointmentId, string viewName)
        {
            // The appointment id is required, and a null id throws ArgumentNullException. The view
            // name is not checked and goes to CreateViewOptions as given.
            AppointmentId = appointmentId ?? throw new ArgumentNullException(nameof(appointmentId));
            ViewName = viewName;
        }

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.ClientActionHelperLevel2;

        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            // The candidates are listed as V3, then V2, then the base template, and the versioner
            // decides which one is requested.
            string dataTemplate = await VersionChecker.DataTemplateVersionerAsync(
                ZenreNor.Mobile.Modules.Agenda.Constants.DataTemplates.HomecareDatatemplateV3,
                ZenreNor.Mobile.Modules.Agenda.Constants.DataTemplates.HomecareDatatemplateV2,
                ZenreNor.Mobile.Modules.Agenda.Constants.DataTemplates.HomecareDatatemplate
                );
            return await GetService(context).GetAppointmentAsync(AppointmentId, CreateViewOptions(context, dataTemplate, this.ViewName, ServiceDataOptions.ForceEmptyCollection));
        }
    }
}
