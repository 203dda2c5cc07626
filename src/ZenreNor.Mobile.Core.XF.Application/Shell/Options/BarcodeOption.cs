/*
 * A shell "more" option that shows which barcode device is active and opens the barcode view when
 * it is executed. Its Detail is bound to ConnectedDeviceDetail on the option itself. That value is
 * refreshed from the barcode service whenever a BarcodeDeviceChangedMessage arrives, and disposing
 * the option unsubscribes from those messages.
 */
using ZenreNor.Mobile.Core.Barcodes;
using ZenreNor.Mobile.Core.Barcodes.Messages;
using ZenreNor.Mobile.Core.Services.Interface;

using System;
using System.Threading.Tasks;

using Xamarin.Forms;

namespace ZenreNor.Mobile.Core.XF.Application.Shell.Options
{
    internal sealed class BarcodeOption : ShellAction, IShellMoreOption, IDisposable
    {
        private readonly IBarcodeReaderService _barcodeReaderService = ServiceLocator.Default.GetService<IBarcodeReaderService>();
        private readonly IMessagingService _messagingService = ServiceLocator.Default.GetService<IMessagingService>();
        private readonly IResourceService _resourceService = ServiceLocator.Default.GetService<IResourceService>();
        private string _connectedDeviceDetail;

        public BarcodeOption()
            : base(_ => { }, "BarcodeOption")
        {
            Title = _resourceService.GetResource("Commands/BarcodeCommand");

            // The initial text is set before the binding, so Detail starts out showing the current
            // device name.
            UpdateActiveDeviceName();
            // The binding source is this object, so the setter's change notification updates
            // Detail.
            SetBinding(DetailProperty, new Binding(nameof(ConnectedDeviceDetail)) { Source = this });

            _messagingService.Subscribe(this, (BarcodeDeviceChangedMessage msg) =>
            {
                UpdateActiveDeviceName();
            }, null);
        }

        public string ConnectedDeviceDetail
        {
            get => _connectedDeviceDetail;
            private set
            {
                _connectedDeviceDetail = value;
                OnPropertyChanged(nameof(ConnectedDeviceDetail));
            }
        }

        /// <inheritdoc />
        protected override Task ExecuteAsync()
        {
            return MacAllan.ActionLink.ExecuteAsync("App/ShowBarcodeViewModel");
        }

        private void UpdateActiveDeviceName()
        {
            ConnectedDeviceDetail = GetActiveDeviceName();
        }

        private string GetActiveDeviceName()
        {
            // The active device is read through the service's IBarcodeReaderExecutor interface.
            Barcodes.Devices.IBarcodeDevice device = (_barcodeReaderService as IBarcodeReaderExecutor).GetActiveDevice();

            // An EmptyBarcodeDevice means no device is connected, so a localized default detail is
            // shown instead of a device name.
            if (device is Barcodes.Devices.EmptyBarcodeDevice)
            {
                return _resourceService.GetResource("CoreApplication", "BarcodeCommandDefaultDetail");
            }
            else
            {
                return device.Name;
            }
        }

        protected override Task InitializeAsync()
        {
            return Task.CompletedTask;
        }

        /// <summary>
        /// The option always reports itself as available.
        /// </summary>
        protected override Task<bool> IsAvailableAsync()
        {
            return Task.FromResult(true);
        }

        void IDisposable.Dispose()
        {
            // Dispose is implemented explicitly, so it must be called through IDisposable to stop
            // receiving device-change messages.
            _messagingService.Unsubscribe<BarcodeDeviceChangedMessage>(this);
        }
    }
}
