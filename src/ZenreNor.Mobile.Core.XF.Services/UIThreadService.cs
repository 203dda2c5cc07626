/*
 * Dispatches work to the Xamarin.Forms main thread: the action form queues it and returns at once,
 * while the function form returns a task that completes with the function's result.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Services.Interface;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Core.XF.Services
{
	/// <summary>
	///     Aanbieder implementatie voor de <see cref="IUIThreadService" />.
	/// </summary>
	public class UIThreadService : IUIThreadService
	{
		/// <inheritdoc />
		public void RunOnUIThread(Action action)
		{
			Device.BeginInvokeOnMainThread(action);
		}

		/// <inheritdoc />
		public Task<T> RunOnUIThreadAsync<T>(Func<T> func)
		{
			return Device.InvokeOnMainThreadAsync(func);
		}
	}
}
