using System.Collections.Generic;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Modules.ReportGenerator.Presentation.XF.Attached
{
    /// <summary>
    /// Bijgevoegd eigendom voor toegang tot de bijschrift over de bijgevoegde bindende eigenschap.
    /// </summary>
    public static class ReportDisplayInfo
    {
        /// <summary>
        /// Captions attached property
        /// </summary>
        public static readonly BindableProperty CaptionsProperty =
            BindableProperty.CreateAttached(
                "Captions",
                typeof(Dictionary<string, string>),
                typeof(ReportDisplayInfo),
                null,
                BindingMode.OneWay,
                null, null, null, null);

        /// <summary>
        /// IsPatientSelection attached property
        /// </summary>
        public static readonly BindableProperty IsPatientSelectionProperty =
            BindableProperty.CreateAttached(
                "IsPatientSelection",
                typeof(bool),
                typeof(ReportDisplayInfo),
                false,
                BindingMode.OneWay,
                null, null, null, null);

        /// <summary>
        /// Gets the captions.
        /// </summary>
        /// <param name="property">The bindableObject.</param>
        /// <returns>Captions</returns>
        public static Dictionary<string, string> GetCaptions(BindableObject property)
        {
            // Set this on the list container before its first item is rendered, because the
            // template selector reads the captions only once. The dictionary maps field names to
            // caption text. Null, the default, keeps the selector returning no template.
            return (Dictionary<string, string>)property.GetValue(CaptionsProperty);
        }

        /// <summary>
        /// Sets the captions.
        /// </summary>
        /// <param name="property">The bindableObject.</param>
        /// <param name="value">The captions.</param>
        public static void SetCaptions(BindableObject property, Dictionary<string, string> value)
        {
            // Changing the captions after the first result has been rendered does not rebuild the
            // cells, because the selector keeps the value it read first.
            property.SetValue(CaptionsProperty, value);
        }

        /// <summary>
        /// Gets the IsPatientSelection.
        /// </summary>
        /// <param name="property">The bindableObject.</param>
        /// <value>De IsPatientSelection.</value>
        public static bool GetIsPatientSelection(BindableObject property)
        {
            // Switches the cell to the patient-selection layout: a title header in the first row
            // and an info button to the detail view instead of an indicator.
            return (bool)property.GetValue(IsPatientSelectionProperty);
        }

        /// <summary>
        /// Stelt de IsPatientSelection in.
        /// </summary>
        /// <param name="property">The bindableObject.</param>
        /// <param name="value">if set to <c>true</c> [value].</param>
        public static void SetIsPatientSelection(BindableObject property, bool value)
        {
            // Like the captions, this flag is read only when the first result is rendered, so it
            // must be set before that.
            property.SetValue(IsPatientSelectionProperty, value);
        }

        /// <summary>
        /// ShowReadOnlyPage attached property
        /// </summary>
        /// <remarks>
        /// Moet ingesteld worden bij het structureren van een rapportdetails XAML voor de ReportGenerator via een template tag om het juiste gedrag daarvan te krijgen (editeerbaar of alleen-lezen)
        /// </remarks>
        public static readonly BindableProperty ShowReadOnlyPageProperty =
            BindableProperty.CreateAttached(
                "ShowReadOnlyPage",
                typeof(bool),
                typeof(ReportDisplayInfo),
                false,
                BindingMode.OneWay,
                null, null, null, null);

        /// <summary>
        /// Haalt de ShowReadOnlyPage op.
        /// </summary>
        /// <param name="property">The BindableObject.</param>
        /// <value>De ShowReadOnlyPage.</value>
        public static bool GetShowReadOnlyPage(BindableObject property)
        {
            // This value is only passed on to the detail view, and like the other values it is
            // read once, when the first result is rendered.
            return (bool)property.GetValue(ShowReadOnlyPageProperty);
        }

        /// <summary>
        /// Stelt de ShowReadOnlyPage in.
        /// </summary>
        /// <param name="property">The BindableObject.</param>
        /// <param name="value">if set to <c>true</c> [value].</param>
        public static void SetShowReadOnlyPage(BindableObject property, bool value)
        {
            property.SetValue(ShowReadOnlyPageProperty, value);
        }
    }
}
