/*
 * Holds constant strings for allergy records, nested by category: the class id, four field names
 * and one data template name.
 */
namespace ZenreNor.PlatformServices.Allergy.Contracts
{
    using System.Runtime.CompilerServices;
    
    public static class AllergyContractConstants
    {
        public static class Allergy
        {
            /// <summary>
            /// Same value as the HiXClassId arguments written out literally in the allergy contract
            /// and proxy files.
            /// </summary>
            public const string ClassId = "ALLERGIE_ALLERGIE";
            
            public static class Fields
            {
                public const string Approved = "geaccordeerd";
                
                public const string Expired = "vervallen";
                
                public const string ApprovedDate = "AccordatieDatum";
                
                public const string RegistrationDate = "registratieDatum";
            }
            
            public static class DataTemplates
            {
                public const string AllergyDataTemplate = "AllergyDataTemplate";
            }
        }
    }
}
