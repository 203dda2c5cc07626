/*
 * Settings that pass only the action link to the base settings.
 */
namespace ZenreNor.MacAllan
{
	/// <summary>
	/// ActionExecutionSettings implementation that provides default mobile features.
	/// </summary>
	internal sealed class MobileActionExecutionSettings : ActionExecutionSettings
	{
		private MobileActionExecutionSettings(ActionLink actionLink) : base(actionLink) { }

		/// <summary>
		/// The clone wraps the new link and takes nothing else from this instance.
		/// </summary>
		internal override ActionExecutionSettings Clone(ActionLink newActionLink)
		{
			return new MobileActionExecutionSettings(newActionLink);
		}

		public static MobileActionExecutionSettings Create(ActionLink actionLink)
		{
			return new MobileActionExecutionSettings(actionLink);
		}
	}
}
