/*
 * Wizard property model. Only ConditionComplies is typed bool; every other member, including the
 * editable, visible and required flags and the color, is exposed as a string.
 */
using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.DDR.Publics.Models
{
    public interface IWizardProperties : IObjectModel
    {
        string IsEditable { get; }

        string IsAvailable { get; }

        string IsVisible { get; }

        string IsTriggersEnabled { get; }

        string IsFinal { get; }

        string ShouldShowColor { get; }

        string Color { get; }

        string IsRequired { get; }

        bool ConditionComplies { get; }
    }
}
