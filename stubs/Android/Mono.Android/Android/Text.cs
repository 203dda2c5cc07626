// Stand-in for Android.Text of Mono.Android (styled text, input types and filters, key listeners, spans).
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Graphics;
using Android.Runtime;
using Java.Lang;

namespace Android.Text
{
    /// <summary>
    /// Text utilities.
    /// </summary>
    public static class TextUtils
    {
        /// <summary>
        /// Where long text is cut.
        /// </summary>
        public enum TruncateAt
        {
            None = 0,
            Start = 1,
            Middle = 2,
            End = 3,
            Marquee = 4,
        }
    }

    /// <summary>
    /// The kind of text a field takes.
    /// </summary>
    [Flags]
    public enum InputTypes
    {
        Null = 0,
        ClassText = 1,
        ClassNumber = 2,
        MaskClass = 15,
        MaskVariation = 4080,
        TextVariationPassword = 128,
        TextVariationVisiblePassword = 144,
    }

    /// <summary>
    /// How a span extends when text is inserted at its ends.
    /// </summary>
    [Flags]
    public enum SpanTypes
    {
        InclusiveExclusive = 17,
        ExclusiveExclusive = 33,
    }

    /// <summary>
    /// Text with spans (styles over ranges).
    /// </summary>
    public class SpannableString : Java.Lang.Object, ICharSequence
    {
        private readonly string _text;
        private readonly List<(Java.Lang.Object What, int Start, int End)> _spans = new List<(Java.Lang.Object, int, int)>();

        /// <summary>For a text.</summary>
        public SpannableString(string source)
        {
            _text = source ?? string.Empty;
        }

        /// <summary>The number of chars.</summary>
        public int Length() => _text.Length;

        /// <summary>Styles a range.</summary>
        public void SetSpan(Java.Lang.Object what, int start, int end, SpanTypes flags)
        {
            if (start < 0 || end > _text.Length || start > end)
            {
                throw new IndexOutOfRangeException($"setSpan ({start} ... {end}) ends beyond length {_text.Length}");
            }

            _spans.Add((what, start, end));
        }

        public override string ToString() => _text;
    }

    /// <summary>
    /// Decides what text a change keeps.
    /// </summary>
    public interface IInputFilter : IJavaObject
    {
        /// <summary>
        /// The text to put in place of dest[dstart..dend] instead of source[start..end], or null to keep it.
        /// </summary>
        string Filter(string source, int start, int end, string dest, int dstart, int dend);
    }

    /// <summary>
    /// Keeps text to a maximum length.
    /// </summary>
    public sealed class InputFilterLengthFilter : Java.Lang.Object, IInputFilter
    {
        private readonly int _max;

        /// <summary>For a maximum length.</summary>
        public InputFilterLengthFilter(int max)
        {
            _max = max;
        }

        /// <inheritdoc />
        public string Filter(string source, int start, int end, string dest, int dstart, int dend)
        {
            var keep = _max - (dest.Length - (dend - dstart));
            if (keep <= 0)
            {
                return string.Empty;
            }

            return keep >= end - start ? null : source.Substring(start, keep);
        }
    }

    /// <summary>
    /// A change of a text view's text.
    /// </summary>
    public sealed class TextChangedEventArgs : EventArgs
    {
        internal TextChangedEventArgs(string text)
        {
            Text = text;
        }

        /// <summary>The new text.</summary>
        public IEnumerable<char> Text { get; }
    }
}

namespace Android.Text.Method
{
    /// <summary>
    /// Turns key presses into text.
    /// </summary>
    public interface IKeyListener : IJavaObject
    {
        /// <summary>The kind of text typed.</summary>
        InputTypes InputType { get; }
    }

    /// <summary>
    /// Takes only the given characters.
    /// </summary>
    public sealed class DigitsKeyListener : Java.Lang.Object, IKeyListener
    {
        private DigitsKeyListener(string accepted)
        {
            Accepted = accepted;
        }

        /// <summary>The characters taken.</summary>
        public string Accepted { get; }

        /// <inheritdoc />
        public InputTypes InputType => InputTypes.ClassNumber;

        /// <summary>The listener for the characters.</summary>
        public static DigitsKeyListener GetInstance(string accepted) => new DigitsKeyListener(accepted);
    }
}

namespace Android.Text.Style
{
    /// <summary>
    /// Colors the text of a span.
    /// </summary>
    public sealed class ForegroundColorSpan : Java.Lang.Object
    {
        /// <summary>For a color.</summary>
        public ForegroundColorSpan(Color color)
        {
            ForegroundColor = color;
        }

        /// <summary>The color.</summary>
        public Color ForegroundColor { get; }
    }
}
