using System.Threading.Tasks;
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Modules.Workflow.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Protocol.Filters;

namespace ZenreNor.Mobile.Modules.Workflow.ViewModels.Legacy
{
	/// <summary>
	/// Represents a <see cref="LegacyOrdersViewModel"/> which displays only stoma orders.
	/// </summary>
	public class StomaOrdersViewModel : LegacyOrdersViewModel
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="StomaOrdersViewModel" /> class with the specified patient
		/// and filterSet.
		/// </summary>
		/// <param name="patient">The patient for which the stoma orders are displayed.</param>
		/// <param name="filterSet">The filterSet of the query that should be executed on HiX.</param>
		public StomaOrdersViewModel(IPatientInfo patient, FilterSet filterSet) : base(patient, filterSet)
		{
			// The list is limited to a single stoma order definition, set in _orderDefinitionIds
			// for the base query.
			_orderDefinitionIds = GetStomaOrderDefinitionId();
		}

		private HiXCollectionReference GetStomaOrderDefinitionId()
		{
			// The collection and its item use the same ORDERCOM_ORDDEF type.
			var stomaOrderDefinitionIds = new HiXCollectionReference("ORDERCOM_ORDDEF")
			{
				new HiXObjectReference("ORDERCOM_ORDDEF", "CS00005665")
			};
			return stomaOrderDefinitionIds;
		}

		/// <inheritdoc />
		protected override async Task ExecuteOrderSelectedAsync(IOrder order)
		{
			// The order is passed through whole to the stoma detail view.
			await ActionLink.ExecuteAsync("Order/ShowStomaOrderDetailView", order);
		}
	}
}
