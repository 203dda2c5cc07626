using System.Threading.Tasks;

using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.DCR.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Dcr.ServiceCallDefinitions
{
	/// <summary>
	/// <see cref="ServiceCallDefinition{TResult}"/> that calls the <see cref="IDcrRegistrationServiceAsync.GetDcrRegistrationAsync"/> service method.
	/// </summary>
	[RequiresHasOperation(typeof(IDcrRegistrationServiceAsync), nameof(IDcrRegistrationServiceAsync.GetDcrRegistrationAsync))]
	public class DcrRegistrationServiceCallDefinition : HasServiceCallDefinition<IDcrRegistrationServiceAsync, ExchangeObject>
	{
		private readonly HiXObjectReference _dcrRegistrationId;
		private readonly string? _dataTemplate;
		private readonly string? _view;

		/// <inheritdoc />
		protected override string ResultClassId { get; } = "DOSSIER_EPDDIAG";

		/// <summary>
		///    Default constructor for the DcrRegistrationServiceCallDefinition. When no view is supplied to the constructor, the one from the dcr registration context will be used.
		/// </summary>
		/// <param name="dcrRegistrationId">The id of the DCR registration. </param>
		/// <param name="dataTemplate">The data template to use for the service call.</param>
		/// <param name="view">The view to use for the service call. Use <see langword="null"/> to take the view from the dcr registration context.</param>
		public DcrRegistrationServiceCallDefinition(HiXObjectReference dcrRegistrationId, string? dataTemplate = null, string? view = null)
		{
			_dcrRegistrationId = dcrRegistrationId;
			_dataTemplate = dataTemplate;
			_view = view;
		}

		/// <inheritdoc/>
		protected override ClientActionHelperLevel Level => ClientActionHelperLevel.ViewModel;

		/// <inheritdoc/>
		protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
		{
			// A null view or data template is passed on as is, so the view from the registration
			// context is used instead.
			var viewOptions = CreateViewOptions(context, _dataTemplate, _view);

			// The registration id is sent unchanged; the result is expected to be of class
			// DOSSIER_EPDDIAG.
			return await GetService(context).GetDcrRegistrationAsync(_dcrRegistrationId, viewOptions);
		}
	}
}
