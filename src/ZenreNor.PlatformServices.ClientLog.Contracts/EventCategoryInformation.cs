/*
 * Describes an event category by id and description, together with the list of events that belong
 * to it.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.ClientLog.Contracts
{
    [Serializable]
    [DataContract(Namespace = "http://schemas.platformservices.example/datacontract")]
    public class EventCategoryInformation
    {
        private List<EventInformation> _events;

        [DataMember]
        public string Id { get; set; }

        [DataMember]
        public string Description { get; set; }

        [DataMember]
        public List<EventInformation> Events
        {
            get
            {
                // The list is created on first read and kept, so Events never returns null and
                // callers can add to it directly; no serializing flag suppresses this, unlike the
                // search options.
                if (_events == null)
                {
                    _events = new List<EventInformation>();
                }

                return _events;
            }
            private set => _events = value;
        }
    }
}
