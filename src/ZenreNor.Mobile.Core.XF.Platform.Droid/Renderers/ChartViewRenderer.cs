/*
 * Shows a ChartView through a TeeChart TChart: the native view is created on first attach and
 * kept, and its Chart is set to the element's Model on each element change.
 */
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace ZenreNor.Mobile.Core.XF.Platform.Droid.Renderers
{
    public class ChartViewRenderer : ViewRenderer
    {
        /// <summary>
        /// Both casts throw if Control or Element is of another type.
        /// </summary>
        protected Steema.TeeChart.TChart NativeControl => (Steema.TeeChart.TChart)Control;
        protected Presentation.Controls.ChartView NativeElement => (Presentation.Controls.ChartView)Element;

        protected override void OnElementChanged(ElementChangedEventArgs<View> e)
        {
            base.OnElementChanged(e);

            if(e.NewElement == null)
                return;

            if(Control == null)
            {
                var nativeView = new Steema.TeeChart.TChart(Context);
                SetNativeControl(nativeView);
            }

            NativeControl.Chart = NativeElement.Model;
        }
    }
}
