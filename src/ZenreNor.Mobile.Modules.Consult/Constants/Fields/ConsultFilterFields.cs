/*
 * Holds the field names used for consult filter data as string constants, three of them Dutch
 * words, plus a separate NONE marker value.
 */
namespace ZenreNor.Mobile.Modules.Consult.Constants.Fields
{
    public static class ConsultFilterFields
    {
        public const string ResultCategoriesFieldName = "Onderzoekscategorieen";
        public const string IndicationsFieldName = "Indicaties";
        public const string SpecialismsFieldName = "Specialismen";
        public const string ConsultTypeFieldName = "ConsultTypes";
        public const string EpisodeBundlesFieldName = "EpisodeBundles";
        public const string NoneField = "NONE";
    }
}
