/*
 * Keeps one shared cache of treelay items keyed by CacheKey values. It is filled through a
 * TreelayItemRetriever, created on first use, that takes a list of keys and returns items, and
 * GetKey links each returned item back to the requested key it answers.
 */
using ZenreNor.Mobile.Modules.DDR.Legacy.Utilities.Retrievers;
using System.Collections.Generic;
using System.Linq;
using ZenreNor.Mobile.Modules.DDR.Legacy.Utilities.Caches.Keys;
using ZenreNor.Mobile.Modules.DDR.Legacy.Utilities.Retrievers.Interfaces;
using ZenreNor.Mobile.Modules.DDR.Publics.Models;

namespace ZenreNor.Mobile.Modules.DDR.Legacy.Utilities.Caches
{
	/// <inheritdoc />
	/// <summary>
	/// A cache which stores <see cref="T:ZenreNor.Mobile.Modules.DDR.Publics.Models.ITreelayItem" /> based on
	/// <see cref="T:ZenreNor.Mobile.Modules.DDR.Legacy.Utilities.Caches.Keys.CacheKey" />.
	/// </summary>
	internal class TreelayItemCache : BaseCache<CacheKey, ITreelayItem>
	{
		#region Singleton

		private static TreelayItemCache _instance;

		public static TreelayItemCache Instance => _instance ?? (_instance = new TreelayItemCache());

		#endregion

		private IRetriever<List<CacheKey>, IEnumerable<ITreelayItem>> _retriever;

		protected override IRetriever<List<CacheKey>, IEnumerable<ITreelayItem>> Retriever =>
			_retriever ?? (_retriever = new TreelayItemRetriever());
        
		protected override CacheKey GetKey(List<CacheKey> keys, ITreelayItem data)
		{
			// Matches the key's questionnaire item id against the item's ObjectId. When no key has
			// that id the result is null, and when several do the first in list order wins.
			return keys.FirstOrDefault(key => key.QuestionnaireItemId == data.ObjectId);
		}
	}
}
