/*
 * Marks a class with a single, non-inherited class id name. The constructor rejects null, empty or
 * whitespace-only names with an ArgumentException, so Name is never blank.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace ZenreNor.Mobile.Core.Data
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public class ClassIdAttribute : Attribute
    {
        public string Name { get; }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "False positive, is checked.")]
        public ClassIdAttribute(string name)
        {
            if (string.IsNullOrWhiteSpace(name))
            {
                throw new ArgumentException($"'{nameof(name)}' cannot be null or whitespace.", nameof(name));
            }

            Name = name;
        }
    }
}
