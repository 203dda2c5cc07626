namespace ZenreNor.Mobile.Core.Enums {
    /// <summary>
    /// Type of necessity for service call.
    /// </summary>
    public enum PermissionNecessity {
        /// <summary>
        /// Required. If not granted, service call cannot be executed.
        /// </summary>
        Required,

        /// <summary>
        /// Optional. Service call can be executed, but maybe in limited scope.
        /// </summary>
        Optional,
        Mandatory,
    }
}
