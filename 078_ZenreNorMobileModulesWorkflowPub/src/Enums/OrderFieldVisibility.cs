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
        Optional = 'O'
    }
}
