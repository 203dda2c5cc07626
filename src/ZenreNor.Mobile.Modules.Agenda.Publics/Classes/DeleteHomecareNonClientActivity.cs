/*
 * Marks a non-client activity for deletion and adds no data of its own.
 */
using System.Runtime.Serialization;

namespace ZenreNor.Mobile.Modules.Agenda.Publics.Classes
{
    [DataContract]
    public class DeleteHomecareNonClientActivity : HomecareNonClientActivityBase
    {
        /// <summary>
        /// Calls the protected base constructor, so every inherited property keeps its default
        /// value.
        /// </summary>
        public DeleteHomecareNonClientActivity()
        {
        }
    }
}
