using System;
using System.Runtime.Serialization;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol
{
    /// <summary>
    ///     Contract that represents the client state of a QuestionnaireResult, send to the backend when a CDI call is done.
    /// </summary>
    [Serializable]
    [DataContract(Namespace = "http://schemas.example/platformservices/datacontract")]
    public sealed class QuestionnaireResultState
    {
        /// <summary>
        ///     Initializes a new instance of the <see cref="QuestionnaireResultState" /> class.
        /// </summary>
        public QuestionnaireResultState()
        {
        }

        /// <summary>
        ///     Gets or sets the ItemPath from the last item on the screen.
        /// </summary>
        /// <value>The Path to the current item.</value>
        [DataMember]
        public ItemPath LastItemPath { get; set; }
    }
}
