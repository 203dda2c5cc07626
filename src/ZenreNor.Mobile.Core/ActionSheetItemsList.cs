using System.Collections.Generic;

namespace ZenreNor.Mobile.Core
{
    /// <summary> Contains the list of items to be shown at the bottom of the screen. </summary>
    public class ActionSheetItemsList : List<ActionSheetItem>
    {
        /// <summary>
        /// The list starts empty; items are added after construction.
        /// </summary>
        public ActionSheetItemsList(string titleText, string subtitleText, string cancelText, bool isCentered)
        {
            TitleText = titleText;
            SubtitleText = subtitleText;
            CancelText = cancelText;
            IsCentered = isCentered;
        }

        #region Properties

        public string TitleText { get; }

        public string SubtitleText { get; }

        public string CancelText { get; }

        public bool IsCentered { get; }

        #endregion
    }
}
