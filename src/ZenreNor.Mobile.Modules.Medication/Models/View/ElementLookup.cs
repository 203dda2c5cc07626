/*
 * Lookup entry of an element: a selectable object plus its description. Equality depends only on
 * the wrapped object.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Medication.Models.View
{
    public class ElementLookup : ObjectModel
    {
        public ElementLookup(ExchangeObject dataSource)
            : base(dataSource)
        {
        }

        public ObjectModel Object => base[ExchangeObjectNames.Object].ValueAs<ObjectModel>();

        public string Description => base[ExchangeObjectNames.Description].ValueAs<string>();

        /// <summary>
        /// Two entries are equal when their wrapped objects are equal. Any non-ElementLookup
        /// argument compares as false.
        /// </summary>
        public override bool Equals(object obj)
        {
            var lookUpObject = obj as ElementLookup;
            if (lookUpObject == null)
                return false;
            return lookUpObject.Object.Equals(Object);
        }
    }
}
