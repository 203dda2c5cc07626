/*
 * Plugs a wizard-rules retriever, mapping answer-set step item lists to dependent item path
 * holders, into the base dependent-item-path cache, exposed as one shared instance.
 */
using ZenreNor.Mobile.Modules.DDR.Legacy.Models.AnswerSets;
using ZenreNor.Mobile.Modules.DDR.Legacy.Utilities.Retrievers;
using ZenreNor.Mobile.Modules.DDR.Legacy.Utilities.Retrievers.Interfaces;
using ZenreNor.PlatformServices.DDR.Contracts.Protocol;
using System.Collections.Generic;

namespace ZenreNor.Mobile.Modules.DDR.Legacy.Utilities.Caches
{
	internal class WizardRulesDependentItemPathsCache : BaseDependentItemPathsCache
	{
		private static WizardRulesDependentItemPathsCache _instance;
		/// <summary>
		/// Created on first access and then reused, so every caller shares one cache.
		/// </summary>
		public static WizardRulesDependentItemPathsCache Instance => _instance ?? (_instance = new WizardRulesDependentItemPathsCache());

		private IRetriever<List<AnswerSetStepItemModel>, IEnumerable<DependentItemPathHolder>> _retriever;

		/// <summary>
		/// Built on first read and kept in the field, so later reads return the same retriever.
		/// </summary>
		protected override IRetriever<List<AnswerSetStepItemModel>, IEnumerable<DependentItemPathHolder>> Retriever => _retriever ?? (_retriever = new WizardRulesDependentItemPathRetriever());
	}
}
