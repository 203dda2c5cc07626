
namespace ZenreNor.Mobile.Core.Data.Web
{
    /// <summary>
    /// Contains constants so that we can call the Azure web services
    /// </summary>
    public static class AzureWebServiceConstants
    {
        /// <summary>
        /// Development base uri
        /// </summary>
        public const string DevelopmentBaseUri = "https://localhost/api";

        /// <summary>
        /// Acceptation base uri
        /// </summary>
        public const string AcceptationBaseUri = "https://mobileenrollment-acc.enrollmentservices.example/api";

        /// <summary>
        /// Production base uri
        /// </summary>
        public const string ProductionBaseUri = "https://mobileenrollment-prd.enrollmentservices.example/api";

        /// <summary>
        /// Response header names
        /// </summary>
        public static class Headers
        {
            /// <summary>
            /// Header containing the ZenreNor App Id
            /// </summary>
            public const string HeaderXCsappid = "x-csappid";
        }
    }
}
