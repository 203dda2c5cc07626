using System;
using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol
{
    /// <summary>
    /// Describes the target to navigate to in a questionnaire wizard.
    /// </summary>
    /// <exclude />
    [Serializable]
    [DataContract(Namespace = "http://schemas.platformservices.example/datacontract")]
    public class NextStepTarget
    {
        /// <summary>
        /// Specifies the <see cref="ItemPath" /> that is the target <see cref="NextStepTarget" />
        /// </summary>
        [DataMember]
        public ItemPath TargetPath { get; set; }

        /// <summary>
        /// Specifies whether the calculation windows can show after the navigation (if there are any).
        /// </summary>
        [DataMember]
        public bool CanShowCalculations { get; set; }

        /// <summary>
        /// Specifies whether hidden steps are skipped.
        /// </summary>
        [DataMember]
        public bool SkipHiddenSteps { get; set; }
    }
}
