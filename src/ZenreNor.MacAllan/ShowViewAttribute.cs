using System;

namespace ZenreNor.MacAllan
{
	/// <summary>
	/// Tells how the view that an action shows is to be shown.
	/// </summary>
	[AttributeUsage(AttributeTargets.Method, AllowMultiple = false, Inherited = true)]
	public sealed class ShowViewAttribute : Attribute, IAfterActionFilter
	{
		/// <summary>
		/// Gets or sets how the view is shown; <see cref="ShowViewMode.Default"/> when not set.
		/// </summary>
		public ShowViewMode Mode { get; set; }

		/// <summary>
		/// Gives the show view result of the action this mode.
		/// </summary>
		public void AfterExecuteAction(IActionExecutingContext actionExecutedContext)
		{
			var result = ((ActionExecutionContext)actionExecutedContext).ActionResult as IShowViewResult;
			result?.GetType().GetProperty(nameof(Mode))?.SetValue(result, Mode);
		}
	}
}
