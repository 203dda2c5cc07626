using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Lab.Publics.Models
{
    /// <summary>
    /// One result of a lab examination.
    /// </summary>
    public interface IResult : IObjectModel
    {
        /// <summary>
        /// The examination the result belongs to.
        /// </summary>
        IExamination Examination { get; }

        /// <summary>
        /// The lab test the result is of.
        /// </summary>
        ILabTestObject LabTest { get; }

        /// <summary>
        /// The result as a number.
        /// </summary>
        double NumericResultValue { get; }

        /// <summary>
        /// The reference (edge) value of the result.
        /// </summary>
        string EdgeValue { get; }
    }
}
