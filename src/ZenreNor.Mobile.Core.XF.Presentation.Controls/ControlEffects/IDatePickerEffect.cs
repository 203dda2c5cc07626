 namespace ZenreNor.Mobile.Core.XF.Presentation.Controls.ControlEffects
{
    /// <summary>
    ///     Provides the interface for implementing a datepicker.
    /// </summary>
    public interface IDatePickerEffect
    {
        /// <summary>
        /// Sets the smallest width the date picker may take.
        /// </summary>
        void SetMinWidth(double minWidth);
    }
}
