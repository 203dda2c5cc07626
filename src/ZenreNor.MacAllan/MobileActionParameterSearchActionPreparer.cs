/*
 * A search-action parameter preparer that never takes on a parameter: it reports that it cannot
 * prepare any parameter, and both prepare methods throw NotSupportedException.
 */
using System;
using System.Threading.Tasks;

namespace ZenreNor.MacAllan
{
	internal sealed class MobileActionParameterSearchActionPreparer : ActionParameterPreparer<MobileParametersPreparerArgs>
	{
		public override bool CanPrepareParameter(ActionLinkParameter parameter, MobileParametersPreparerArgs args)
		{
			return false;
		}

		public override bool PrepareParameter(ActionLinkParameter parameter, MobileParametersPreparerArgs args)
		{
			throw new NotSupportedException();
		}

		public override Task<bool> PrepareParameterAsync(ActionLinkParameter parameter, MobileParametersPreparerArgs args)
		{
			throw new NotSupportedException();
		}
	}
}
