using System;
using System.Globalization;
using System.Linq;
using ZenreNor.Mobile.Core.PredefinedText;
using ZenreNor.Mobile.Core.PredefinedText.Interfaces;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.PlatformServices.Shared.Protocol;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Core.XF.Presentation.Behaviors
{
    /// <summary>
    /// Offers the predefined texts of a field in an input view. The keywords of the field are
    /// loaded when the view first gets the focus; while typing, the keywords starting with the last
    /// typed word are offered, and a typed short code followed by a space is replaced by the text
    /// of its predefined text.
    /// </summary>
    public class PredefinedTextBehavior : BehaviorBase<InputView>
    {
        private IDefaultKeywords _keywords;
        private bool _isLoaded;

        /// <summary>
        /// Gets or sets the id of the object whose field is edited.
        /// </summary>
        public HiXObjectReference TargetObjectId { get; set; }

        /// <summary>
        /// Gets or sets the server path of the field that is edited.
        /// </summary>
        public string FieldName { get; set; }

        /// <summary>
        /// Gets the keywords of the field, e.g. for showing the suggestions.
        /// </summary>
        public IKeywords Keywords => _keywords;

        private IPredefinedTextService PredefinedTextService => ServiceLocator.Default.GetService<IPredefinedTextService>();

        /// <inheritdoc />
        protected override void OnAttachedTo(InputView bindable)
        {
            base.OnAttachedTo(bindable);

            _keywords = PredefinedTextService.CreateDefaultKeywords(OnKeywordExecuted);
            _keywords.SetGetServiceCaller(TargetObjectId, FieldName);

            bindable.Focused += OnFocused;
            bindable.TextChanged += OnTextChanged;
        }

        /// <inheritdoc />
        protected override void OnDetachingFrom(InputView bindable)
        {
            bindable.Focused -= OnFocused;
            bindable.TextChanged -= OnTextChanged;

            base.OnDetachingFrom(bindable);
        }

        private async void OnFocused(object sender, FocusEventArgs e)
        {
            if (_isLoaded)
            {
                return;
            }

            _isLoaded = true;
            await _keywords.ReloadAsync();
        }

        private void OnTextChanged(object sender, TextChangedEventArgs e)
        {
            string text = e.NewTextValue ?? string.Empty;
            bool endsWord = text.EndsWith(" ", StringComparison.Ordinal);
            string lastWord = text.TrimEnd().Split(' ').LastOrDefault() ?? string.Empty;

            if (endsWord)
            {
                IKeyword keyword = _keywords.AllKeywords.FirstOrDefault(k => string.Equals(k.ShortCode, lastWord, StringComparison.CurrentCultureIgnoreCase));

                if (keyword != null && lastWord.Length > 0)
                {
                    _keywords.SelectedKeywordCallback(keyword, new KeywordExecutionInfo(lastWord + " ", KeywordExecutionSource.Suggestion));
                }

                lastWord = string.Empty;
            }

            _keywords.LastTypedWord = lastWord;
            _keywords.FilteredKeywords = lastWord.Length == 0
                ? _keywords.AllKeywords.ToList()
                : _keywords.AllKeywords.Where(k => StartsWith(k.ShortCode, lastWord) || StartsWith(k.Sentence, lastWord)).ToList();
        }

        private static bool StartsWith(string text, string start)
        {
            return text != null && text.StartsWith(start, true, CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Executes the predefined text of the chosen keyword for the field, and puts its text in
        /// the view.
        /// </summary>
        private async void OnKeywordExecuted(object predefinedTextExecutor, KeywordExecutionInfo keywordExecutionInfo)
        {
            var serviceCaller = _keywords.GetExecutePredefinedTextServiceCaller((IPredefinedTextExecutor)predefinedTextExecutor, TargetObjectId, FieldName);
            var result = await serviceCaller.ExecuteAsync();

            if (result.DidExecute && AssociatedObject != null)
            {
                AssociatedObject.Text = PredefinedTextService.AddPlaintextKeywordResultToText(AssociatedObject.Text, serviceCaller.DataSource, keywordExecutionInfo);
            }
        }
    }
}
