using ZenreNor.Mobile.Modules.Admittance.Publics.Models;

namespace ZenreNor.Mobile.Modules.Admittance.Publics.Builders
{
    /// <summary>
    /// The builder for a filter for admittances in the admittance modules
    /// </summary>
    public interface IAdmittanceFilterBuilder
    {
        /// <summary>
        /// Build a filter option for the ward
        /// </summary>
        IAdmittanceFilterBuilder WithWardFilterOption();

        /// <summary>
        /// Build a filter option for the physician
        /// </summary>
        IAdmittanceFilterBuilder WithPhysicianFilterOption();

        /// <summary>
        /// Build a filter option for the specialism
        /// </summary>
        IAdmittanceFilterBuilder WithSpecialismFilterOption();

        /// <summary>
        /// Build a filter option to see if the patients' co-practitioners should be included
        /// </summary>
        IAdmittanceFilterBuilder WithIncludeCoPractitionersFilterOption();

        /// <summary>
        /// Build a filter option if planned admittances should be included
        /// </summary>
        IAdmittanceFilterBuilder WithPlannedAdmittanceFilterOption();

        /// <summary>
        /// Build the admittance filter
        /// </summary>
        /// <returns>An <see cref="ZenreNor.Mobile.Modules.Admittance.Publics.Models.IAdmittanceFilter"/> with the options given</returns>
        IAdmittanceFilter Build();
    }
}
