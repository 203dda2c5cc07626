using System.Threading.Tasks;

namespace ZenreNor.MacAllan
{
	/// <summary>
	/// An <see cref="ActionPreparer{T}"/> that contains the default mobile logic.
	/// </summary>
	internal sealed class MobileActionPreparer : ActionPreparer<MobileParametersPreparerArgs>
	{
		private readonly MobileActionParameterSearchActionPreparer _searchPreparer;

		/// <summary>
		/// The order matters: the optional preparer first, then the context preparer between two
		/// placeholders.
		/// </summary>
		private MobileActionPreparer() : base(
			new ActionParameterOptionalPreparer<MobileParametersPreparerArgs>(),
			new DummyActionParameterPreparer(),
			new MobileActionParameterContextPreparer(),
			new DummyActionParameterPreparer())
		{
			_searchPreparer = new MobileActionParameterSearchActionPreparer();
		}

		internal override bool CustomCanPrepareParameter(ActionLinkParameter actionLinkParameter, MobileParametersPreparerArgs args)
		{
			// Always false for now, since the search preparer rejects every parameter.
			if (_searchPreparer.CanPrepareParameter(actionLinkParameter, args))
				return true;

			// If the ActionLinkParameter has no search ability and has no default search ability, it is always possible to prepare this.
			// NOTE: We do not set the value to null here explicitly, because ActionLinkParameters are to be considered immutable.
			// The ActionLinkParameter is initialized at the state of null and should have no value until it is replaced with a new context-evaluated parameter.
			if (actionLinkParameter.IsClassIdDefinedByOtherParameter && !actionLinkParameter.UseDefaultSearchAction && string.IsNullOrWhiteSpace(actionLinkParameter.SearchActionUri))
				return true;

			return base.CustomCanPrepareParameter(actionLinkParameter, args);
		}

		internal override bool CustomPrepareParameter(ActionLinkParameter actionLinkParameter, MobileParametersPreparerArgs args)
		{
			// TryPrepareParameter is expected to check CanPrepareParameter first, so the throwing
			// Prepare methods are not reached.
			if (_searchPreparer.TryPrepareParameter(actionLinkParameter, args))
				return true;

			return base.CustomPrepareParameter(actionLinkParameter, args);
		}

		internal override async Task<bool> CustomPrepareParameterAsync(ActionLinkParameter actionLinkParameter, MobileParametersPreparerArgs args)
		{
			if (await _searchPreparer.TryPrepareParameterAsync(actionLinkParameter, args))
				return true;

			return await base.CustomPrepareParameterAsync(actionLinkParameter, args);
		}

		public static MobileActionPreparer Create()
		{
			return new MobileActionPreparer();
		}
	}
}
