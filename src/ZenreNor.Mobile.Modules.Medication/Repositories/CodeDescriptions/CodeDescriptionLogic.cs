/*
 * Stores code descriptions keyed by their code string, matched case-insensitively, and exposes
 * them as a read-only lookup and enumerable. Derived lists fill it through Add, as the shown list
 * does in its constructor.
 */
namespace ZenreNor.Mobile.Modules.Medication.Repositories.CodeDescriptions
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using ZenreNor.Mobile.Core;
    using ZenreNor.Mobile.Core.Services.Interface;

    internal abstract class CodeDescriptionLogic : IEnumerable<CodeDescriptionObjectModel>
    {
        /// <summary>
        /// Ordinal ignore-case: "n" and "N" find the same entry.
        /// </summary>
        private readonly Dictionary<string, CodeDescriptionObjectModel> _dictionary =
            new Dictionary<string, CodeDescriptionObjectModel>(
                StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Looked up through the service locator on each access.
        /// </summary>
        protected IResourceService ResourceService => ServiceLocator.Default.GetService<IResourceService>();

        protected void Add(CodeDescriptionObjectModel codeDescription)
        {
            // A non-string code throws on the cast; a duplicate code, even one differing only in
            // case, throws ArgumentException from Add.
            var id = (string) codeDescription.Code.Value;
            _dictionary.Add(id, codeDescription);
        }

        public IEnumerator<CodeDescriptionObjectModel> GetEnumerator()
        {
            return _dictionary.Values.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return _dictionary.Values.GetEnumerator();
        }

        /// <summary>
        /// Throws KeyNotFoundException for an unknown code; TryGetValue avoids that.
        /// </summary>
        public CodeDescriptionObjectModel this[string key] => _dictionary[key];

        public int Count => _dictionary.Count;

        public IEnumerable<string> Keys => _dictionary.Keys;

        public IEnumerable<CodeDescriptionObjectModel> Values => _dictionary.Values;

        public bool ContainsKey(string key)
        {
            return _dictionary.ContainsKey(key);
        }

        public bool TryGetValue(string key, out CodeDescriptionObjectModel value)
        {
            return _dictionary.TryGetValue(key, out value);
        }
    }
}
