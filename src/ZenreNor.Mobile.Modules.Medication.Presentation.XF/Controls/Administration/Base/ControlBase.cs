/*
 * Base frame that rebuilds its content from the binding context. A null context clears Content,
 * and any other context calls Initialize, which calls the subclass's CreateLayout.
 */
using Xamarin.Forms;

namespace ZenreNor.Mobile.Modules.Medication.Presentation.XF.Controls.Administration.Base
{
    public abstract class ControlBase : Frame
    {
        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            if (BindingContext == null)
            {
                Content = null;
                return;
            }

            Initialize();
        }

        protected virtual void Initialize()
        {
            CreateLayout();
        }

        protected abstract void CreateLayout();
    }
}
