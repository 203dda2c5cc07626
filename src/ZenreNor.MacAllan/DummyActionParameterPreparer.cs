using System.Threading.Tasks;

namespace ZenreNor.MacAllan
{
	/// <summary>
	/// This preparer will not accept any parameters directly, but forces prerequisites for further handlers, because no actual logic is implemented.
	/// </summary>
	internal sealed class DummyActionParameterPreparer : ActionParameterPreparer<MobileParametersPreparerArgs>
	{
		/// <summary>
		/// Always declines, so the preparers after it decide the outcome; it only keeps its
		/// position in the chain.
		/// </summary>
		public override bool CanPrepareParameter(ActionLinkParameter parameter, MobileParametersPreparerArgs args)
		{
			return false;
		}

		public override bool PrepareParameter(ActionLinkParameter parameter, MobileParametersPreparerArgs args)
		{
			return false;
		}

		public override Task<bool> PrepareParameterAsync(ActionLinkParameter parameter, MobileParametersPreparerArgs args)
		{
			return Task.FromResult(false);
		}
	}
}
