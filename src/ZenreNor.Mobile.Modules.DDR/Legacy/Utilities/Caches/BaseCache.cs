/*
 * Caches values per startable questionnaire and per key, and fetches only the keys not cached yet.
 * RetrieveAsync picks the inner dictionary for the answer set's StartableQuestionnaireId and
 * collects the distinct missing keys. It sends them in one batch to the subclass's Retriever, maps
 * each returned value back to a key through GetKey, and then reads every requested key from the
 * inner dictionary. A UserLoggedOffMessage replaces the whole two-level map, so cached data does
 * not outlive a log-off.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Authentication;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.DDR.Legacy.Models.AnswerSets;
using ZenreNor.Mobile.Modules.DDR.Legacy.Repositories;
using ZenreNor.Mobile.Modules.DDR.Legacy.Utilities.Retrievers.Interfaces;
using ZenreNor.PlatformServices.Extensions;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.DDR.Legacy.Utilities.Caches
{
    internal abstract class BaseCache<TKey, TValue>
    {
        protected abstract IRetriever<List<TKey>, IEnumerable<TValue>> Retriever { get; }
        
        /// <summary>
        /// Receives the batch that was sent to Retriever and one returned value, and returns the
        /// key that value is stored under.
        /// </summary>
        protected abstract TKey GetKey(List<TKey> keys, TValue data);

        protected IRepositoryService RepositoryService => Core.ServiceLocator.Default.GetService<IRepositoryService>();
        protected IMessagingService  MessagingService  => Core.ServiceLocator.Default.GetService<IMessagingService>();
        protected ILogService        LogService        => Core.ServiceLocator.Default.GetService<ILogService>();

        /// <summary>
        /// The outer key is the startable questionnaire id. A call that already holds an inner
        /// dictionary keeps writing to it, even after a log-off swaps in a new outer map.
        /// </summary>
        protected ConcurrentDictionary<HiXObjectReference, ConcurrentDictionary<TKey, TValue>> CurrentDictionary { get; set; }
        
        public IServiceCaller<TValue> ServiceCaller { get; }

        public BaseCache()
        {
            CreateNewDictionary();
            
            // The handler drops all cached data by installing an empty outer dictionary; it does
            // not touch inner dictionaries already handed out.
            MessagingService.Subscribe<UserLoggedOffMessage>(this, obj => CreateNewDictionary(), null);
        }

        public async Task<IEnumerable<TValue>> RetrieveAsync(AnswerSetModel answerSet, List<TKey> keys)
        {
            var currentDictionary = GetOrCreateDictionary(answerSet.StartableQuestionnaireId);
            // Example: requested keys [a, b, a] with a already cached give keysToRetrieve [b], so
            // the retriever runs only for b.
            var keysToRetrieve    = GetKeysToRetrieve(currentDictionary, keys);

            if (keysToRetrieve.Any())
            {
                await RetrieveDataForKeysAsync(currentDictionary, answerSet, keysToRetrieve);
            }

            // This read happens even when nothing was fetched. A requested key that is still
            // absent here makes the indexer in GetValuesForRequestedKeys throw
            // KeyNotFoundException.
            return GetValuesForRequestedKeys(currentDictionary, keys);
        }
        
        private ConcurrentDictionary<TKey, TValue> GetOrCreateDictionary(HiXObjectReference startableQuestionnaireId)
        {
            // Creation goes through GetOrAdd, so concurrent callers all receive the same dictionary.
            if (!CurrentDictionary.TryGetValue(startableQuestionnaireId, out var dictionary))
            {
                // The TryGetValue check comes first so a new inner dictionary is allocated only on
                // a miss, because GetOrAdd takes an already constructed value.
                dictionary = CurrentDictionary.GetOrAdd(startableQuestionnaireId, new ConcurrentDictionary<TKey, TValue>());
            }

            return dictionary;
        }

        private async Task RetrieveDataForKeysAsync(ConcurrentDictionary<TKey, TValue> currentDictionary, AnswerSetModel answerSet, List<TKey> keysToRetrieve)
        {
            var data = await Retriever.RetrieveAsync(answerSet, keysToRetrieve);

            foreach (var item in data)
            {
                var questionnaireItemPath = GetKey(keysToRetrieve, item);
                // The key can already be present when two overlapping RetrieveAsync calls both
                // found it missing, or when two returned items map to the same key. The warning is
                // logged, and the later value still overwrites the earlier one.
                if (currentDictionary.ContainsKey(questionnaireItemPath))
                {
                    LogDataRetrievedMultitpleTimes(questionnaireItemPath, answerSet.StartableQuestionnaireId);
                }

                currentDictionary[questionnaireItemPath] = item;
            }
        }

        private IEnumerable<TValue> GetValuesForRequestedKeys(ConcurrentDictionary<TKey, TValue> currentDictionary, List<TKey> keys)
        {
            var list = new List<TValue>();

            foreach (var key in keys)
            {
                // Results follow the order of the requested keys and repeat duplicates. For [a, b,
                // a] the result is [va, vb, va].
                list.Add(currentDictionary[key]);
            }

            return list;
        }

        private List<TKey> GetKeysToRetrieve(ConcurrentDictionary<TKey, TValue> currentDictionary, List<TKey> keys)
        {
            var keysToRetrieve = new List<TKey>();

            foreach (var key in keys)
            {
                // The list check keeps a key that is requested twice out of the batch twice.
                if (!currentDictionary.ContainsKey(key) && !keysToRetrieve.Contains(key))
                {
                    keysToRetrieve.Add(key);
                }
            }

            return keysToRetrieve;
        }

        private void LogDataRetrievedMultitpleTimes(TKey key, HiXObjectReference questionnaireObjectLinkId)
        {
            LogService.LogWarning($"Data of {key} was retrieved multitple times for {this}! QuestionnaireObjectLink: {questionnaireObjectLinkId.ToStringSafe()}");
        }

        private void CreateNewDictionary()
        {
            CurrentDictionary = new ConcurrentDictionary<HiXObjectReference, ConcurrentDictionary<TKey, TValue>>();
        }
    }
}
