/*
 * Extension methods that turn exchange data into HiX references. A collection becomes a
 * HiXCollectionReference carrying its ClassId and one object reference per item. An exchange
 * object or an object model becomes the reference given by its ObjectId.
 */
using System.Linq;

using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Core.Data.Has
{
    internal static class HASExtensions
    {
        public static HiXCollectionReference ToHiXCollectionReference(this ExchangeCollection coll)
        {
            var reference = new HiXCollectionReference(coll.ClassId);
            // Items are added in the collection's enumeration order; an empty collection yields a
            // reference with the class id and no items.
            reference.AddRange(coll.Select(ToHiXObjectReference));
            return reference;
        }

        public static HiXObjectReference ToHiXObjectReference(this ExchangeObject obj) => obj.ObjectId;
        public static HiXObjectReference ToHiXObjectReference(this IObjectModel obj) => obj.ObjectId;
    }
}
