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
        ApplicationContext,
        Create,
        Global,
        LocalFirst,
        Lookup,
        Most,
        NavigationDataAccess,
        NoAccessRequired,
        OfflineAndOnlineData,
        OnDemand,
        ReadCallGroup,
        ReadOnly,
        ServiceCall,
        UpdateDataCacheOnSucceed,

        // The modules' writes (add, update, delete, post, finalize, ...) write data: a write commits its changes (the read cache drops its class).
        AllowOnlineAndOffline = Write,
        BackEndData = Write,
        Copy = Write,
        CreateInTransaction = Write,
        DataAccessComponent = Write,
        DataAccessResources = Write,
        DataFlow = Write,
        Get = Write,
        GetOnly = Write,
        InitializeAndSendEveryTime = Write,
        MasterCallGroup = Write,
        ModificationAccess = Write,
        None = Write,
        NoCache = Write,
        OfflineDataOnly = Write,
        Online = Write,
        OnlyRead = Write,
        OnlyRemote = Write,
        PerformLive = Write,
        PreferLive = Write,
        ReadWrite = Write,
        ReadWriteAccess = Write,
        ReadWriteUseCache = Write,
        Structure = Write,
        Update = Write,
        UpdateDataCacheOnNotPerformOnOfflineSubject = Write,
        UpdateDatabase = Write,
        WriteAccess = Write,
        WriteOnly = Write,

        // Billing's writes (add, update, delete an act) write data: a write commits its changes (the read cache drops its class).
        Append = Write,
        ManipulateData = Write,
        OnlyOnTemplateChange = Write,
    }
}
