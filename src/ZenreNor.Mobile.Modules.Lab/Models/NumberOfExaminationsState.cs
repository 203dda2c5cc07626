/*
 * Holds the maximum number of lab examinations for persistence. It is stored under a fixed key,
 * with the nullable maximum as its data.
 */
using ZenreNor.Mobile.Core;

namespace ZenreNor.Mobile.Modules.Lab.Models
{
    public class NumberOfExaminationsState : ISupportsPersistency
    {
        public NumberOfExaminationsState(int maxNumberOfExaminations)
        {
            MaxNumberOfExaminations = maxNumberOfExaminations;
        }

        string ISupportsPersistency.ObjectId => "MaxNumberOfLabExaminations";

        /// <inheritdoc/>
        object ISupportsPersistency.Data => MaxNumberOfExaminations;

        public int? MaxNumberOfExaminations { get; set; }
    }
}
