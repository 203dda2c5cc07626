/*
 * Model for one stored answer set, giving its answers, questionnaire and timestamp from exchange
 * fields, plus an object id that can be overridden locally.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Tools;
using ZenreNor.Mobile.Modules.DDR.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Collections.Generic;

namespace ZenreNor.Mobile.Modules.DDR.Models
{
    [Core.Data.Model("VRLIJST_LSTOPSLG")]
    public class AnswerSet : ObjectModel, IAnswerSet
    {
        private HiXObjectReference _objectId;

        public AnswerSet(ExchangeObject dataSource) : base(dataSource) {}

        /// <summary>
        /// Hides the base ObjectId with new, so only callers typed as AnswerSet see an assigned
        /// value; until one is assigned, the getter falls back to the base id.
        /// </summary>
        public new HiXObjectReference ObjectId { get { return _objectId == null ? base.ObjectId : _objectId; } set { _objectId = value; } }

        public IEnumerable<IAnswer> AnswerList => BaseUtil.ObjectModelFieldValueToCollection<IAnswer>(this["AntwoordenlijstAlsStatus"]);

        public IQuestionnaire Questionnaire => this["Lijst"]?.Value as IQuestionnaire;

        /// <summary>
        /// A missing field or a null value makes the cast throw rather than yield a default.
        /// </summary>
        public System.DateTime DateTime => (System.DateTime) this["DatumTijd"]?.Value;
    }
}
