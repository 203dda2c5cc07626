/*
 * Base for accessors that are attached once to a main accessor and reach the current view cache
 * through a supplied delegate. Validate is a hook that subclasses extend.
 */
using System;

namespace ZenreNor.PlatformServices.Client.Cache
{
	public abstract class ViewCacheAccessorInstance
	{
		public ViewCacheAccessorBase MainAccessor
		{
			get
			{
				return _mainAccessor;
			}
		}

		private ViewCacheAccessorBase _mainAccessor;
		private Func< ViewCacheBase > _viewCacheLocator;

		internal void SetMainAccessor(ViewCacheAccessorBase accessor, Func< ViewCacheBase > viewCacheLocator)
		{
			// Registration happens only once: a second call throws, even when it passes the same
			// accessor.
			if (_mainAccessor != null)
			{
				throw new InvalidOperationException("Accessor is already registered with a different accessor collection.");
			}
			_mainAccessor = accessor;
			_viewCacheLocator = viewCacheLocator;
		}

		/// <summary>
		/// This is null until SetMainAccessor runs, so invoking it earlier throws
		/// NullReferenceException.
		/// </summary>
		protected internal Func< ViewCacheBase > ViewCacheLocator
		{
			get
			{
				return _viewCacheLocator;
			}
		}

		public virtual void Validate()
		{
		}
	}
}
