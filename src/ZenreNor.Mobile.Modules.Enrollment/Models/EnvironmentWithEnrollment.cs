using ZenreNor.Mobile.Modules.Enrollment.Publics.Models;

namespace ZenreNor.Mobile.Modules.Enrollment.Models
{
    /// <summary>
    /// One environment of an enrollment, as one choice in the switch enrollment list.
    /// </summary>
    public class EnvironmentWithEnrollment
    {
        /// <summary>
        /// Pairs an environment with the enrollment it belongs to.
        /// </summary>
        public EnvironmentWithEnrollment(HasEnvironment environment, Publics.Models.Enrollment enrollment)
        {
            Environment = environment;
            Enrollment = enrollment;
        }

        /// <summary>
        /// The environment.
        /// </summary>
        public HasEnvironment Environment { get; }

        /// <summary>
        /// The enrollment that holds the environment.
        /// </summary>
        public Publics.Models.Enrollment Enrollment { get; }
    }
}
