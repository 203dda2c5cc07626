using System.Linq;
using ZenreNor.Mobile.Modules.Agenda.Constants;
using ZenreNor.Mobile.Modules.ResourcePlanning.Publics.Classes;
using ZenreNor.Mobile.Modules.ResourcePlanning.Publics.Interfaces;

namespace ZenreNor.Mobile.Modules.Agenda.Classes
{
    /// <summary>
    /// A <see cref="DataTemplateVersioner"/> that also versions objects built from a local mutation: an object
    /// without a data template of its own counts as built with
    /// <see cref="DataTemplates.HomecareCreateMutationBuilderCustomTemplate"/>, which has its own place in the
    /// order of the templates.
    /// </summary>
    internal class SupportsMutationDataTemplateVersioner : DataTemplateVersioner
    {
        /// <summary>
        /// Versions <paramref name="dataTemplateVersioning"/>.
        /// </summary>
        public SupportsMutationDataTemplateVersioner(ISupportsDataTemplateVersioning dataTemplateVersioning) : base(dataTemplateVersioning)
        {
        }

        /// <inheritdoc />
        public override bool IsAtLeast(string requiredDataTemplate)
        {
            var currentTemplate = DataTemplateVersioning.CurrentTemplate ?? DataTemplates.HomecareCreateMutationBuilderCustomTemplate;

            return DataTemplateVersioning.AllTemplates
                                         .SkipWhile(template => template != currentTemplate)
                                         .Any(template => template == requiredDataTemplate);
        }
    }
}
