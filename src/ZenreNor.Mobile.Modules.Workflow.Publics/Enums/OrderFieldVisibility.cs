namespace ZenreNor.Mobile.Modules.Workflow.Publics.Enums
{
    public enum OrderFieldVisibility : int
    {
        /// <summary>
        /// The stored numbers are character codes, so values read as 'N', 'J' or 'O' cast straight
        /// to a member.
        /// </summary>
        Hidden = 'N',
        Visible = 'J',
        Optional = 'O',
        /// <summary>
        /// Shown without asking: the same code as Visible.
        /// </summary>
        Mandatory = Visible,
        /// <summary>
        /// Not shown: the same code as Hidden.
        /// </summary>
        Invisible = Hidden,
        /// <summary>
        /// The server sends one code for all screens, so each screen and state flag is the Visible
        /// code and any combination of them is Visible.
        /// </summary>
        InOverride = Visible,
        InHandling = Visible,
        InDecision = Visible,
        Editable = Visible,
        Shown = Visible
    }
}
