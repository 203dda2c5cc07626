/*
 * Highlights the words of a search term inside a label's text by building a formatted string of
 * spans. When Text or SearchTerm changes, both are lowercased, and the term is split on spaces
 * into distinct words ordered longest first. Every occurrence of each word becomes a highlighted
 * range. Sorted ranges that overlap are merged, and the gaps before, between and after them are
 * filled with plain ranges. Each range then becomes one span; if no word matches, the unformatted
 * text is shown instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ZenreNor.Mobile.Core.XF.Presentation.HighlightRange;

using Xamarin.Forms;

namespace ZenreNor.Mobile.Core.XF.Presentation.Behaviors
{
	/// <summary>
	///     A <see cref="HighlightLabelBehavior" /> set on a <see cref="Label" /> <see cref="View"/>.
	///     Used to change the text with different colors.
	/// </summary>
	public class HighlightLabelBehavior : BehaviorBase<Label>
	{
		#region Public Properties

		/// <summary>
		///     <see cref="BindableProperty"/> for use in XAML.
		/// </summary>
		public static readonly BindableProperty TextProperty = BindableProperty.Create(
			nameof(Text),
			typeof(string),
			typeof(HighlightLabelBehavior),
			default(string),
			BindingMode.OneWay,
			propertyChanged: (b, o, n) => ((HighlightLabelBehavior) b).OnBehaviorPropertyChanged());

		/// <summary>
		///     Gets or sets the <see cref="TextProperty" />.
		/// </summary>
		/// <value>The value of <see cref="TextProperty" />.</value>
		public string Text
		{
			get => (string) GetValue(TextProperty);
			set => SetValue(TextProperty, value);
		}

		/// <summary>
		///     <see cref="BindableProperty"/> for use in XAML.
		/// </summary>
		public static readonly BindableProperty SearchTermProperty = BindableProperty.Create(
			nameof(SearchTerm),
			typeof(string),
			typeof(HighlightLabelBehavior),
			default(string),
			BindingMode.OneWay,
			propertyChanged: (b, o, n) => ((HighlightLabelBehavior) b).OnBehaviorPropertyChanged());

		/// <summary>
		///     Gets or sets the <see cref="SearchTermProperty" />.
		/// </summary>
		/// <value>The value of <see cref="SearchTermProperty" />.</value>
		public string SearchTerm
		{
			get => (string) GetValue(SearchTermProperty);
			set => SetValue(SearchTermProperty, value);
		}

		#endregion

		#region Event handlers

		/// <summary>
		///     EventHandler for <see cref="SearchTermProperty" /> and <see cref="TextProperty" /> that will process the behavior
		///     if both are set.
		/// </summary>
		private void OnBehaviorPropertyChanged()
		{
			// Both property callbacks land here, so nothing changes on the label while the
			// behavior is detached or Text is null.
			if (AssociatedObject == null || Text == null)
			{
				return;
			}

			// A null or empty term shows the whole text without highlighting, assigned through
			// FormattedText.
			if (string.IsNullOrEmpty(SearchTerm))
			{
				AssociatedObject.FormattedText = Text;
				return;
			}

			HighLightText(Text, SearchTerm);
		}

		private void HighLightText(string text, string searchTerm)
		{
			// Matching ignores case because both sides are lowercased, while the spans later take
			// their text from the original string so the display keeps its casing.
			string formattedSearchTerm = searchTerm.Trim().ToLower();

			string lowerCaseText = text.ToLower();

			var formattedSearchTermSplitted = SplitAndOrderSearchTerm(formattedSearchTerm);

			List<Range> ranges = DetermineRanges(lowerCaseText, formattedSearchTermSplitted);

			// A null result means no word was found, including a term made only of spaces, which
			// trims to nothing and splits into an empty list.
			if (ranges != null)
			{
				AddSpanRangesToText(text, ranges);
				return;
			}

			AssociatedObject.Text = text;
		}

		/// <summary>
		/// For example "  Ab ab cde " is trimmed and lowercased to "ab ab cde" and yields ["cde",
		/// "ab"]; duplicates are removed and longer words come first.
		/// </summary>
		private List<string> SplitAndOrderSearchTerm(string formattedSearchTerm)
		{
			return formattedSearchTerm.Split(new[] {" "}, StringSplitOptions.RemoveEmptyEntries)
			                          .Distinct()
			                          .OrderByDescending(term => term.Length)
			                          .ToList();
		}

		private List<Range> DetermineRanges(string text, List<string> searchTermSplitted)
		{
			List<Range> searchTermRanges = DetermineRangesForSearchTerm(text, searchTermSplitted);

			// Null rather than an empty list tells the caller to fall back to plain text.
			if (searchTermRanges.Count == 0)
			{
				return null;
			}

			// Gap ranges cover the text that is not highlighted, so every character ends up in
			// exactly one span.
			List<Range> negativeSpaceRanges = DetermineNegativeSpaceRanges(text, searchTermRanges);

			var allRanges = new List<Range>();
			allRanges.AddRange(searchTermRanges);
			allRanges.AddRange(negativeSpaceRanges);

			// Highlight and gap ranges are interleaved by start index so spans are built in
			// reading order.
			return allRanges.OrderBy(range => range.BeginIndex)
			                .ToList();
		}

		private List<Range> DetermineNegativeSpaceRanges(
			string text,
			List<Range> searchTermRanges)
		{
			var negativeSpaceRanges = new List<Range>();
			int currentIndex = 0;

			// A highlight at index 0 has no text before it, so only currentIndex moves; otherwise
			// a plain range runs from currentIndex up to the highlight's start.
			foreach (Range range in searchTermRanges)
			{
				if (range.BeginIndex == 0)
				{
					currentIndex = range.EndIndex;
					continue;
				}

				var negativeSpaceRange = new Range
				{
					BeginIndex = currentIndex,
					Length = range.BeginIndex - currentIndex,
					DoHighlight = false
				};

				negativeSpaceRanges.Add(negativeSpaceRange);
				currentIndex = range.EndIndex;
			}

			// Text after the last highlight needs its own plain range, since the loop only adds
			// gaps before highlights.
			Range closingRange = DetermineClosingRange(text, searchTermRanges, currentIndex);

			if (closingRange != null)
			{
				negativeSpaceRanges.Add(closingRange);
			}

			return negativeSpaceRanges;
		}

		private Range DetermineClosingRange(
			string text,
			List<Range> searchTermRanges,
			int currentIndex)
		{
			// The trailing length is measured from the last highlight's EndIndex; it is zero when
			// that highlight ends the text, and then no closing range is made.
			int lastIndex = searchTermRanges.Last()
			                                .EndIndex;

			int length = text
			             .Substring(lastIndex)
			             .Length;

			if (length == 0)
			{
				return null;
			}

			return new Range
			{
				BeginIndex = currentIndex,
				Length = length,
				DoHighlight = false
			};
		}

		private List<Range> DetermineRangesForSearchTerm(
			string text,
			List<string> searchTermsSplitted)
		{
			var searchTermRanges = new List<Range>();

			foreach (string searchTerm in searchTermsSplitted)
			{
				var rangesForTerm = new List<Range>();
				const int start = 0;

				int currentIndex = start;

				// Each match moves currentIndex to the end of that match, so occurrences of one
				// word never overlap; different words can still overlap and are merged afterwards.
				while (CurrentIndexIsNotEqualToEndOfText(text, currentIndex) &&
				       SearchTermExistsInTextFromIndex(text, searchTerm, currentIndex))
				{
					int searchTermIndex = text.IndexOf(searchTerm, currentIndex);

					var range = new Range
					{
						BeginIndex = searchTermIndex,
						Length = searchTerm.Length,
						DoHighlight = true
					};

					rangesForTerm.Add(range);
					currentIndex = range.EndIndex;
				}

				searchTermRanges.AddRange(rangesForTerm);
			}

			// Ranges are grouped by word at this point, and the merge step only compares
			// neighbours, so they must be sorted by start first.
			IOrderedEnumerable<Range> orderedRanges = searchTermRanges.OrderBy(range => range.BeginIndex);

			return ReplaceOverlappingSearchTermRanges(orderedRanges)
				.ToList();
		}

		private bool SearchTermExistsInTextFromIndex(string text, string searchTerm, int index)
		{
			return text.IndexOf(searchTerm, index) != -1;
		}

		private bool CurrentIndexIsNotEqualToEndOfText(string text, int index)
		{
			return index < text.Length;
		}

		/// <summary>
		///     Create one range of the two overlapping ranges.
		/// </summary>
		private IEnumerable<Range> ReplaceOverlappingSearchTermRanges(
			IEnumerable<Range> searchTermRanges)
		{
			// Keeps a running range and folds each following overlapping range into it through
			// MergeWith; a non-overlapping range emits the running one and replaces it. Empty
			// input yields nothing, and the last running range is emitted after the loop.
			using (IEnumerator<Range> enumerator = searchTermRanges.GetEnumerator())
			{
				if (!enumerator.MoveNext())
				{
					yield break;
				}

				Range mergedRange = enumerator.Current;

				while (enumerator.MoveNext())
				{
					Range nextRange = enumerator.Current;

					if (!mergedRange.RangeOverlaps(nextRange))
					{
						yield return mergedRange;
						mergedRange = nextRange;
					}
					else

					{
						mergedRange = mergedRange.MergeWith(nextRange);
					}
				}

				yield return mergedRange;
			}
		}

		/// <summary>
		/// One span per range, in order, each taking its text from the original-case string.
		/// </summary>
		private void AddSpanRangesToText(string text, List<Range> ranges)
		{
			var formattedText = new FormattedString();

			foreach (var range in ranges)
			{
				var span = new Span
				{
					Text = GetTextForRange(text, range)
				};

				if (range.DoHighlight)
				{
					// On UWP highlighted spans also get a fixed text color, bold, and the label's
					// font family and size; on every platform they get a fixed background color.
					if (Device.RuntimePlatform.Equals("UWP"))
					{
						span.TextColor = Color.FromHex("#F57913");
						span.FontAttributes = FontAttributes.Bold;
						span.FontFamily = AssociatedObject.FontFamily;
						span.FontSize = AssociatedObject.FontSize;
					}

					span.BackgroundColor = Color.FromHex("#FFE780");
				}

				formattedText.Spans.Add(span);
			}

			// The label is aligned to the top before the formatted text is assigned.
			AssociatedObject.VerticalTextAlignment = TextAlignment.Start;
			AssociatedObject.FormattedText = formattedText;
		}

		private string GetTextForRange(string text, Range range)
		{
			return text.Substring(range.BeginIndex, range.Length);
		}

		#endregion
	}
}
