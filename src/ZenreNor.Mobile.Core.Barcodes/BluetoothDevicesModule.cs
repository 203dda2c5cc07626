using ZenreNor.Mobile.Core.Extensibility;
using ZenreNor.Mobile.Core.Services.Interface;

namespace ZenreNor.Mobile.Core.Barcodes
{
    /// <summary>
    /// The module of the barcode devices; registering it registers the <see cref="Controllers.BluetoothDevicesController"/>.
    /// It has no repositories or resources of its own.
    /// </summary>
    public class BluetoothDevicesModule : IModule
    {
        /// <inheritdoc />
        public void Register(IRepositoryService repositoryService, IResourceService resourceService)
        {
        }
    }
}
