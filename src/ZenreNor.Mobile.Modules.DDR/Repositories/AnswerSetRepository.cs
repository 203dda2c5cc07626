/*
 * Exposes answer-set reads as service callers. Each public method packs its arguments into a
 * service call definition and hands it to Factory, which returns a caller whose results are typed
 * as IAnswerSet and backed by AnswerSet. The methods make no service call themselves; they only
 * build a definition and a caller. A lazily filled static field gives shared access to the
 * instance that the repository service holds for IAnswerSetRepository.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;

using ZenreNor.Mobile.Modules.DDR.Models;
using ZenreNor.Mobile.Modules.DDR.ServiceCallDefinitions;
using ZenreNor.Mobile.Modules.DDR.ServiceCallDefinitions.AnswerSetService;

using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.Mobile.Modules.DDR.Publics;
using ZenreNor.Mobile.Modules.DDR.Publics.Models;
using ZenreNor.Mobile.Modules.DDR.Publics.Repositories;

using ZenreNor.Mobile.Core.Services.Interface;

namespace ZenreNor.Mobile.Modules.DDR.Repositories
{
    /// <summary>
    /// An Answerset repository
    /// </summary>
    /// <inheritdoc cref="IAnswerSetRepository"/>
    public class AnswerSetRepository : Repository, IAnswerSetRepository
    {
        /// <summary>
        /// Filled on the first read of Instance from the repository service's registration for
        /// IAnswerSetRepository and reused afterwards; the explicit cast throws
        /// InvalidCastException if that registration is not an AnswerSetRepository.
        /// </summary>
        private static AnswerSetRepository _instance;

        /// <summary>Returns the instance of this repository</summary>
        public static AnswerSetRepository Instance => (_instance ?? (_instance =
            (AnswerSetRepository)ServiceLocator.Default.GetService<IRepositoryService>().GetRepository<IAnswerSetRepository>()));

        /// <inheritdoc />
        public IServiceCaller<System.Collections.Generic.IEnumerable<IAnswerSet>> GetAnswerSetsForLinkedObjectServiceCaller(HiXObjectReference questionnaireId, HiXObjectReference linkedObjectId, HasOptions hasOptions)
        {
            // Collection caller over a paged read; hasOptions is passed through to the definition,
            // which takes the data template and view name for the query from it.
            return Factory.CreateCollectionServiceCaller<IAnswerSet, AnswerSet>(new GetAnswerSetsForLinkedObjectServiceCallDefinition(questionnaireId, linkedObjectId, hasOptions));
        }

        /// <inheritdoc />
        public IServiceCaller<System.Collections.Generic.IEnumerable<IAnswerSet>> GetHistoricalAnswerSetsForAnswerSetServiceCaller(HiXObjectReference questionnaireId, HiXObjectReference? linkedObjectId)
        {
            // linkedObjectId may be null and is passed on unchanged; the definition fixes the data
            // template and view itself, so callers choose only the two references.
            return Factory.CreateCollectionServiceCaller<IAnswerSet, AnswerSet>(new GetHistoricalAnswerSetsForAnswerSetServiceCallDefinition(questionnaireId, linkedObjectId));
        }

        /// <inheritdoc />
        public IServiceCaller<IAnswerSet> GetAnswerSetServiceCaller(HiXObjectReference questionnaireResultId)
        {
            var definition = new GetQuestionnaireResultServiceCallDefinition(questionnaireResultId);
            // Unlike the two methods above, this builds a single-object caller, so the result is
            // one IAnswerSet rather than a sequence.
            return Factory.CreateObjectServiceCaller<IAnswerSet, AnswerSet>(definition);
        }
    }
}
