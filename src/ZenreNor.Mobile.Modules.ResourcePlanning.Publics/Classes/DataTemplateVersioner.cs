/*
 * Checks whether a required data template sits at or after the current template in the list of
 * known templates, both read from the source passed in at construction.
 */
using System.Linq;

using ZenreNor.Mobile.Modules.ResourcePlanning.Publics.Interfaces;

namespace ZenreNor.Mobile.Modules.ResourcePlanning.Publics.Classes
{
    public class DataTemplateVersioner
    {
        protected ISupportsDataTemplateVersioning DataTemplateVersioning { get; }

        public DataTemplateVersioner(ISupportsDataTemplateVersioning dataTemplateVersioning)
        {
            DataTemplateVersioning = dataTemplateVersioning;
        }

        public virtual bool IsAtLeast(string requiredDataTemplate)
        {
            // With AllTemplates {A, B, C} and current B, the skip leaves {B, C}, so B or C returns
            // true and A returns false. A current template missing from the list leaves nothing,
            // so the result is false.
            return DataTemplateVersioning.AllTemplates
                                         .SkipWhile(template => template != DataTemplateVersioning.CurrentTemplate)
                                         .Any(template => template == requiredDataTemplate);
        }
    }
}
