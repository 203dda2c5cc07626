/*
 * Marks a control as unsupported: it offers no item actions, leaves the answer untouched on commit
 * and counts as filled.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.PlatformServices.Questionnaire.Contracts.TypedValue;
using System.Collections.Generic;

namespace ZenreNor.Mobile.Modules.DDR.Legacy.ViewModels.Controls
{
    /// <summary>
    /// Represents the unsupported control view model.
    /// </summary>
    public class UnsupportedControlViewModel : BaseControlViewModel<MemoValue>
    {
        /// <inheritdoc />
        public override bool IsSupported { get { return false; } }

        /// <inheritdoc />
        public override bool IsFilledRequiredField()
        {
            // Reporting filled keeps a required unsupported control from failing the
            // required-field check.
            return true;
        }

        /// <inheritdoc />
        protected override void CommitAnswer()
        {
        }

        /// <inheritdoc />
        protected override List<ItemAction> GetItemActionsSource()
        {
            return new List<ItemAction>();
        }
    }
}
