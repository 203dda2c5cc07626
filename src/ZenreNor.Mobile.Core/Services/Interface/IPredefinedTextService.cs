/*
 * RegisterDefaultKeywordsFunc takes a factory of the same shape as CreateDefaultKeywords, callback
 * in and IDefaultKeywords out; AddPlaintextKeywordResultToText returns new text from an original,
 * an executed result and its KeywordExecutionInfo.
 */
using System;
using ZenreNor.Mobile.Core.PredefinedText;
using ZenreNor.Mobile.Core.PredefinedText.Interfaces;

namespace ZenreNor.Mobile.Core.Services.Interface
{
    public interface IPredefinedTextService
    {
        void RegisterDefaultKeywordsFunc(Func<Action<object, KeywordExecutionInfo>, IDefaultKeywords> defaultKeywordsFunc);

        IDefaultKeywords CreateDefaultKeywords(Action<object, KeywordExecutionInfo> callback);

        string AddPlaintextKeywordResultToText(string originalText, string executedPredefinedTextResult, KeywordExecutionInfo keywordExecutionInfo);
    }
}
