using System.Collections.Generic;
using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.DDR.Publics.Models
{
    /// <summary>
    /// A questionnaire definition with its top-level tree items.
    /// </summary>
    public interface IQuestionnaire : IObjectModel
    {
	    IEnumerable<ITreelayItem> Items { get; }
        string Name { get; }

        /// <summary>
        /// Gets the field with the given name.
        /// </summary>
        IObjectModelField this[string fieldName] { get; }
    }
}
