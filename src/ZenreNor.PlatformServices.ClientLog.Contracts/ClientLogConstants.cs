/*
 * Groups constant string keys for a data template and for field names.
 */
namespace ZenreNor.PlatformServices.ClientLog.Contracts
{
    public static class ClientLogConstants
    {
        public static class DataTemplates
        {
            /// <summary>
            /// nameof yields the member's own name, so the value is "LogPurgeTemplateDataTemplate".
            /// </summary>
            public const string LogPurgeTemplate = nameof(LogPurgeTemplate) + "DataTemplate";
        }

        /// <summary>
        /// Each value is its own member name, so Level is "Level" and renaming a constant also
        /// changes its key.
        /// </summary>
        public static class Fields
        {
            public const string Level = nameof(Level);
            public const string Expiration = nameof(Expiration);
            public const string TableName = nameof(TableName);
        }
    }
}
