namespace ZenreNor.MacAllan
{
	/// <summary>
	/// Executes <see cref="ActionLink"/> using default mobile logic.
	/// </summary>
	internal sealed class MobileActionLinkExecuter : ActionLinkExecuter<MobileActionExecutionContext>
	{
		/// <summary>
		/// Each executer gets its own new preparer.
		/// </summary>
		private MobileActionLinkExecuter() : base(MobileActionLinkPreparer.Create())
		{ }

		public static MobileActionLinkExecuter Create()
		{
			return new MobileActionLinkExecuter();
		}
	}
}
