/*
 * Builds collection service callers for a patient's bacteriology and pathology results. Each
 * method pairs a new service call definition with the inherited Factory, using Result as the
 * concrete type behind IResult.
 */
using System.Collections.Generic;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Results.Models;
using ZenreNor.Mobile.Modules.Results.Publics.Models;
using ZenreNor.Mobile.Modules.Results.Publics.Repositories;
using ZenreNor.Mobile.Modules.Results.ServiceCallDefinitions;

namespace ZenreNor.Mobile.Modules.Results.Repositories
{
    /// <inheritdoc cref="IResultsRepository"/>
    public class ResultsRepository : Repository, IResultsRepository
    {
        /// <summary>
        /// The internal constructor means only code in this assembly can create the repository;
        /// other code reaches it through IResultsRepository.
        /// </summary>
        internal ResultsRepository()
        {
        }

        /// <inheritdoc/>
        public IServiceCaller<IEnumerable<IResult>> PatientBacteriologyResultsServiceCaller()
        {
            return Factory.CreateCollectionServiceCaller<IResult, Result>(new GetBacteriologyResultsServiceCallDefinition());
        }

        /// <inheritdoc/>
        public IServiceCaller<IEnumerable<IResult>> PatientPathologyResultsServiceCaller()
        {
            return Factory.CreateCollectionServiceCaller<IResult, Result>(new GetPathologyResultsServiceCallDefinition());
        }
    }
}
