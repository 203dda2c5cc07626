/*
 * Creates the service caller that fetches the lab tests of a single lab order, identified by its
 * object reference.
 */
using System.Collections.Generic;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Lab.Models;
using ZenreNor.Mobile.Modules.Lab.Publics.Models;
using ZenreNor.Mobile.Modules.Lab.Publics.Repositories;
using ZenreNor.Mobile.Modules.Lab.ServiceCallDefinitions;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Lab.Repositories
{
    public class LabTestRepository : Repository, ILabTestRepository
    {
        public IServiceCaller<IEnumerable<IObjectModel>> GetLabTestsForLabOrderServiceCaller(HiXObjectReference labOrderId)
        {
            var definition = new GetLabTestsForLabOrderServiceCallDefinition(labOrderId);
            // Items are materialized as LabTest instances but exposed only as IObjectModel.
            return Factory.CreateCollectionServiceCaller<IObjectModel, LabTest>(definition);
        }
    }
}
