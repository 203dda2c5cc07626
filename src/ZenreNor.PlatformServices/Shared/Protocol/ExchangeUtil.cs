namespace ZenreNor.PlatformServices.Shared.Protocol
{
    using System;

    /// <summary>
    /// Maps the value kinds of exchange fields and post values to the CLR type their Value holds,
    /// so a serializer can read a Value that is declared as object.
    /// </summary>
    public static class ExchangeUtil
    {
        /// <summary>
        /// Returns the CLR type of an exchange field value of the given kind; with
        /// <paramref name="nullable"/> value types are returned as their nullable form, since a
        /// Value may be null for every kind. Unknown kinds give null.
        /// </summary>
        public static Type MapExchangeFieldValueType(ExchangeFieldValueType valueType, bool nullable)
        {
            switch (valueType)
            {
                case ExchangeFieldValueType.Integer:
                    return ValueType(typeof(int), nullable);
                case ExchangeFieldValueType.Integer64:
                    return ValueType(typeof(long), nullable);
                case ExchangeFieldValueType.Boolean:
                    return ValueType(typeof(bool), nullable);
                case ExchangeFieldValueType.Float:
                case ExchangeFieldValueType.Currency:
                    return ValueType(typeof(double), nullable);
                case ExchangeFieldValueType.DateTime:
                case ExchangeFieldValueType.Date:
                case ExchangeFieldValueType.Time:
                    return ValueType(typeof(DateTime), nullable);
                case ExchangeFieldValueType.String:
                case ExchangeFieldValueType.Memo:
                case ExchangeFieldValueType.ImageUrl:
                case ExchangeFieldValueType.Url:
                case ExchangeFieldValueType.AudioUrl:
                case ExchangeFieldValueType.VideoUrl:
                    return typeof(string);
                case ExchangeFieldValueType.Blob:
                    return typeof(byte[]);
                case ExchangeFieldValueType.Image:
                    return typeof(HiXImageValue);
                case ExchangeFieldValueType.Object:
                    return typeof(ExchangeObject);
                case ExchangeFieldValueType.Collection:
                    return typeof(ExchangeCollection);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Returns the CLR type of a post value of the given kind; with <paramref name="nullable"/>
        /// value types are returned as their nullable form, since a Value may be null for every
        /// kind. Unknown kinds give null.
        /// </summary>
        public static Type MapPostValueFieldType(PostValueFieldType valueType, bool nullable)
        {
            switch (valueType)
            {
                case PostValueFieldType.Integer:
                    return ValueType(typeof(int), nullable);
                case PostValueFieldType.Integer64:
                    return ValueType(typeof(long), nullable);
                case PostValueFieldType.Boolean:
                    return ValueType(typeof(bool), nullable);
                case PostValueFieldType.Float:
                case PostValueFieldType.Currency:
                    return ValueType(typeof(double), nullable);
                case PostValueFieldType.DateTime:
                case PostValueFieldType.Date:
                case PostValueFieldType.Time:
                    return ValueType(typeof(DateTime), nullable);
                case PostValueFieldType.String:
                case PostValueFieldType.Memo:
                case PostValueFieldType.ObjectMemo:
                case PostValueFieldType.ImageUrl:
                case PostValueFieldType.Url:
                case PostValueFieldType.AudioUrl:
                case PostValueFieldType.VideoUrl:
                    return typeof(string);
                case PostValueFieldType.Blob:
                    return typeof(byte[]);
                case PostValueFieldType.ImageKey:
                    return typeof(HiXImageKey);
                case PostValueFieldType.Object:
                    return typeof(PostValues);
                case PostValueFieldType.Collection:
                    return typeof(PostValuesCollection);
                case PostValueFieldType.ObjectId:
                    return typeof(HiXObjectReference);
                case PostValueFieldType.CollectionReference:
                    return typeof(HiXCollectionReference);
                default:
                    return null;
            }
        }

        private static Type ValueType(Type type, bool nullable)
        {
            return nullable ? typeof(Nullable<>).MakeGenericType(type) : type;
        }
    }
}
