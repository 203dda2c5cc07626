/*
 * Handles app exit on Android by moving the main activity's task to the background, not by
 * finishing it.
 */
using System;
using Android.Content;
using ZenreNor.Mobile.Core.XF.Platform.Droid.Apps;
using Services = ZenreNor.Mobile.Core.Services;

namespace ZenreNor.Mobile.Core.XF.Platform.Droid
{
    internal class DroidBackButtonHandlerService : Core.Services.BackButtonHandlerService
    {
        private readonly Context _context;

        public DroidBackButtonHandlerService(Context context)
        {
            // A null context is rejected when the service is built, not later when exit is
            // requested.
            _context = context ?? throw new ArgumentNullException(nameof(context));
        }

        protected override void ExitAppNative()
        {
            // Only a BaseMainActivity can move its task back; with any other context, exit does
            // nothing.
            if (!(_context is BaseMainActivity context))
            {
                return;
            }
            context.MoveTaskToBack(true);
        }
    }
}
