/*
 * Class identifier strings for system resource object types.
 */
namespace ZenreNor.Mobile.Modules.SystemResources.Publics
{
    public static class SystemResourcesContants
    {
        public const string PhysicianClassId = "CSZISLIB_ARTS";
        public const string HospitalLocationClassId = "CSZISLIB_LOCCODE";
        public const string SpecialismClassId = "CSZISLIB_SPEC";
        /// <summary>
        /// Static field rather than const, so it is read at run time.
        /// </summary>
        public static string ObjectsProviderClassId = "SYSTEEM_OBJSPROVIDER";
    }
}
