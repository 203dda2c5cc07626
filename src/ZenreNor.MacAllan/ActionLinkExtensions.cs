using System;
using System.Threading;
using System.Reactive.Disposables;
using ZenreNor.Mobile.Core;

namespace ZenreNor.MacAllan
{
	/// <summary>
	/// Exposes usefull internal extensions to the <see cref="ActionLink"/> class.
	/// </summary>
	internal static class ActionLinkExtensions
	{
		/// <summary>
		/// AsyncLocal flows into awaited continuations started after the value is set, which ties
		/// nested async actions to the root that started them.
		/// </summary>
		private static readonly AsyncLocal<UniqueId?> _asyncLocalUniqueId = new AsyncLocal<UniqueId?>();

		/// <summary>
		/// Returns the root <see cref="UniqueId"/> that was stored in the <see cref="AsyncLocal{T}"/>, or if this value cannot be retrieved,
		/// the root <see cref="UniqueId"/> of the <see cref="ActionLink"/> model.
		/// </summary>
		/// <param name="actionLink"></param>
		/// <returns></returns>
		public static UniqueId RetrieveRootUniqueId(this ActionLink actionLink)
		{
			// A value set by UseAsRootUniqueId takes priority over the link's own id.
			if (_asyncLocalUniqueId.Value.HasValue)
				return _asyncLocalUniqueId.Value.Value;

			// A null link yields a freshly constructed UniqueId, so callers always receive a
			// value.
			return actionLink?.UniqueId ?? new UniqueId();
		}

		/// <summary>
		/// Sets the unique identifier of the ActionLink.
		/// The results from the async calls are handled by code on synchronous level, so this information with the aynlocks is used
		/// to distuingish with multiple actions operating from a single source.
		/// </summary>
		/// <param name="actionLink"></param>
		/// <returns></returns>
		public static IDisposable UseAsRootUniqueId(this ActionLink actionLink)
		{
			// This value is visible only to the current async flow and to flows started from it
			// afterwards.
			var previousUniqueId = _asyncLocalUniqueId.Value;
			_asyncLocalUniqueId.Value = actionLink.UniqueId;
			return Disposable.Create(() =>
			{
				// Disposing restores the previous id, so nested use leaves the outer root in
				// place.
				_asyncLocalUniqueId.Value = previousUniqueId;
			});
		}
	}
}
