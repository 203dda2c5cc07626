using System;
using System.Globalization;
using System.Linq;
using ZenreNor.Mobile.Core.Mvvm;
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
    /// of its predefined text. With a <see cref="Provider"/> the keywords and their texts come from
    /// the provider (a field named by class id and field name); once loaded, the focused view hands
    /// the keywords to its view model, whose predefined text overview then lists them.
    /// </summary>
    public class PredefinedTextBehavior : BehaviorBase<InputView>
    {
        /// <summary>
        /// The provider of the predefined texts, as a view model offers it.
        /// </summary>
        public static readonly BindableProperty ProviderProperty =
            BindableProperty.Create(nameof(Provider), typeof(IPredefinedTextProvider), typeof(PredefinedTextBehavior));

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
        /// Gets or sets the provider of the predefined texts; when set, it is asked instead of the
        /// target object's field.
        /// </summary>
        public IPredefinedTextProvider Provider
        {
            get => (IPredefinedTextProvider)GetValue(ProviderProperty);
            set => SetValue(ProviderProperty, value);
        }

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
            if (!_isLoaded)
            {
                _isLoaded = true;
                if (Provider != null)
                {
                    _keywords.SetGetServiceCaller(Provider.GetPredefinedTextExecutorsServiceCaller);
                }

                await _keywords.ReloadAsync();
            }

            (AssociatedObject?.BindingContext as IViewModel)?.SmartTextFocussedHandler(_keywords, true);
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
            var executor = (IPredefinedTextExecutor)predefinedTextExecutor;
            var serviceCaller = Provider != null
                ? Provider.PredefinedTextExecutorFunc(executor.PredefinedText, executor.DictionaryLink)
                : _keywords.GetExecutePredefinedTextServiceCaller(executor, TargetObjectId, FieldName);
            var result = await serviceCaller.ExecuteAsync();

            if (result.DidExecute && AssociatedObject != null)
            {
                AssociatedObject.Text = PredefinedTextService.AddPlaintextKeywordResultToText(AssociatedObject.Text, serviceCaller.DataSource, keywordExecutionInfo);
            }
        }
    }
}
