namespace ZenreNor.Mobile.Modules.Consult.Utilities
{
    /// <summary>
    /// The rank of a node keyword in the search results; the numbering matters: a lower value ranks first.
    /// </summary>
    public enum NodeKeywordPriority
    {
        /// <summary>A code-driven node within the current category.</summary>
        CodeDrivenWithinCategory,

        /// <summary>A favourite node within the current category.</summary>
        FavoriteWithinCategory,

        /// <summary>A code-driven node.</summary>
        CodeDriven,

        /// <summary>A favourite node.</summary>
        Favorite,

        /// <summary>A node within the current category.</summary>
        WithinCategory,

        /// <summary>Any other node.</summary>
        Rest
    }
}
