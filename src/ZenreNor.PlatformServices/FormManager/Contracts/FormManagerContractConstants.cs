/*
 * Holds the string identifiers shared by the form manager contracts: HiXClassId values for
 * composite forms, their data and a work setting class, plus names of data templates.
 */
namespace ZenreNor.PlatformServices.FormManager.Contracts
{
    public class FormManagerContractConstants
    {
        public static class CompositeForm
        {
            /// <summary>
            /// The proxies repeat this literal in their HiXClassId attributes rather than
            /// referencing the constant, so a change here must also be made there.
            /// </summary>
            public const string ClassId = "FORMBASE_COMPFORM";
        }

        public static class CompositeFormData
        {
            public const string ClassId = "FORMBASE_CFDATA";
        }

        public static class DataTemplates
        {
            public const string CompositeFormDataTemplate = "CompositeFormDataTemplate";
            public const string CompositeFormDataTemplateV2 = "CompositeFormDataTemplate_V2";
            public const string CompositeFormDynamicActionDataTemplate = "CompositeFormDynamicActionDataTemplate";
            public const string CompositeFormTemplate = "CompositeFormTemplate";
            public const string CompositeFormMobileSettingTemplate = "CompositeFormMobileSettingTemplate";
        }

        public static class Worksetting
        {
            public const string ClassId = "DOSSIER_WERKSETTING";
        }
    }
}
