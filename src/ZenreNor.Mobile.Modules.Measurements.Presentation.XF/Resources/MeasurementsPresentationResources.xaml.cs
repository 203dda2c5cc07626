using Xamarin.Forms;

namespace ZenreNor.Mobile.Modules.Measurements.Presentation.XF.Resources
{
    /// <summary>
    /// Resources of the Measurements presentation layer, merged into the application's resources.
    /// </summary>
    public partial class MeasurementsPresentationResources : ResourceDictionary
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MeasurementsPresentationResources"/> class.
        /// </summary>
        public MeasurementsPresentationResources()
        {
            InitializeComponent();
        }
    }
}
