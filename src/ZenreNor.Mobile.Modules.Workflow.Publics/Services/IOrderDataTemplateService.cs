using System;

namespace ZenreNor.Mobile.Modules.Workflow.Publics.Services
{
    /// <summary>
    /// Een interface om data templates te kunnen registreren voor het display van een object in HIP/HAP Mobile.
    /// </summary>
    public interface IOrderDataTemplateService
    {
        /// <summary>
        ///  Registreert een template voor het type meegegeven. Wanneer de cell wordt gemaakt wordt de opgegeven functie uitgevoerd die
        /// gebruikt wordt als BindingContext voor de DataBinding in de DataTemplate.
        /// </summary>
        /// <param name="type">Het type waar hij de data template voor is, deze wordt vergeleken met is of erft het gegeven toValidateObject.</param>
        /// <param name="func">Functie die gebruikt wordt om de DataTemplate te voeren, geef een .NET type terug indien je deze manier wilt gebruiken.</param>
        void RegisterDataTemplate(Type type, Func<object> func);

        /// <summary>
        /// Geeft de template terug voor het gegeven object.
        /// </summary>
        /// <param name="currentObject">Het object waar de data template wordt gevonden.</param>
        object GetDataTemplate(Type currentObject);
    }
}
