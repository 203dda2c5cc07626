using System;
using System.Collections.Generic;
using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Lab.Publics.Models
{
    /// <summary>
    /// A lab examination (request) of a patient with its results.
    /// </summary>
    public interface IExamination : IObjectModel
    {
        /// <summary>
        /// The date and time the material was extracted.
        /// </summary>
        DateTime ExtractionDateTime { get; }

        /// <summary>
        /// The comment on the examination.
        /// </summary>
        string Comment { get; }

        /// <summary>
        /// The results of the examination.
        /// </summary>
        List<IResult> Results { get; }
    }
}
