/*
 * Acts as a barcode device named "Camera" that gets a barcode by navigating to a scanning screen
 * and awaiting its result. The shorter overloads fill in the page title and the instruction text
 * from "CoreApplication" resources, then call the full overload. That overload checks camera
 * availability and permission before choosing which view to show. Every view shown gets the same
 * kind of view model, built from the title and instruction text.
 */
using ZenreNor.Mobile.Core.Barcodes;
using ZenreNor.Mobile.Core.Barcodes.Devices;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Core.Views;
using ZenreNor.Mobile.Core.XF.Application.ViewModels;
using System;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Core.XF.Application
{
    public class BarcodeScannerWithView : IBarcodeScannerWithView, IBarcodeDevice
    {
        public string Name
        {
            get { return "Camera"; }
        }

        /// <summary>
        /// Read from the resource service each time it is used, and reported only when camera
        /// permission is refused.
        /// </summary>
        private string NoCameraError => ServiceLocator.Default.GetService<IResourceService>().GetResource("Errors", "EnrollmentV2_NoCamera");

        public Task<ScannedBarcodeResult> ScanWithViewAsync()
        {
            return ScanWithViewAsync(ServiceLocator.Default.GetService<IResourceService>().GetResource("CoreApplication", "ScanBarcode_Title"));
        }

        public Task<ScannedBarcodeResult> ScanWithViewAsync(string pageTitle)
        {
            return ScanWithViewAsync(pageTitle, ServiceLocator.Default.GetService<IResourceService>().GetResource("CoreApplication", "ScanBarcode"));
        }

        /// <summary>
        /// Three outcomes are possible. A usable camera with permission granted shows the camera
        /// barcode view. A camera whose permission is refused returns an unsuccessful result
        /// carrying the no-camera error, without any navigation. When no camera is available, the
        /// paste-from-clipboard view is shown instead.
        /// </summary>
        public async Task<ScannedBarcodeResult> ScanWithViewAsync(string pageTitle, string instructionText)
        {
            var cameraService = ServiceLocator.Default.GetService<ICameraService>();
            if (await cameraService.IsCameraAvailableAsync())
            {
                if (await cameraService.RequestCameraPermissionAsync())
                {
                    Func<IView> viewGenerator = () => ServiceLocator.Default.GetService<IViewService>().GetView<ICameraBarcodeView>();
                    return await TryGetScanResult(viewGenerator, pageTitle, instructionText);
                }
                else
                {
                    return new ScannedBarcodeResult(false, new ScannedBarcode(DateTime.UtcNow, this, NoCameraError));
                }
            }
            else
            {
                Func<IView> viewGenerator = () => ServiceLocator.Default.GetService<IViewService>().GetView<IPasteFromClipboardView>();
                return await TryGetScanResult(viewGenerator, pageTitle, instructionText);
            }
        }


        /// <summary>
        /// The view is created through viewGenerator, and the returned task completes with whatever
        /// ScannedBarcodeResult the navigation service produces for this page.
        /// </summary>
        private Task<ScannedBarcodeResult> TryGetScanResult(Func<IView> viewGenerator, string pageTitle, string instructionText)
        {
            IViewViewModelPair pair = new ViewViewModelPair(viewGenerator, () => new CameraBarcodeViewModel(pageTitle, instructionText));
            return ServiceLocator.Default.GetService<INavigationService>().NavigateToAsync<ScannedBarcodeResult>(pair);
        }
    }
}
