/*
 * Intermittent infusions are drawn exactly like DefaultItem.
 */
namespace ZenreNor.Mobile.Modules.Medication.Presentation.XF.Controls.Administration.AdministrationItems
{
    public class InfusionIntermittentItem : DefaultItem { }
}
