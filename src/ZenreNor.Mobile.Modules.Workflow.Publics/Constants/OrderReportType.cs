namespace ZenreNor.Mobile.Modules.Workflow.Publics.Constants
{
    /// <summary>
    /// This class is used to define the Hix report types for the Hix paging configurations.
    /// </summary>
    public static class OrderReportType
    {
        /// <summary>
        /// Each value equals its own member name, so renaming a member also changes the key it
        /// sends.
        /// </summary>
        public const string PeerConsultation = nameof(PeerConsultation);
        public const string MyTasks = nameof(MyTasks);
    }
}
