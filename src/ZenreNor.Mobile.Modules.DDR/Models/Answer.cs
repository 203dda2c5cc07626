/*
 * Wraps one server answer record as an object model, exposing its linked treelay item, display
 * description and nested answer sets, each read by field key from the underlying exchange object.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.DDR.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.DDR.Models
{
    [Core.Data.Model("VRLIJST_VROPSLG")]
    public class Answer : ObjectModel, IAnswer
    {
        public Answer(ExchangeObject dataSource) : base(dataSource) {}

        /// <summary>
        /// Yields null when the field is absent or its value is not a treelay item.
        /// </summary>
        public ITreelayItem TreelayItem => this["Item"]?.Value as ITreelayItem;

        public string AnswerDescription => this["AnswerDescription"].DisplayValue;

        public System.Collections.Generic.IEnumerable<IAnswerSet> SubAnswerSets
        {
            get { return Core.Tools.BaseUtil.ObjectModelFieldValueToCollection<IAnswerSet>(this["SubAnswerSets"]); }
        }
    }
}
