/*
 * Mobile implementation of the object helper contract, which lets the action framework read class
 * ids, recognize object and collection types, and rebuild objects from id streams. Class ids and
 * validity are read from HiXObjectReference, ExchangeObject, their collection forms and
 * IObjectModel. Stream parsing goes to MobileIdStreamer, while writing objects or collections to a
 * stream throws NotSupportedException. Instances come from Create, one per engine request.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.PlatformServices.Shared.Protocol;
using System;

namespace ZenreNor.MacAllan.Bridge
{
    internal sealed class MobileObjectHelperService : IObjectHelperService
    {
        #region Construction

        private MobileObjectHelperService()
        {
            //empty
        }

        #endregion

        #region IObjectHelperService Members

        public string CollectionToStream(object collectionToStream)
        {
            throw new NotSupportedException();
        }

        public object CreateVoidObject()
        {
            return new HiXObjectReference(string.Empty);
        }

        /// <summary>
        /// Checks run in a fixed order, and the first matching type supplies the class id. A value
        /// of none of these types, or null, gives null.
        /// </summary>
        public string GetClassId(object targetObject)
        {
            if (targetObject is HiXObjectReference objectReference)
            {
                return objectReference.ClassId;
            }

            if (targetObject is ExchangeObject exchangeObject)
            {
                return exchangeObject.ClassId;
            }

            if (targetObject is HiXCollectionReference collectionReference)
            {
                return collectionReference.ClassId;
            }

            if (targetObject is ExchangeCollection exchangeCollection)
            {
                return exchangeCollection.ClassId;
            }

            if (targetObject is IClassIdProvider classIdProvider)
            {
                return classIdProvider.ClassId;
            }

            return null;
        }

        public bool IsAssignableFromCollection(Type type)
        {
            return typeof(HiXCollectionReference).IsAssignableFrom(type) || typeof(ExchangeCollection).IsAssignableFrom(type);
        }

        public bool IsAssignableFromObject(Type type)
        {
            // IObjectModel types count as objects here but have no counterpart in
            // IsAssignableFromCollection.
            return typeof(HiXObjectReference).IsAssignableFrom(type) || typeof(ExchangeObject).IsAssignableFrom(type) || typeof(IObjectModel).IsAssignableFrom(type);
        }

        /// <summary>
        /// Only a known object type whose id is void is invalid. Values of any other type, null
        /// included, count as valid.
        /// </summary>
        public bool IsValidOrNewObject(object targetObject)
        {
            if (targetObject is HiXObjectReference objectReference)
            {
                return !objectReference.IsVoid;
            }

            if (targetObject is ExchangeObject exchangeObject)
            {
                return !exchangeObject.ObjectId.IsVoid;
            }

            if (targetObject is IObjectModel objectModel)
            {
                // A model with a null ObjectId counts as valid: null?.IsVoid gives null, ?? turns
                // it into false, and the negation returns true.
                return !(objectModel.ObjectId?.IsVoid ?? false);
            }

            return true;
        }

        public string ObjectToStream(object objectToStream)
        {
            throw new NotSupportedException();
        }

        public object StreamToCollection(string stream)
        {
            return MobileIdStreamer.ToCollectionReference(stream);
        }

        public object StreamToObject(string stream)
        {
            return MobileIdStreamer.ToObjectReference(stream);
        }

        public bool TryGetClassId(Type resultType, out string classId)
        {
            // Class ids of result types come from BelongsToLogicCache. Its return value and out
            // value are passed through.
            return BelongsToLogicCache.TryGetClassId(resultType, out classId);
        }

        #endregion

        #region Public API

        public static MobileObjectHelperService Create()
        {
            return new MobileObjectHelperService();
        }

        #endregion
    }
}
