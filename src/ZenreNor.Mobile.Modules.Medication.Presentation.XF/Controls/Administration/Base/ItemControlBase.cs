/*
 * Gives subclasses the bound AdministrationItem and its current dose-on-time, setting both before
 * CreateLayout runs; a binding context of any other type makes the direct cast throw.
 */
using ZenreNor.Mobile.Modules.Medication.Models;

namespace ZenreNor.Mobile.Modules.Medication.Presentation.XF.Controls.Administration.Base
{
    public abstract class ItemControlBase : ControlBase
    {
        protected AdministrationItem Item { get; private set; }

        protected DosageOnTimeModel DosageOnTime { get; private set; }

        protected override void Initialize()
        {
            Item = (AdministrationItem)BindingContext;
            DosageOnTime = Item.CurrentDosageOnTime;
            base.Initialize();
        }
    }
}
