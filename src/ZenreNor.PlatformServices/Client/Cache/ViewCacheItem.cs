using ZenreNor.PlatformServices.Shared.Utilities;
using System;
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.Client.Cache
{
	/// <summary>
	/// The default cache item for views.
	/// </summary>
	public class ViewCacheItem : IViewCacheItem
	{
		private ViewObject _view;

		/// <summary>
		/// Instantiates a view cache item.
		/// </summary>
		/// <param name="view">The view being cached.</param>
		public ViewCacheItem(ViewObject view)
		{
			_view = view;
		}

		/// <summary>
		/// Fetches the value of this cached item.
		/// </summary>
		/// <returns>The cached view.</returns>
		public T GetValue<T>()
		{
			// Only ViewObject is supported; any other T throws NotSupportedException naming the
			// type.
			var t = typeof(T);
			if (t == typeof(ViewObject))
			{
				return (T)(object)_view;
			}
			else
			{
				throw new NotSupportedException(CommonUtility.GetTypeName(t));
			}
		}

		/// <summary>
		/// Fetches the value of this cached item.
		/// </summary>
		/// <returns>The cached view.</returns>
		public ValueTask<T> GetValueAsync<T>()
		{
			var t = typeof(T);
			if (t == typeof(ViewObject))
			{
				// Completes synchronously; no task is allocated.
				return new ValueTask<T>((T)(object)_view);
			}
			else
			{
				throw new NotSupportedException(CommonUtility.GetTypeName(t));
			}
		}
	}
}
