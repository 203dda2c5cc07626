/*
 * Creates code-description models that all carry the class id given once at construction.
 */
namespace ZenreNor.Mobile.Modules.Medication.Repositories.CodeDescriptions
{
    internal class CodeDescriptionObjectModelFactory
    {
        /// <summary>
        /// Set once; each Create call passes it to the new model.
        /// </summary>
        private readonly string _classId;

        public CodeDescriptionObjectModelFactory(string classId)
        {
            _classId = classId;
        }

        public CodeDescriptionObjectModel Create(string code, string description)
        {
            return new CodeDescriptionObjectModel(_classId, code, description);
        }
    }
}
