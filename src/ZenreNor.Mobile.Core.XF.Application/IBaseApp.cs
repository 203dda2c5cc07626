using System;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Core.XF.Application;

/// <summary>
/// Base app which informs the system about start and stop initialization.
/// </summary>
public interface IBaseApp
{
	/// <summary>
	/// Called before customer related initialization is started.
	/// </summary>
	/// <returns> The task. </returns>
	Task OnInitializingAsync();

	/// <summary>
	/// Called after successful initialization.
	/// </summary>
	/// <returns> The task. </returns>
	Task OnInitializedAsync();

	/// <summary>
	/// creates a hix application
	/// </summary>
	/// <returns>instance of <see cref="BaseApplication"/></returns>
	BaseApplication CreateApplication();

	/// <summary>
	/// Each registration returns an IDisposable, which may be kept to undo the registration. The
	/// factory may return null.
	/// </summary>
	void RegisterServices(Func<Type, Func<object?>, IDisposable> registerService);


	/// <summary>
	/// Called when MacAllan initialization and Xamarin Forms initialization is finished.
	/// </summary>
	Task InitializationFinished();


}
