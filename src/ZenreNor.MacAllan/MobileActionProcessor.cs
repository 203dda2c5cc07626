/*
 * Action processor that plugs in the mobile parameter processor. For attributes the base does not
 * recognise, it registers the type of each OverviewTypeAttribute against the action's uri.
 */
using System.Collections.Generic;
using ZenreNor.Mobile.Core;

namespace ZenreNor.MacAllan
{
	/// <summary>
	/// An <see cref="ActionProcessor"/> using the default mobile logic.
	/// </summary>
	internal sealed class MobileActionProcessor : ActionProcessor
	{
		private MobileActionProcessor() : base(MobileActionParameterProcessor.Create())
		{ }

		protected override void ProcessUnknownActionAttributes(List<object> unknownAttributes, MacAction action)
		{
			foreach (var unknownAttribute in unknownAttributes)
			{
				if (unknownAttribute is OverviewTypeAttribute a)
				{
					OverviewTypeEngine.RegisterOverviewType(action.Uri, a.Type);
				}
			}

			// The full list, overview attributes included, still goes to the base afterwards.
			base.ProcessUnknownActionAttributes(unknownAttributes, action);
		}

		public static MobileActionProcessor Create()
		{
			return new MobileActionProcessor();
		}
	}
}
