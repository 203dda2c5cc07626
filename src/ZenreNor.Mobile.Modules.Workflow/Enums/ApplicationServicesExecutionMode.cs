namespace ZenreNor.Mobile.Modules.Workflow.Enums
{
    /// <summary>
    /// Specifies the mode in which workflowservices are executed.
    /// </summary>
    public enum ApplicationServicesExecutionMode
    {
        /// <summary>
        /// No services are executed to check the workflow.
        /// </summary>
        None = 0,

        /// <summary>
        /// A service is executed to determine whether a specific workflow is allowed.
        /// </summary>
        UsingDraft,

        /// <summary>
        /// Nomal operation, more distinction is made in services that are executed.
        /// </summary>
        Normal
    }
}
