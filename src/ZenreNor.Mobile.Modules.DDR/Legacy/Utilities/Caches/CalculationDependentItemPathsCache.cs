/*
 * Keeps one shared cache of dependent item path holders keyed by answer-set step items. It
 * inherits its storage and key matching from BaseDependentItemPathsCache and supplies only the
 * calculation-specific retriever.
 */
using System.Collections.Generic;
using ZenreNor.Mobile.Modules.DDR.Legacy.Models.AnswerSets;
using ZenreNor.Mobile.Modules.DDR.Legacy.Utilities.Retrievers;
using ZenreNor.Mobile.Modules.DDR.Legacy.Utilities.Retrievers.Interfaces;
using ZenreNor.PlatformServices.DDR.Contracts.Protocol;

namespace ZenreNor.Mobile.Modules.DDR.Legacy.Utilities.Caches
{
	/// <inheritdoc />
	/// <summary>
	/// A cache that stores on <see cref="!:AnswerSetStepItemModel" />.
	/// </summary>
	internal class CalculationDependentItemPathsCache : BaseDependentItemPathsCache
	{
		#region Singleton

		private static CalculationDependentItemPathsCache _instance;

		public static CalculationDependentItemPathsCache Instance =>
			_instance ?? (_instance = new CalculationDependentItemPathsCache());

		#endregion

		private IRetriever<List<AnswerSetStepItemModel>, IEnumerable<DependentItemPathHolder>> _retriever;

		/// <summary>
		/// Built on first read and then kept, so every lookup through this instance goes to the
		/// same CalculationDependentItemPathRetriever.
		/// </summary>
		protected override IRetriever<List<AnswerSetStepItemModel>, IEnumerable<DependentItemPathHolder>> Retriever =>
			_retriever ?? (_retriever = new CalculationDependentItemPathRetriever());
	}
}
