using ZenreNor.Mobile.Modules.Workflow.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Workflow.ViewModels.Legacy
{
	/// <summary>
	/// Represents an <see cref="OrderDetailBaseViewModel"/> for displaying the stoma order and its detail.
	/// </summary>
	public class StomaOrderDetailViewModel : OrderDetailBaseViewModel
	{
		/// <inheritdoc />
		public override string ShowPhotosDescription => ResourceService.GetResource("Workflow", "StomaCare_AllPhotos");

		/// <inheritdoc />
		public override string CheckOrderDescription => ResourceService.GetResource("Workflow", "StomaCare_Check");

		/// <inheritdoc />
		public override string TakePhotoDescription => ResourceService.GetResource("Workflow", "StomaCare_TakePhoto");

		/// <summary>
		/// Initializes a new instance of the <see cref="StomaOrderDetailViewModel" /> class.
		/// </summary>
		/// <param name="order">The order which this view model represents.</param>
		public StomaOrderDetailViewModel(IOrder order)
			:base(order)
		{
			// A stoma order can always be checked; only the photo command depends on the camera.
			CanCheckOrder = true;
		}

		/// <inheritdoc />
		protected override HiXObjectReference AnswerOverviewTemplateId => new HiXObjectReference("VRLIJST_BEASJAB", "CS00376710");

		/// <inheritdoc />
		protected override HiXObjectReference CheckGlobalActionId => new HiXObjectReference("ORDERCOM_GLOBACT", "CS000689");

		/// <inheritdoc />
		protected override HiXObjectReference TakePhotoGlobalActionId => new HiXObjectReference("ORDERCOM_GLOBACT", "CS000691");
	}
}
