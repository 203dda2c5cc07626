/*
 * Supplies lookup items for a logic lookup question. Items are fetched through questionnaire
 * repository service callers built from the lookup configuration, the questionnaire result and the
 * question's item id. The constructor builds one paged caller for the whole collection, while
 * single items get a new caller per request.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.DDR.Legacy.Repositories;
using ZenreNor.Mobile.Modules.DDR.Models.Configuration;
using ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol;
using ZenreNor.PlatformServices.Shared.Protocol;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.DDR.Legacy.Models
{
    public class LogicLookupLookupProvider : LookupProvider
    {
        public LogicLookupLookupProvider(LogicLookupConfiguration logicLookupConfiguration,
                                         QuestionnaireResultModel questionnaireResultModel,
                                         HiXObjectReference questionnaireItemId,
                                         bool isEditable)
        {
            LogicLookupConfiguration = logicLookupConfiguration;
            QuestionnaireResultModel = questionnaireResultModel;
            QuestionnaireItemId = questionnaireItemId;
            IsEditable = isEditable;

            // Built once here and reused by every FetchLookupCollection call, and AsPager makes
            // the collection fetch paged.
            ServiceCaller = QuestionnaireRepository.Instance.GetLogicLookupQuestionLookUpServiceCaller(LogicLookupConfiguration, QuestionnaireResultModel, QuestionnaireItemId).AsPager();
        }

        public LogicLookupConfiguration LogicLookupConfiguration { get; }
        public QuestionnaireResultModel QuestionnaireResultModel { get; }
        public HiXObjectReference QuestionnaireItemId { get; }
        public bool IsEditable { get; }

        /// <summary>
        /// Returns null for a null or void id without calling the service.
        /// </summary>
        public async override Task<IObjectModel> FetchItemAsync(HiXObjectReference objectId)
        {
            if (objectId != null && !objectId.IsVoid)
            {
                return (await QuestionnaireRepository.Instance.GetObjectFromLogicLookupQuestionLookupServiceCaller(LogicLookupConfiguration, QuestionnaireResultModel, QuestionnaireItemId, objectId).ExecuteAsync()).Result;
            }

            return null;
        }

        /// <summary>
        /// A read-only question gets an empty list and no service call, so nothing can be picked.
        /// Otherwise the paged caller built in the constructor is executed.
        /// </summary>
        public async override Task<IEnumerable<IObjectModel>> FetchLookupCollection()
        {
            if (!IsEditable)
            {
                return new List<IObjectModel>();
            }

            return (await ServiceCaller.ExecuteAsync()).Result;
        }

        public override Task<IList> FetchSelectedItemsAsync(List<HiXObjectReference> hiXObjectReferences)
        {
            throw new NotImplementedException();
        }
    }
}
