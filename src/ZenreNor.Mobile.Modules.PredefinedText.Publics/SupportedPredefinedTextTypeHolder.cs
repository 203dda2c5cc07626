namespace ZenreNor.Mobile.Modules.PredefinedText.Publics
{
    /// <summary>
    /// Holder for the supported predefined text types indicating what is officially supported and should not generate exceptions.
    /// </summary>
    public class SupportedPredefinedTextTypeHolder
    {
        /// <summary>
        /// This property can be used by Epi-Files to enable the plain text predefined text type.
        /// </summary>
        public bool PlainText = true;
        /// <summary>
        /// This property can be used by Epi-Files to enable the simple input field predefined text type.
        /// </summary>
        public bool SimpleInputField = false;
        /// <summary>
        /// This property can be used by Epi-Files to enable the simple option list predefined text type.
        /// </summary>
        public bool SimpleOptionList = false;
        /// <summary>
        /// This property can be used by Epi-Files to enable the collection input field with ui predefined text type.
        /// </summary>
        public bool CollectionInputFieldWithUI = false;
        /// <summary>
        /// This property can be used by Epi-Files to enable the nested predefined text predefined text type.
        /// </summary>
        public bool NestedPredefinedText = false;

        /// <summary>
        /// Stays null until Instance is first read.
        /// </summary>
        private static SupportedPredefinedTextTypeHolder _instance;

        /// <summary>
        /// Private so no second holder can be made; all code must go through Instance.
        /// </summary>
        private SupportedPredefinedTextTypeHolder() { }

        /// <summary>
        /// Used to acces the singleton instance of this class
        /// </summary>
        public static SupportedPredefinedTextTypeHolder Instance
        {
            get
            {
                // Created on the first read of Instance; later reads return that same object, so a
                // flag set through it is seen by every caller.
                if (_instance == null)
                    _instance = new SupportedPredefinedTextTypeHolder();
                return _instance;
            }
        }
    }
}
