/*
 * Answer model holding its treelay item, a description text and nested answer sets. Because
 * IAnswerSet lists answers in turn, answers and sets can nest to any depth.
 */
using System.Collections.Generic;
using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.DDR.Publics.Models
{
    public interface IAnswer : IObjectModel
    {
        ITreelayItem TreelayItem { get; }
        string AnswerDescription { get; }
        IEnumerable<IAnswerSet> SubAnswerSets { get; }
    }
}
