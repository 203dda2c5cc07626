/*
 * Keeps a registered factory that builds default keywords, sends overview requests through
 * ActionLink by route name, and merges a keyword's text result into existing text.
 * RegisterDefaultKeywordsFunc must be called before CreateDefaultKeywords, because the factory
 * property stays null until then.
 */
using ZenreNor.Mobile.Core.PredefinedText;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Core.PredefinedText.Interfaces;
using System;
using System.Threading.Tasks;
using ZenreNor.MacAllan;

namespace ZenreNor.Mobile.Core.XF.Application.Services
{
    /// <inheritdoc cref="IInternalPredefinedTextService"/>
    internal class PredefinedTextService : IPredefinedTextService, IInternalPredefinedTextService
    {
        /// <inheritdoc cref="IPredefinedTextService.CreateDefaultKeywords"/>
        public Func<Action<object, KeywordExecutionInfo>, IDefaultKeywords> DefaultKeywordsFunc { get; private set; }

        /// <inheritdoc cref="IPredefinedTextService.CreateDefaultKeywords"/>
        public IDefaultKeywords CreateDefaultKeywords(Action<object, KeywordExecutionInfo> callback)
        {
            // The callback is handed unchanged to the registered factory, which decides when it is
            // invoked.
            return DefaultKeywordsFunc.Invoke(callback);
        }

        /// <summary>
        /// Registers a function that creates a <see cref="IDefaultKeywords"/> if the supplied callback is invoked.
        /// </summary>
        /// <param name="defaultKeywordsFunc"></param>
        public void RegisterDefaultKeywordsFunc(Func<Action<object, KeywordExecutionInfo>, IDefaultKeywords> defaultKeywordsFunc)
        {
            DefaultKeywordsFunc = defaultKeywordsFunc;
        }

        /// <inheritdoc cref="IInternalPredefinedTextService.ShowPredefinedTextOverviewViewAsync(KeywordOverviewInfo, object)"/>
        public Task<IKeyword> GetPredefinedTextOverviewPageResultAsync(KeywordOverviewInfo overviewInfo)
            => ActionLink.ExecuteAsync<IKeyword>("PredefinedText/ShowPredefinedTextOverviewView", overviewInfo);

        /// <inheritdoc cref="IPredefinedTextService.AddPlaintextKeywordResultToText"/>
        public string AddPlaintextKeywordResultToText(string originalText, string executedPredefinedTextResult,
            KeywordExecutionInfo keywordExecutionInfo)
        {
            // A null original text is treated as empty, so the search and concatenation below have
            // a string to work on.
            originalText ??= string.Empty;

            string newText;
            // A typing trigger replaces the word the user typed; every other execution type
            // appends the result to the end.
            if (keywordExecutionInfo.ExecutionType == KeywordExecutionType.TypingTrigger)
                newText = ReplaceLastWord(originalText, keywordExecutionInfo.WordToReplace, executedPredefinedTextResult);
            else
                newText = originalText += executedPredefinedTextResult;

            return newText;
        }
        private string ReplaceLastWord(string sourceText, string lastWordToReplace, string wordToReplaceWith)
        {
            // Example: in "call dr" with "dr" replaced by "doctor", the index is 5, two characters
            // are removed and "doctor" is inserted, giving "call doctor".
            int lastIndexOfWord = sourceText.LastIndexOf(lastWordToReplace);

            // Assume last word should be considered typed.
            if (lastIndexOfWord == -1)
                return sourceText + wordToReplaceWith;

            // Only the last occurrence is replaced, wherever it lies, and any text after it is
            // kept.
            return sourceText
                .Remove(lastIndexOfWord, lastWordToReplace.Length)
                .Insert(lastIndexOfWord, wordToReplaceWith);
        }
    }
}
