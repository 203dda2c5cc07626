using System;
using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.Workflow.Contracts.Models
{
    /// <summary>
    /// Result of a note activity: the text of the note.
    /// </summary>
    [Serializable]
    [DataContract(Namespace = "http://schemas.vendor.example/platformservices/datacontract")]
    public sealed class OrderNoteResultModel
    {
        /// <summary>
        /// Gets or sets the text of the note.
        /// </summary>
        [DataMember]
        public string Text { get; set; }
    }
}
