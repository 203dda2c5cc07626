using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core.Barcodes.Devices;
using ZenreNor.Mobile.Core.Barcodes.ViewModels;
using ZenreNor.Mobile.Core.Barcodes.Views.Interfaces;

namespace ZenreNor.Mobile.Core.Barcodes.Controllers
{
    /// <summary>
    /// The bluetooth devices controller.
    /// </summary>
    [DisableConfig]
    class BluetoothDevicesController : ActionController
    {
        /// <summary>
        /// Gets the bluetooth devices view.
        /// </summary>
        /// <returns>A ViewResult.</returns>
        public ViewResult GetBluetoothDevicesView() => new ViewResult<IBluetoothScanListView>(() => new BluetoothScanListViewModel());

        /// <summary>
        /// Shows the bluetooth devices view in a modal way.
        /// </summary>
        /// <returns>A ShowViewResult.</returns>
        public ShowViewResult<IBluetoothBarcodeDevice> ShowBluetoothDevicesView() => new ShowViewResult<IBluetoothBarcodeDevice>($"{Name}/{nameof(GetBluetoothDevicesView)}") { Mode = ShowViewMode.Modal };
    }
}
