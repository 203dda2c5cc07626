/*
 * Chooses a data template for each item in a bed occupation list by testing which interface the
 * item implements, falling back to the plain occupation template.
 */
using ZenreNor.Mobile.Modules.Admittance.Publics.Classes;
using ZenreNor.Mobile.Modules.Admittance.Publics.Models;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Modules.Admittance.Presentation.XF.TemplateSelectors
{
    /// <summary>
    /// Custom <see cref="DataTemplateSelector"/> for selecting the correct template for each bed occupation.
    /// </summary>
    internal class BedOccupationDataTemplateSelector : DataTemplateSelector
    {
        public DataTemplate BedOccupationTemplate { get; set; }
        public DataTemplate BlockadeTemplate { get; set; }
        public DataTemplate ReservationTemplate { get; set; }
        public DataTemplate HeaderTemplate { get; set; }

        /// <inheritdoc cref="DataTemplateSelector.OnSelectTemplate"/>
        protected override DataTemplate OnSelectTemplate(object bedOccupation, BindableObject container)
        {
            // Checks run in this order, so an item implementing more than one of these interfaces
            // gets the first matching template.
            if (bedOccupation is IBedBlockade) return BlockadeTemplate;
            if (bedOccupation is IBedReservation) return ReservationTemplate;
            if (bedOccupation is IBedOccupationHeader) return HeaderTemplate;

            // Any other item, null included, gets this default.
            return BedOccupationTemplate;
        }
    }
}
