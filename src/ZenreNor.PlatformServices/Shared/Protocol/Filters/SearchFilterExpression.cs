#region

using System;
using System.Runtime.Serialization;

#endregion

namespace ZenreNor.PlatformServices.Shared.Protocol.Filters
{
    /// <summary>Represents a filter text expression.</summary>
    [DataContract(Namespace = "http://schemas.zenrenor.example/platformservices/datacontract")]
    [Serializable]
    public sealed class SearchFilterExpression : FilterOption
    {
        /// <summary>Not allowed on the client.</summary>
        private SearchFilterExpression() : base() {}
        
        /// <summary>Initializes an expression that will find approximated matches.</summary>
        /// <param name="text">The text to filter by</param>
        public SearchFilterExpression(string text) : this(text, false) { }

        /// <summary>Initializes a new instance of the <see cref="SearchFilterExpression"/> class.</summary>
        /// <param name="text">The text to filter by</param>
        /// <param name="findExact">Indicates if the search should find exact matches.</param>
        public SearchFilterExpression(string text, bool findExact)
        {
            // Only null and empty text are rejected; whitespace-only text such as " " passes.
            if (string.IsNullOrEmpty(text)) throw new ArgumentException(nameof(text));

            Text = text;
            // False, which the one-argument constructor passes, asks for approximate matches.
            FindExact = findExact;
        }

        /// <summary>Gets the text to search matching identities by.</summary>
        [DataMember]
        public string Text { get; private set; }

        /// <summary>Gets a boolean indicating whether exact matches should be returned.</summary>
        [DataMember]
        public bool FindExact { get; private set; }
    }
}
