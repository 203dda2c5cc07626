using ZenreNor.Mobile.Modules.Admittance.Publics.Models;

namespace ZenreNor.Mobile.Modules.Admittance.Publics.Providers
{
    /// <summary>
    /// A provider to see if there are treatment limitation
    /// </summary>
    /// <remarks>
    /// There are treatment limitations if any of these conditions have been met:
    /// - If the admittance has not started
    /// - If the admittance has treatment information
    /// - If the admittance status image is known
    /// </remarks>
    public interface ITreatmentLimitationsProvider
    {
        /// <summary>
        /// Checks if the admittance has treatment limitations
        /// </summary>
        /// <returns>A bool indicating that there are treatment limitations</returns>
        bool GetHasTreatmentLimitations(IAdmissionPeriodObject admissionPeriodObject);
    }
}
