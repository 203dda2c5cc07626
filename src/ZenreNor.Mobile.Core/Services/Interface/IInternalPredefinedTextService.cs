using ZenreNor.Mobile.Core.PredefinedText;
using ZenreNor.Mobile.Core.PredefinedText.Interfaces;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Core.Services.Interface
{
    /// <summary>
    /// Interface that is only valid for the core library. This is added to make it easy to find
    /// all internal only access.
    /// </summary>
    internal interface IInternalPredefinedTextService
    {
        /// <summary>
        /// Produces the keyword result for the overview page described by overviewInfo.
        /// </summary>
        Task<IKeyword> GetPredefinedTextOverviewPageResultAsync(KeywordOverviewInfo overviewInfo);
    }
}
