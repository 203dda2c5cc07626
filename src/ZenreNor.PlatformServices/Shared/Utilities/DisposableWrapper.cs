using System;

namespace ZenreNor.PlatformServices.Shared.Utilities
{
	/// <summary>
	/// Wrap an object so that its disposable part can be used in a using statement.
	/// </summary>
	public struct DisposableWrapper : IDisposable
	{
		/// <summary>
		/// Being a struct, every copy refers to the same object, so disposing any copy disposes it.
		/// A default instance holds null, and its Dispose does nothing.
		/// </summary>
		readonly object _disposable;

		/// <summary>
		/// Initializes a new instance of DisposableWrapper
		/// </summary>
		/// <param name="disposable">The object to wrap, can be disposable or not</param>
		public DisposableWrapper(object disposable)
		{
			_disposable = disposable;
		}

		/// <summary>
		/// Dispose the disposable part of the wrapped object
		/// </summary>
		public void Dispose()
		{
			// A null or non-disposable object is ignored, so any object can be used in a using
			// statement.
			IDisposable d = _disposable as IDisposable;
			if (d != null)
			{
				d.Dispose();
			}
		}

		/// <summary>
		/// Create a wrapper around an object.
		/// </summary>
		/// <typeparam name="T">Type of the object</typeparam>
		/// <param name="item">The object to wrap</param>
		/// <returns>A wrapper, from which the wrapped object can be retrieved from the Item field</returns>
		public static DisposableWrapper<T> Create<T>(T item) where T: class
		{
			// Returns the generic form, so the wrapped object stays typed through Item.
			return new DisposableWrapper<T>(item);
		}
	}

	/// <summary>
	/// Wrap an object so that its disposable part can be used in a using statement.
	/// </summary>
	/// <typeparam name="T">Type that can be disposed</typeparam>
	public struct DisposableWrapper<T> : IDisposable where T : class
	{
		/// <summary>
		/// The wrapped object
		/// </summary>
		public readonly T Item;
		
		/// <summary>
		/// Initializes a new instance of DisposableWrapper
		/// </summary>
		/// <param name="disposable">The object to wrap, can be disposable or not</param>
		public DisposableWrapper(T disposable)
		{
			Item = disposable;
		}

		/// <summary>
		/// Dispose the disposable part of the wrapped object
		/// </summary>
		public void Dispose()
		{
			// Same rule as the non-generic wrapper: null or non-disposable items are skipped.
			IDisposable d = Item as IDisposable;
			if (d != null)
			{
				d.Dispose();
			}
		}
	}
}
