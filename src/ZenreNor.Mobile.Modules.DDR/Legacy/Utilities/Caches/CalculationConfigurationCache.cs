/*
 * Keeps one shared cache of calculation configurations keyed by answer-set step items. It is
 * filled through a retriever, created on first use, that takes a list of step items and returns
 * configurations, and GetKey pairs each returned configuration with the requested step item it
 * belongs to.
 */
using ZenreNor.Mobile.Modules.DDR.Legacy.Utilities.Retrievers;
using System;
using System.Collections.Generic;
using System.Linq;
using ZenreNor.Mobile.Modules.DDR.Legacy.Models.AnswerSets;
using ZenreNor.Mobile.Modules.DDR.Legacy.Utilities.Retrievers.Interfaces;
using ZenreNor.Mobile.Modules.DDR.Publics.Models.Configuration;

namespace ZenreNor.Mobile.Modules.DDR.Legacy.Utilities.Caches
{
	/// <inheritdoc />
	/// <summary>
	/// A cache that stores on <see cref="T:ZenreNor.Mobile.Modules.DDR.Legacy.Models.AnswerSets.AnswerSetStepItemModel" />.
	/// </summary>
	internal class CalculationConfigurationCache : BaseCache<AnswerSetStepItemModel, ICalculationConfiguration>
	{
		#region Singleton

		private static CalculationConfigurationCache _instance;

		/// <summary>
		/// Creates the single instance on first access and returns that same one afterwards.
		/// </summary>
		public static CalculationConfigurationCache Instance =>
			_instance ?? (_instance = new CalculationConfigurationCache());

		#endregion

		private IRetriever<List<AnswerSetStepItemModel>, IEnumerable<ICalculationConfiguration>> _retriever;

		protected override IRetriever<List<AnswerSetStepItemModel>, IEnumerable<ICalculationConfiguration>> Retriever =>
			_retriever ?? (_retriever = new CalculationConfigurationRetriever());

		protected override AnswerSetStepItemModel GetKey(List<AnswerSetStepItemModel> keys, ICalculationConfiguration data)
		{
			// Pairing is by ItemPath, not by reference, and gives null when no key matches; the
			// cast throws if the configuration's step item is not an AnswerSetStepItemModel.
			return keys.FirstOrDefault(key => key.ItemPath.Equals(((AnswerSetStepItemModel)data.AnswerSetStepItem).ItemPath));
		}
	}
}
