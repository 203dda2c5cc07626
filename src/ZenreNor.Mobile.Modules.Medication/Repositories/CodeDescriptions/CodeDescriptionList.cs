/*
 * Gives each derived code list one shared instance, created through its parameterless constructor
 * when the type initializes.
 */
namespace ZenreNor.Mobile.Modules.Medication.Repositories.CodeDescriptions
{
    internal abstract class CodeDescriptionList<T> : CodeDescriptionLogic 
        where T : CodeDescriptionList<T>, new()
    {
        protected CodeDescriptionList()
        {
        }

        public static T Instance { get; } = new T();
    }
}
