namespace ZenreNor.PlatformServices.Client.Cache
{
	using System;
	using System.Threading.Tasks;
	using ZenreNor.PlatformServices.Shared.Utilities;

	/// <summary>
	/// Xsl cache item.
	/// </summary>
	public class XslCacheItem : IViewCacheItem
	{
		/// <summary>
		/// Construct an instance of a XslCacheItem.
		/// </summary>
		/// <param name="data">xsl string (lazy cast).</param>
		public XslCacheItem(string data)
		{
			_data = data;
		}

		/// <summary>
		/// Gets the value.
		/// </summary>
		/// <returns>The value.</returns>
		public T GetValue<T>()
		{
			var type = typeof(T);
			// Only string is supported. Asking for any other type throws NotSupportedException
			// rather than converting the data.
			if (type == typeof(string))
				return (T)(object)_data;

			throw new NotSupportedException(CommonUtility.GetTypeName(type));
		}

		/// <summary>
		/// Gets the value async.
		/// </summary>
		/// <returns>The value async.</returns>
		public ValueTask<T> GetValueAsync<T>()
		{
			var type = typeof(T);
			if (type == typeof(string))
				return new ValueTask<T>((T)(object)_data);

			throw new NotSupportedException(CommonUtility.GetTypeName(type));
		}

		string _data;
	}
}
