/*
 * Caches one AnswerSetGroup per answer-set reference for a single overview template. GetOrCreate
 * fills the cache, and ExpandAllAnswerSetGroupsAsync then loads, in one repository call, the
 * answer-set objects that the cached groups still lack and expands those groups. Clear empties the
 * cache, so later GetOrCreate calls build new groups.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.DDR.Models;
using ZenreNor.Mobile.Modules.DDR.Repositories;
using ZenreNor.Mobile.Modules.DDR.Utilities.Extensions;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.DDR.Utilities
{
    public class AnswerSetGroupHolder
    {
        private Dictionary<HiXObjectReference, AnswerSetGroup> AnswerSetGroups { get; }

        private AnswerOverviewTemplate Template { get; }

        public AnswerSetGroupHolder(AnswerOverviewTemplate template)
        {
            Template = template;
            AnswerSetGroups = new Dictionary<HiXObjectReference, AnswerSetGroup>();
        }

        /// <summary>
        /// The viewModel, template and isFirst values are used only when the group is created; a
        /// later call with the same ObjectId returns the existing group unchanged.
        /// </summary>
        internal AnswerSetGroup GetOrCreate(ViewModel viewModel, AnswerSet answerSet, bool isFirst)
        {
            if (!AnswerSetGroups.TryGetValue(answerSet.ObjectId, out var answerSetGroup))
            {
                answerSetGroup = new AnswerSetGroup(viewModel, answerSet, Template, isFirst);
                AnswerSetGroups.Add(answerSet.ObjectId, answerSetGroup);
            }
            return answerSetGroup;
        }

        internal void Clear()
        {
            AnswerSetGroups.Clear();
        }

        internal async Task ExpandAllAnswerSetGroupsAsync()
        {
            // Only groups whose AnswerSetObject is still null are requested, so groups that are
            // already loaded are not fetched again.
            var answerSetsReference = AnswerSetGroups.Where(answerSet => answerSet.Value.AnswerSetObject == null).Select((item) => item.Key).ToHiXCollectionReference();
            // An empty collection means every cached group is loaded, so no service call is made.
            if (!answerSetsReference.Any())
            {
                return;
            }
            var result = await PatientStatusRepository.Instance.GetAnswerSetObjectsServiceCaller(answerSetsReference, Template.ObjectId).ExecuteAsync();
            foreach (AnswerSetObject answerSetObject in result.Result)
            {
                var answerSetGroup = AnswerSetGroups[answerSetObject.AnswerSet.ObjectId];
                answerSetGroup.AnswerSetObject = answerSetObject;
                answerSetGroup.Expand();
            }
        }
    }
}
