/*
 * Builds service callers for the predefined-text backend operations. Two list the executors
 * offered for a field, either by class id or by target object, and two run a chosen predefined
 * text and yield its string result. Each method wraps a new call definition in a caller from the
 * inherited Factory, so the arguments are fixed when the caller is made.
 */
using System.Collections.Generic;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.PredefinedText.Publics.Repositories;
using ZenreNor.Mobile.Modules.PredefinedText.ServiceCallDefinitions;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Core.PredefinedText.Repositories
{
    public class PredefinedTextRepository : Repository, IPredefinedTextRepository
    {
        /// <summary>
        /// The executor list is mapped to PredefinedTextExecutor models typed as IObjectModel,
        /// which the library later casts to IPredefinedTextExecutor.
        /// </summary>
        public IServiceCaller<IEnumerable<IObjectModel>> GetMyPredefinedTextExecutorsByClassIdAndFieldNameServiceCaller(string classId, string fieldName)
        {
            return Factory.CreateCollectionServiceCaller<IObjectModel, Modules.PredefinedText.Models.PredefinedTextExecutor>(
                new GetMyPredefinedTextExecutorsByClassIdAndFieldNameServiceCallDefinition(classId, fieldName));
        }

        /// <summary>
        /// Identifies the text by its own id and its dictionary link id and targets a class and
        /// field rather than a concrete object.
        /// </summary>
        public IServiceCaller<string> GetExecutePlainTextPredefinedTextForClassIdAndFieldNameServiceCaller(
            HiXObjectReference predefinedTextId, HiXObjectReference dictionaryLinkId, string classId, string fieldName)
        {
            return Factory.CreateServiceCaller(new ExecutePlainTextPredefinedTextForClassIdAndFieldNameServiceCallDefinition(
                predefinedTextId, dictionaryLinkId, classId, fieldName));
        }

        public IServiceCaller<IEnumerable<IObjectModel>> GetPredefinedTextExecutorsServiceCaller(HiXObjectReference targetObjectId, string fieldName)
        {
            return Factory.CreateCollectionServiceCaller<IObjectModel, Modules.PredefinedText.Models.PredefinedTextExecutor>(
                new GetPredefinedTextExecutorsServiceCallDefinition(targetObjectId, fieldName));
        }

        /// <summary>
        /// Same as the class-id variant but aimed at one target object; the library calls this with
        /// the ids taken from a chosen executor.
        /// </summary>
        public IServiceCaller<string> GetExecutePredefinedTextServiceCaller(HiXObjectReference predefinedTextId, HiXObjectReference dictionaryLinkId,
                                                                            HiXObjectReference targetObjectId, string fieldName)
        {
            return Factory.CreateServiceCaller(new ExecutePredefinedTextServiceCallDefinition(
                predefinedTextId, dictionaryLinkId, targetObjectId, fieldName));
        }
    }
}
