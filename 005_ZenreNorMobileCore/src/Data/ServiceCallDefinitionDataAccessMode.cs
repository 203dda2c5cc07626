namespace ZenreNor.Mobile.Core.Data
{
    /// <summary>
    /// Defintion for the write data access mode of the service call.
    /// </summary>
    public enum ServiceCallDefinitionDataAccessMode
    {
        /// <summary>
        /// The service call will only read data.
        /// </summary>
        Read,

        /// <summary>
        /// The service call will write data.
        /// </summary>
        Write,
        AllowOnlineAndOffline,
        ApplicationContext,
        BackEndData,
        Copy,
        Create,
        CreateInTransaction,
        DataAccessComponent,
        DataAccessResources,
        DataFlow,
        Get,
        GetOnly,
        Global,
        InitializeAndSendEveryTime,
        LocalFirst,
        Lookup,
        MasterCallGroup,
        ModificationAccess,
        Most,
        NavigationDataAccess,
        NoAccessRequired,
        NoCache,
        None,
        OfflineAndOnlineData,
        OfflineDataOnly,
        OnDemand,
        Online,
        OnlyRead,
        OnlyRemote,
        PerformLive,
        PreferLive,
        ReadCallGroup,
        ReadOnly,
        ReadWrite,
        ReadWriteAccess,
        ReadWriteUseCache,
        ServiceCall,
        Structure,
        Update,
        UpdateDataCacheOnNotPerformOnOfflineSubject,
        UpdateDataCacheOnSucceed,
        UpdateDatabase,
        WriteAccess,
        WriteOnly,

        // Billing's writes (add, update, delete an act) write data: a write commits its changes (the read cache drops its class).
        Append = Write,
        ManipulateData = Write,
        OnlyOnTemplateChange = Write,
    }
}
