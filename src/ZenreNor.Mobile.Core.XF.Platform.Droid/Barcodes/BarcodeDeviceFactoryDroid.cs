/*
 * Supplies the Android barcode device. The first request installs an intent-based device as the
 * chosen device while holding a one-slot semaphore, then hands off to the base factory. Later
 * requests return the chosen device directly while Configured is true. Intent devices can also be
 * appended to the available-device list.
 */
using Android.Content;
using ZenreNor.Mobile.Core.Barcodes.Devices;
using ZenreNor.Mobile.Core.Services.Interface;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Core.XF.Platform.Droid.Barcodes
{
    internal class BarcodeDeviceFactoryDroid : BarcodeDeviceFactory
    {
        private readonly Context _context;
        private readonly SemaphoreSlim _semaphoreSlim = new SemaphoreSlim(1);

        public BarcodeDeviceFactoryDroid(Context context)
        {
            _context = context ?? throw new ArgumentNullException(nameof(context));
        }

        public async override Task<IBarcodeDevice> GetBarcodeDeviceAsync(int maxMtu)
        {
            // This fast path runs without the lock, so callers after configuration never wait on
            // the semaphore.
            if (Configured)
            {
                return ChosenBarcodeDevice;
            }

            await _semaphoreSlim.WaitAsync();
            try
            {
                // This is checked again after acquiring the lock because another caller may have
                // configured the factory while this one waited.
                if (Configured)
                {
                    return ChosenBarcodeDevice;
                }

                ChosenBarcodeDevice = new IntentBarcodeDevice(_context);

                return await base.GetBarcodeDeviceAsync(maxMtu);
            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown. Control then reaches the base call
                // after the finally block, which runs outside the lock.
                ServiceLocator.Default.GetService<ILogService>()
                    .LogException(ex);
            }
            finally
            {
                _semaphoreSlim.Release();
            }

            return await base.GetBarcodeDeviceAsync(maxMtu);
        }

        public override void AddIntentScanner(IBarcodeDevice device)
        {
            // Only IntentBarcodeDevice instances are added. Any other device type is silently
            // ignored.
            if (device is IntentBarcodeDevice connectedDevice)
            {
                AvailableDevices.Add(connectedDevice);
            }
        }
    }
}
