namespace ZenreNor.Mobile.Core.Models
{
    /// <summary>
    /// answer of an alertdialog
    /// </summary>
    public class AlertDialogResult
    {
        /// <param name="text">text of buttonpressed</param>
        /// <param name="isCancel">determines if cancel</param>
        public AlertDialogResult(string text, bool isCancel)
        {
            // Both values are stored unchecked, so the text may be null.
            Text = text;
            IsCancel = isCancel;
        }

        /// <summary>
        /// Text of the button
        /// </summary>
        public string Text { get; }

        /// <summary>
        /// Returns <c>true</c> if this result is  cancel
        /// </summary>
        public bool IsCancel { get; }
    }
}
