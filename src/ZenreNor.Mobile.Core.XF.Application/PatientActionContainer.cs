/*
 * Holds a patient model and two observable lists of floating action button items. A cancellation
 * source serves only as a one-way switch: once Cancel is called, IsActive turns false and both add
 * methods stop adding. Empty builds a fresh instance with no patient on every access.
 */
using System.Collections.Generic;
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core.Barcodes;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.Services.Interface;
using Xamarin.Essentials;

namespace ZenreNor.Mobile.Core.XF.Application
{
    internal sealed class PatientActionContainer
    {
        private readonly System.Threading.CancellationTokenSource _cancellationTokenSource =
                new System.Threading.CancellationTokenSource();

        public PatientActionContainer(IObjectModel patientModel)
        {
            Patient = patientModel;
        }

        internal IList<IFloatingActionButtonItem> GlobalFloatingActionButtonItems { get; } =
            new System.Collections.ObjectModel.ObservableCollection<IFloatingActionButtonItem>();

        internal IList<IFloatingActionButtonItem> RecentSearchedFloatingActionButtonItems { get; } =
            new System.Collections.ObjectModel.ObservableCollection<IFloatingActionButtonItem>();

        public static PatientActionContainer Empty => new PatientActionContainer(null);

        public IObjectModel Patient { get; }

        public bool IsActive => !this._cancellationTokenSource.IsCancellationRequested;

        public void Cancel()
        {
            // Checking IsActive first makes repeated calls do nothing.
            if (this.IsActive)
                this._cancellationTokenSource.Cancel();
        }

        public void AddGlobalAction(IFloatingActionButtonItem actionItem)
        {
            if (this._cancellationTokenSource.IsCancellationRequested)
                return;

            // Global items are added on the main thread. The flag is checked again inside the
            // callback because Cancel can run between queuing and execution.
            Xamarin.Forms.Device.BeginInvokeOnMainThread(() =>
            {
                if (!this._cancellationTokenSource.IsCancellationRequested)
                {
                    GlobalFloatingActionButtonItems.Add(actionItem);
                }
            });
        }

        internal void AddRecentAction(IFloatingActionButtonItem actionItem)
        {
            // Unlike AddGlobalAction, this adds on the caller's thread without dispatching.
            if (!this._cancellationTokenSource.IsCancellationRequested)
                RecentSearchedFloatingActionButtonItems.Add(actionItem);
        }
    }
}
