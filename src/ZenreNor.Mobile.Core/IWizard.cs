namespace ZenreNor.Mobile.Core
{
    using System.Threading.Tasks;

    /// <summary>
    /// Provides an abstract interface for a wizard.
    /// </summary>
    public interface IWizard
    {
        /// <summary>
        /// Queries whether the wizard may proceed to the next step.
        /// </summary>
        bool CanProceed();

        /// <summary>
        /// Advances the wizard.
        /// </summary>
        Task ProceedAsync();

        /// <summary>
        /// Queries whether the wizard may return to its previous step.
        /// </summary>
        bool CanRevert();

        /// <summary>
        /// Reverts the wizard.
        /// </summary>
        Task RevertAsync();

        /// <summary>
        /// Queries whether the wizard is completed.
        /// </summary>
        bool IsCompleted { get; }

        /// <summary>
        /// Queries whether the wizard is at its initial step.
        /// </summary>
        bool IsAtRoot { get; }
    }
}
