/*
 * Models one code with its description as a dynamic object holding two string fields, read back
 * through the indexer by name.
 */
namespace ZenreNor.Mobile.Modules.Medication.Repositories.CodeDescriptions
{
    using ZenreNor.Mobile.Core.Data;

    internal class CodeDescriptionObjectModel : DynamicObjectModel
    {
        public IObjectModelField Code => this["Code"];

        public IObjectModelField Description => this["Description"];

        public CodeDescriptionObjectModel(string classId, string code, string description)
            : base(classId, code)
        {
            AddStringField("Code", code);
            AddStringField("Description", description);
        }

        public override string ToString()
        {
            // Shows as its description's display value rather than its code.
            return Description.DisplayValue;
        }
    }
}
