/*
 * Gives access to lab templates: it reads the template the current user selected from persistent
 * storage and builds the service caller that fetches all lab templates.
 */
using ZenreNor.Mobile.Core.Data;
using System.Collections.Generic;
using ZenreNor.Mobile.Modules.Lab.Models;
using ZenreNor.Mobile.Modules.Lab.Publics.Models;
using ZenreNor.Mobile.Modules.Lab.Publics.Repositories;
using ZenreNor.Mobile.Modules.Lab.ServiceCallDefinitions;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Lab.Repositories
{
    internal class LabTemplateRepository : Repository, ILabTemplateRepository
    {
        public LabTemplateRepository()
            : base()
        {
        }

        public HiXObjectReference GetSelectedTemplateForUser()
        {
            // Yields null when the user has not yet stored a selection.
            var template = PersistencyService.GetObjectForCurrentUser<Template, HiXObjectReference>("SelectedTemplateId");
            return template == null ? null : template;
        }

        public IServiceCaller<IEnumerable<ITemplate>> LabTemplateServiceCaller()
        {
            var labConfigurationServiceCall = new LabConfigurationServiceCallDefinition();
            // Each returned item is materialized as a Template model.
            return Factory.CreateCollectionServiceCaller<ITemplate, Template>(labConfigurationServiceCall);
        }
    }
}
