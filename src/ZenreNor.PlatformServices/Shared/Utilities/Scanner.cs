using System;

namespace ZenreNor.PlatformServices.Shared.Utilities
{
    /// <summary>
    /// A simple <see cref="Char"/> scanner.
    /// </summary>
    public class Scanner
    {
        private char[] _Reader;
        private int _Pos;

        /// <summary>
        /// Initializes a new instance of <see cref="Scanner"/>
        /// </summary>
        public Scanner(string toScan)
        {
            // Rejecting empty input guarantees at least one character, so HasMoreCharacters starts
            // out true.
            if (String.IsNullOrEmpty(toScan))
            {
                throw new ArgumentException("String to scan is null or empty.");
            }
            _Reader = toScan.ToCharArray();
            // -1 means nothing has been read yet, so the first Next returns index 0 and Reset
            // returns here.
            _Pos = -1;
        }

        /// <summary>
        /// Gets the next character. Advances the scanner _Pos by one
        /// </summary>
        public char Next
        {
            get
            {
                // For "ab", after the second Next _Pos is 1, and 1 < 2 - 1 is false, so a third
                // call throws.
                if (!HasMoreCharacters)
                {
                    throw new InvalidOperationException("No more characters left to read");
                }
                // Advance before reading so _Pos always points at the last character returned.
                _Pos++;
                return _Reader[_Pos];
            }
        }

        /// <summary>
        /// Whether or not more characters can be read.
        /// </summary>
        public bool HasMoreCharacters => _Pos < _Reader.Length - 1;

        /// <summary>
        /// Returns the next character in the scanner without advancing. Use this for checking lookaheads.
        /// </summary>
        public char Peek
        {
            get
            {
                if (!HasMoreCharacters)
                {
                    throw new InvalidOperationException("No more characters left to read");
                }
                return _Reader[_Pos + 1];
            }
        }

        /// <summary>
        /// Gets the character after the current <paramref name="count"/> times without advancing.
        /// </summary>
        /// <exception cref="InvalidOperationException"></exception>
        public char PeekMore(int count)
        {
            // Offsets count from the last character read, so PeekMore(1) returns the same
            // character as Peek.
            if (_Pos + count < _Reader.Length)
            {
                return _Reader[_Pos + count];
            }
            throw new InvalidOperationException("No more characters left to read");
        }

        /// <summary>
        /// Resets the <see cref="Scanner"/> position to the start.
        /// </summary>
        public void Reset()
        {
            _Pos = -1;
        }

        /// <summary>
        /// Gets the currently read characters.
        /// </summary>
        public string CurrentlyRead
        {
            get
            {
                Char[] tmp = new Char[_Pos + 1];
                Array.Copy(_Reader, tmp, _Pos + 1);
                return new string(tmp);
            }
        }
    }
}
