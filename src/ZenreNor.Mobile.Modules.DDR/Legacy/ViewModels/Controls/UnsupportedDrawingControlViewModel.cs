/*
 * Marks a drawing control as unsupported, counting it as filled and offering no item actions;
 * committing clears the answer's DrawingValue.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.PlatformServices.Questionnaire.Contracts.TypedValue;
using System.Collections.Generic;

namespace ZenreNor.Mobile.Modules.DDR.Legacy.ViewModels.Controls
{
    /// <summary>
    /// Represents the unsupported drawing control view model.
    /// </summary>
    public class UnsupportedDrawingControlViewModel : BaseControlViewModel<MemoValue>
    {
        /// <inheritdoc />
        public override bool IsSupported { get { return false; } }

        /// <inheritdoc />
        public override bool IsFilledRequiredField()
        {
            // Always true, so a required drawing control never fails the required-field check.
            return true;
        }

        /// <inheritdoc />
        protected override void CommitAnswer()
        {
            Answer.DrawingValue = null;
        }

        /// <inheritdoc />
        protected override List<ItemAction> GetItemActionsSource()
        {
            return new List<ItemAction>();
        }

        /// <inheritdoc />
        protected override ValidationResult Validate()
        {
            // DrawingValue is cleared before base validation runs, so validation sees no drawing.
            CommitAnswer();
            return base.Validate();
        }
    }
}
