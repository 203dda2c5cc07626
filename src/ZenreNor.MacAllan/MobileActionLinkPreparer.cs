/*
 * Builds the arguments that parameter preparers get when an action link is checked or executed,
 * pairing the link's parameters with a context.
 */
using ZenreNor.Mobile.Core;

namespace ZenreNor.MacAllan
{
	/// <summary>
	/// An <see cref="ActionLinkPreparer{ActionExecutionContext}"/> using the default mobile logic provided in the <see cref="MobileActionPreparer"/>.
	/// </summary>
	internal sealed class MobileActionLinkPreparer : ActionLinkPreparer<MobileActionExecutionContext>
	{
		private MobileActionLinkPreparer() { }

		public override ParametersPreparerArgs CreateCanExecuteArgs(ActionExecutionContext actionExecutionContext)
		{
			var actionLink = actionExecutionContext.ActionLink;
			return new MobileParametersPreparerArgs(actionLink.Parameters, actionLink, actionExecutionContext.Context, false);
		}

		public override ParametersPreparerArgs CreateExecuteArgs(ActionLink actionLink, bool beforeExecutePrepare)
		{
			// The can-execute path reuses the execution context's context, while the execute path
			// builds a new one on every call.
			var context = CreateContext(actionLink);
			return new MobileParametersPreparerArgs(actionLink.Parameters, actionLink, context, beforeExecutePrepare);
		}

		private static IContext CreateContext(ActionLink actionLink)
		{
			// The link's local context is used when set; otherwise the registered IContextProvider
			// service backs the context.
			return new CoreContext(actionLink.LocalContext ?? ServiceLocator.Default.GetService<IContextProvider>());
		}

		public static MobileActionLinkPreparer Create()
		{
			return new MobileActionLinkPreparer();
		}
	}
}
