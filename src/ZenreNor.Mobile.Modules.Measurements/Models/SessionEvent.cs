/*
 * Exposes an event record from an exchange object as typed, read-only properties, reading the
 * named field on every access. A missing field gives null, false, or the shared empty date
 * constant, and list fields are turned into typed collections through
 * ObjectModelFieldValueToCollection. The explicit interface members hand out the answer sets as
 * plain IObjectModel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Tools;
using ZenreNor.Mobile.Modules.DDR.Publics.Models;
using ZenreNor.Mobile.Modules.Measurements.Publics.Models;
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Measurements.Models
{
    [Core.Data.Model("METINGEN_EVENTS")]
    public class SessionEvent : ObjectModel, ISessionEvent
    {
        public SessionEvent(ExchangeObject dataSource)
            : base(dataSource)
        {
        }

        public IEventTemplate EventTemplate => this["EventTemplate"]?.Value as IEventTemplate;
        public string Description => this["Omschrijving"]?.Value as string;
        public IEventType EventTypeObject => this["EventTypeObject"]?.Value as IEventType;
        /// <summary>
        /// The (bool?) cast makes a missing field false, but a field holding a non-bool value
        /// throws InvalidCastException.
        /// </summary>
        public bool IsLineEvent => (bool?) this["Lijnevent"]?.Value == true;
        public bool IsTimer => (bool?) this["Is_Timer"]?.Value == true;
        /// <summary>
        /// A missing or null date falls back to CSEMPTYDT instead of a nullable result, so callers
        /// compare against that constant.
        /// </summary>
        public DateTime EventDateTime => (DateTime?) this["EventDatumTijd"]?.Value ?? SharedConstants.CSDateTime.CSEMPTYDT;

        public DateTime EndDateTime => (DateTime?) this["EindDatumTijd"]?.Value ?? SharedConstants.CSDateTime.CSEMPTYDT;
        public IAnswerSet FirstAnswerSet => this["EersteBeantwoording"]?.Value as IAnswerSet;
        /// <summary>
        /// Unlike the scalar getters, the field is indexed without a null-conditional and handed
        /// straight to the collection extension.
        /// </summary>
        public IEnumerable<IAnswerSet> AnswerSets => this["Beantwoordingen"].ObjectModelFieldValueToCollection<IAnswerSet>();
       
        public bool RequiresPhysician => (bool?) this["AanvragerVerplicht"]?.Value == true;
        public IEnumerable<ISessionEvent> TimerHistory => this["TimerHistorie"].ObjectModelFieldValueToCollection<ISessionEvent>();
        public IActionObject ActionObject => this["ActieObject"]?.Value as IActionObject;

        #region Explicit ISessionEvent implementation
        IObjectModel ISessionEvent.FirstAnswerSet => FirstAnswerSet;
        /// <summary>
        /// The null-conditional keeps a null AnswerSets null instead of throwing.
        /// </summary>
        IEnumerable<IObjectModel> ISessionEvent.AnswerSets => AnswerSets?.Cast<IObjectModel>();
        #endregion
    }
}
