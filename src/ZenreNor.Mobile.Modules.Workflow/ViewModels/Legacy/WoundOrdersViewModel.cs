using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Modules.Workflow.Models.Legacy;
using ZenreNor.Mobile.Modules.Workflow.Publics.Models;
using ZenreNor.Mobile.Modules.Workflow.Repositories;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Protocol.Filters;

namespace ZenreNor.Mobile.Modules.Workflow.ViewModels.Legacy
{
	/// <summary>
	/// Represents a <see cref="LegacyOrdersViewModel"/> to filter out wound orders.
	/// </summary>
	public class WoundOrdersViewModel : LegacyOrdersViewModel
	{
		private IOrderDefinition _woundOrderDefinition;
		private bool _isAddWoundOrderCommandVisible;

		private HiXObjectReference QuestionnaireTransitionGlobalActionId =>
			new HiXObjectReference("ORDERCOM_GLOBACT", "AFG");

		private IOrderDefinition WoundOrderDefinition
		{
			get => _woundOrderDefinition;
			set
			{
				_woundOrderDefinition = value;
				AddWoundOrderCommand.InvalidateCanExecute();
			}
		}

		/// <summary>
		/// Gets whether the add wound order command is visible.
		/// </summary>
		public bool IsAddWoundOrderCommandVisible
		{
			get => _isAddWoundOrderCommandVisible;
			private set
			{
				_isAddWoundOrderCommandVisible = value;
				RaisePropertyChanged();
			}
		}

		/// <summary>
		/// Gets the command for adding a wound order.
		/// </summary>
		public AsyncCommand AddWoundOrderCommand { get; }

		/// <summary>
		/// Initializes a new instance of the <see cref="WoundOrdersViewModel" /> class with the specified patient and filterSet.
		/// </summary>
		/// <param name="patient">The patient for which the wound orders are displayed.</param>
		/// <param name="filterSet">The filterSet of the query that should be executed on HiX.</param>
		public WoundOrdersViewModel(IPatientInfo patient, FilterSet filterSet) : base(patient, filterSet)
		{
			// Every configured wound order setting adds its definition, so duplicate settings give
			// duplicate IDs.
			_orderDefinitionIds = GetOrderDefinitionIds(WoundOrderSetting.AllWoundOrderSettings);

			AddWoundOrderCommand = new AsyncCommand(_ => AddWoundOrderAsync().WithActivityIndicatorAsync(this),
				_ => WoundOrderDefinition?.ObjectId.IsVoid == false);
		}

		/// <inheritdoc />
		protected override async Task InitializeDataAsync()
		{
			await base.InitializeDataAsync();

			WoundOrderDefinition = await OrderDefinitionRepository.Instance.GetOrderDefinitionForWoundFormAsync();

			// Visibility only checks for null, so the button can show yet stay disabled when the
			// ID is void.
			IsAddWoundOrderCommandVisible = WoundOrderDefinition != null;
		}

		private HiXCollectionReference GetOrderDefinitionIds(
			IEnumerable<WoundOrderSetting> woundOrderOptions)
		{
			var woundOrderDefinitionIds = new HiXCollectionReference("ORDERCOM_ORDDEF");

			foreach (WoundOrderSetting woundOrderOption in woundOrderOptions)
			{
				woundOrderDefinitionIds.Add(woundOrderOption.OrderDefinitionId);
			}

			return woundOrderDefinitionIds;
		}

		/// <inheritdoc />
		protected override async Task ExecuteOrderSelectedAsync(IOrder order)
		{
			await ActionLink.ExecuteAsync("Order/ShowWoundOrderDetailView", order);
		}

		private async Task AddWoundOrderAsync()
		{
			// A null workflow means no order was placed, so neither the transition nor the reload
			// runs.
			var workflow = await ActionLink.ExecuteAsync<IWorkflow>("Order/PlaceOrderAsync", WoundOrderDefinition);

			if (workflow != null)
			{
				// The new order is moved on with the questionnaire transition action straight
				// after it is placed.
				IOrder resultOrder = await ActionLink.ExecuteAsync<IOrder>("Order/DoGlobalActionAsync", workflow.ObjectId, null,
					System.DateTime.Now, QuestionnaireTransitionGlobalActionId, Patient);

				if (resultOrder != null)
				{
					// The list is reloaded only when the transition returns an order.
					await RetrieveDataAsync();
				}
			}
		}
	}
}
