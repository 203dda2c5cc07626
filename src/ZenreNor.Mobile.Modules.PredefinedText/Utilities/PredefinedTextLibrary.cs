/*
 * Keeps a keyword list built from the predefined-text executors the backend offers for one field,
 * and hands out callers that run a chosen executor. A SetGetServiceCaller overload must run before
 * ReloadAsync. ReloadAsync checks that the stored caller is available, executes it, sorts the
 * returned executors and adds one keyword per executor. The repository is looked up from the
 * service locator each time it is used instead of being held in a field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.PredefinedText;
using ZenreNor.Mobile.Core.PredefinedText.Interfaces;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.PredefinedText.Publics.Models;
using ZenreNor.Mobile.Modules.PredefinedText.Publics.Repositories;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.PredefinedText.Utilities
{
    public class PredefinedTextLibrary : Keywords<IPredefinedTextExecutor>, IDefaultKeywords
    {
        public PredefinedTextLibrary(Action<IPredefinedTextExecutor, KeywordExecutionInfo> keywordsExecute)
            : base(keywordsExecute)
        {
        }

        private IPredefinedTextRepository PredefinedTextRepository =>
            ServiceLocator.Default.GetService<IRepositoryService>().GetRepository<IPredefinedTextRepository>();

        /// <summary>
        /// Shared between the setters and ReloadAsync; it stays null until one of the setters runs.
        /// </summary>
        private IServiceCaller<IEnumerable<IObjectModel>> _serviceCaller;

        public void SetGetServiceCaller(HiXObjectReference targetObjectId, string fieldName)
        {
            _serviceCaller = PredefinedTextRepository.GetPredefinedTextExecutorsServiceCaller(targetObjectId, fieldName);
        }

        /// <summary>
        /// Accepts any caller that yields executor models, such as one built by class id and field
        /// name instead of a target object.
        /// </summary>
        public void SetGetServiceCaller(IServiceCaller<IEnumerable<IObjectModel>> serviceCaller)
        {
            _serviceCaller = serviceCaller;
        }

        public override async Task ReloadAsync()
        {
            // Reloading without a caller is treated as a usage error and throws, instead of
            // quietly producing no keywords.
            if (_serviceCaller == null)
            {
                throw new NullReferenceException("_serviceCaller is null, call SetGetServiceCaller first");
            }

            // If the service is unavailable, or the call reports that it did not execute, this
            // method adds no keywords.
            if (await _serviceCaller.IsAvailableAsync())
            {
                var busResult = await _serviceCaller.ExecuteAsync();
                if (busResult.DidExecute)
                {
                    // Every result must implement IPredefinedTextExecutor for the cast to work.
                    // Sorting on the bool IsGlobal puts false first, and each group is then
                    // ordered by Description: local "Zeta", global "Alpha" and local "Beta" come
                    // out as Beta, Zeta, Alpha.
                    var orderedExecutors = busResult.Result.Cast<IPredefinedTextExecutor>()
                        .OrderBy(executor => ((IPredefinedText) executor.PredefinedText).IsGlobal)
                        .ThenBy(executor => executor.Description);

                    ConstructKeywords(orderedExecutors);
                }
            }
        }

        private void ConstructKeywords(IEnumerable<IPredefinedTextExecutor> executors)
        {
            foreach (var executor in executors)
            {
                // The executor itself travels with the keyword so that it can later be passed to
                // GetExecutePredefinedTextServiceCaller, and its short code is copied over for
                // searching.
                AddKeyword(new Core.PredefinedText.Keyword(executor, executor.Description)
                {
                    ShortCode = executor.ShortCode, IconFieldName = string.Empty
                });
            }
        }

        public IServiceCaller<string> GetExecutePredefinedTextServiceCaller(IPredefinedTextExecutor predefinedTextExecutor,
                                                                             HiXObjectReference targetObjectId,
                                                                             string fieldName)
        {
            // Takes the object ids from the executor's predefined text and dictionary link, so
            // both must be non-null.
            return PredefinedTextRepository.GetExecutePredefinedTextServiceCaller(predefinedTextExecutor.PredefinedText.ObjectId,
                                                                                  predefinedTextExecutor.DictionaryLink.ObjectId,
                                                                                  targetObjectId,
                                                                                  fieldName);
        }
    }
}
