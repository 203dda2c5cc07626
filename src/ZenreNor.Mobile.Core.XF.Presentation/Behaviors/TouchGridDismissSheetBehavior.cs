using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using Xamarin.Forms;
using Utils = ZenreNor.Mobile.Core.XF.Presentation.Controls.Utils;

namespace ZenreNor.Mobile.Core.XF.Presentation.Behaviors
{
    /// <summary>
    /// Behavior for dismissing sheet, when clicking on a touchgrid
    /// </summary>
    public class TouchGridDismissSheetBehavior : BehaviorBase<TouchGrid>
    {
        /// <summary>
        /// On attached to element
        /// </summary>
        /// <param name="bindable">bindable element</param>
        protected override void OnAttachedTo(TouchGrid bindable)
        {
            base.OnAttachedTo(bindable);
            bindable.Touched += OnTouched;
        }

        /// <summary>
        /// On detaching from element
        /// </summary>
        /// <param name="bindable">bindable element</param>
        protected override void OnDetachingFrom(TouchGrid bindable)
        {
            base.OnDetachingFrom(bindable);
            bindable.Touched -= OnTouched;
        }

        private void OnTouched(object sender, Utils.TouchStates status)
        {
            // only handle `ended` state to prevent multiple property change events.
            if (status == Utils.TouchStates.Ended)
            {
                // The sheet service is resolved on each completed touch, not at attach time.
                var sheetsService = ServiceLocator.Default.GetService<ISheetService>();
                // The dismiss is not awaited. Only a faulted task is continued: its
                // AggregateException is rethrown on the main thread so that it surfaces instead of
                // going unobserved.
                sheetsService.DismissAsync(true).ContinueWith(task =>
                {
                    // Exceptions raised inside this Continuation would swallow silently.
                    // Thus we place one in the UI thread.
                    Device.BeginInvokeOnMainThread(() => { throw task.Exception; });
                }, System.Threading.Tasks.TaskContinuationOptions.OnlyOnFaulted);
            }
        }
    }
}
