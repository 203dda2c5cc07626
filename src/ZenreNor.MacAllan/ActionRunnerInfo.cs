/*
 * Declares five filter contracts, each taking an IActionExecutingContext: hooks run after an
 * action, after its result and before it, plus a synchronous and a Task-based check that return a
 * CanInfo.
 */
namespace ZenreNor.MacAllan
{
    public interface IAfterActionFilter
	{
		void AfterExecuteAction( IActionExecutingContext actionExecutedContext );
	}

	public interface IAfterActionResultFilter
	{
		void AfterActionResultExecuteAction( IActionExecutingContext actionExecutedContext );
	}

	public interface IBeforeActionFilter
	{
		void BeforeExecuteAction( IActionExecutingContext actionExecutingContext );
	}

	public interface ICanActionFilter
	{
		CanInfo CanActivate( IActionExecutingContext actionExecutingContext );
	}

	public interface IAsyncCanActionFilter
	{
		System.Threading.Tasks.Task<CanInfo> CanActivateAsync( IActionExecutingContext actionExecutingContext );
	}
}
