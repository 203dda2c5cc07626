using ZenreNor.Mobile.Core;

namespace ZenreNor.MacAllan
{
	/// <summary>
	/// Creates an <see cref="MobileActionExecutionContext"/> from which <see cref="ActionLink"/>s can be executed using default
	/// mobile logic.
	/// </summary>
	internal sealed class MobileActionExecutionContext : ActionExecutionContext
	{
		private MobileActionExecutionContext(ActionLink actionLink, ActionExecutionContextArgs arguments) : base(actionLink, arguments)
		{
			// Inside a UseAsRootUniqueId scope this is the scope's id rather than the link's own.
			RootId = actionLink.RetrieveRootUniqueId();
		}

		/// <summary>
		/// Gets the RootId of this execution. This property is for mobile internal usage only and not available on any public client implementation.
		/// </summary>
		public UniqueId RootId { get; }

		/// <summary>
		/// Creates an <see cref="MobileActionExecutionContext"/> for the given <see cref="ActionLink"/>.
		/// </summary>
		/// <param name="actionLink"></param>
		/// <param name="arguments"></param>
		/// <returns></returns>
		public static MobileActionExecutionContext Create(ActionLink actionLink, ActionExecutionContextArgs arguments)
		{
			// A null link leaves the caller's LocalContext in place, and the base constructor
			// receives null.
			if (actionLink != null)
				arguments.LocalContext = actionLink.LocalContext;

			return new MobileActionExecutionContext(actionLink, arguments);
		}

		/// <summary>
		/// Method to create a specific context for this execution.
		/// </summary>
		/// <returns></returns>
		protected override IContext CreateContext()
		{
			// Falls back to the global context provider when there is no local context.
			return new CoreContext(LocalContext ?? ServiceLocator.Default.GetService<IContextProvider>());
		}
	}
}
