using System;
using ZenreNor.Mobile.Core.Models;

namespace ZenreNor.Mobile.Modules.Nutrition.Publics.Models
{
    /// <summary>
    /// A patient as shown in the nutrition patient selection.
    /// </summary>
    public interface IPatientSelectionNutritionData : IPatientInfo
    {
        /// <summary>
        /// The menu target group of the patient.
        /// </summary>
        IMenuTargetGroup MenuTargetGroup { get; set; }

        /// <summary>
        /// The date the data is for.
        /// </summary>
        DateTime Date { get; set; }
    }
}
