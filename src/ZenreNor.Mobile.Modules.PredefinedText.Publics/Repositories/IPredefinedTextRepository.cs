/*
 * Declares how service callers for predefined texts are obtained: listing executors and executing
 * a text, either by class id and field name or by a target object reference and field name.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Collections.Generic;
namespace ZenreNor.Mobile.Modules.PredefinedText.Publics.Repositories
{
    public interface IPredefinedTextRepository : IRepository
    {
        IServiceCaller<IEnumerable<IObjectModel>> GetMyPredefinedTextExecutorsByClassIdAndFieldNameServiceCaller(string classId, string fieldName);
        IServiceCaller<string> GetExecutePlainTextPredefinedTextForClassIdAndFieldNameServiceCaller(HiXObjectReference predefinedTextId, HiXObjectReference dictionaryLinkId, string classId, string fieldName);
        IServiceCaller<IEnumerable<IObjectModel>> GetPredefinedTextExecutorsServiceCaller(HiXObjectReference targetObjectId, string fieldName);

        /// <summary>
        /// Counterpart of the plain-text variant, keyed on a target object instead of a class id.
        /// </summary>
        IServiceCaller<string> GetExecutePredefinedTextServiceCaller(HiXObjectReference predefinedTextId, HiXObjectReference dictionaryLinkId, HiXObjectReference targetObjectId, string fieldName);
    }
}
