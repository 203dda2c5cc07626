/*
 * Hands out callers for lists of radiology procedures, each mapped to RadiologyProcedure models
 * through the inherited Factory. Both lists share the query options, data template and sort order
 * of the base radiology procedures definition. They differ only in which service operation they
 * call.
 */
using System.Collections.Generic;

using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.Radiology.Publics.Repositories;
using ZenreNor.Mobile.Modules.Radiology.Models;
using ZenreNor.Mobile.Modules.Radiology.Publics.Models;

using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.Mobile.Modules.Radiology.ServiceCallDefinitions;
using ZenreNor.PlatformServices.Radiology.Contracts;

namespace ZenreNor.Mobile.Modules.Radiology.Repositories
{
    public class RadiologyRepository : Repository, IRadiologyRepository
    {
        public static string RadiologyProcedureClassId = "RONTGEN_RONTVERR";
        /// <summary>
        /// This is resolved through the service locator when the type is initialised, so the
        /// resource service must be registered before this class is first touched.
        /// </summary>
        public static string RadiologyProcedureDescription = ServiceLocator.Default.GetService<IResourceService>().GetResource("Radiology", "Radiology_DisplayName");

        internal RadiologyRepository()
        {
        }

        IServiceCaller<IEnumerable<IRadiologyProcedure>> IRadiologyRepository.PatientRadiologyProcedureServiceCaller()
        {
            var version1 = new GetRadiologyProceduresServiceCallDefinition();
            var version2 = new GetNotDeletedRadiologyProceduresServiceCallDefinition();
            // Both definitions are handed to the Versioner for IRadiologyServiceAsync, with the
            // not-deleted one first. The caller therefore gets whichever definition the Versioner
            // picks rather than a fixed operation.
            var definition = Versioner.For<IRadiologyServiceAsync, ExchangeCollection>(version2, version1);
            return Factory.CreateCollectionServiceCaller<IRadiologyProcedure, RadiologyProcedure>(definition);
        }

        IServiceCaller<IEnumerable<IRadiologyProcedure>> IRadiologyRepository.GetFunctionalExaminationsServiceCaller()
        {
            var definition = new GetFunctionalExaminationsServiceCallDefinition();
            return Factory.CreateCollectionServiceCaller<IRadiologyProcedure, RadiologyProcedure>(definition);
        }
    }
}
