/*
 * Creates callers that fetch collections of input templates through the inherited Factory. Each
 * method passes its optional arguments into a service call definition and returns the caller
 * without running it. The two methods differ only in the definition type they use and in whether
 * sort options are accepted.
 */
using System.Collections.Generic;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Measurements.Models;
using ZenreNor.Mobile.Modules.Measurements.Publics.Models;
using ZenreNor.Mobile.Modules.Measurements.Publics.Repositories;
using ZenreNor.Mobile.Modules.Measurements.ServiceCallDefinitions;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Measurements.Repositories
{
    /// <inheirtdoc cref="ICommonObjectsRepository" />
    internal class CommonObjectsRepository : Repository, ICommonObjectsRepository
    {
        /// <inheirtdoc cref="ICommonObjectsRepository.GetInputTemplatesServiceCaller" />
        public IServiceCaller<IEnumerable<IInputTemplate>> GetInputTemplatesServiceCaller(string dataTemplate = null, string viewName = null,
            IEnumerable<SortOption> sortOptions = null)
        {
            // The type arguments pair the exposed IInputTemplate interface with the concrete
            // InputTemplate model. Null arguments are passed into the definition unchanged.
            return Factory.CreateCollectionServiceCaller<IInputTemplate, InputTemplate>(
                new InputTemplatesServiceCallDefinition(
                    dataTemplate: dataTemplate, viewName: viewName, sortOptions: sortOptions));
        }

        /// <inheirtdoc cref="ICommonObjectsRepository.GetMyDefaultInputTemplatesServiceCaller" />
        public IServiceCaller<IEnumerable<IInputTemplate>> GetMyDefaultInputTemplatesServiceCaller(string dataTemplate = null, string viewName = null)
        {
            // Unlike the method above, this takes no sort options, so the definition receives only
            // the template and view names.
            return Factory.CreateCollectionServiceCaller<IInputTemplate, InputTemplate>(
                new MyDefaultInputTemplatesServiceCallDefinition(
                    dataTemplate: dataTemplate, viewName: viewName));
        }
    }
}
