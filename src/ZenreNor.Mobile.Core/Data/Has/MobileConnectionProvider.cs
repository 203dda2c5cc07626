/*
 * MobileConnectionProvider wraps another connection provider. It passes the provider id, router
 * URI and synchronous actions straight through, but sends asynchronous actions through an
 * ICallStrategy taken from the service locator, such as reading directly or through a cache.
 * PostValuesWriter turns an ObjectModel into PostValues that carry the model's class id and one
 * field for each available field, mapping each exchange field type to the post-value type with the
 * same name.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data.Cache;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.PlatformServices.Client.Connectivity;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Core.Data.Has
{
    internal sealed class MobileConnectionProvider : ClientActionHelperConnectionProvider
    {
        private readonly ClientActionHelperConnectionProvider _provider;
        /// <summary>
        /// The strategy is resolved lazily, on the first asynchronous call rather than at
        /// construction, and each wrapper then keeps reusing that one instance.
        /// </summary>
        private readonly Lazy<ICallStrategy> _callStrategy = new Lazy<ICallStrategy>(ServiceLocator.Default.GetService<ICallStrategy>);

        public MobileConnectionProvider(ClientActionHelperConnectionProvider provider)
        {
            // A null provider is rejected up front because every member of this wrapper delegates
            // to it.
            _provider = provider ?? throw new ArgumentNullException(nameof(provider));
        }

        public override string ProviderId => _provider.ProviderId;
        public override Uri RouterUri => _provider.RouterUri;

        public override object ExecuteAction(ActionInfoContext context)
        {
            // The synchronous path never goes through the call strategy, so no strategy behaviour
            // applies to these calls.
            return _provider.ExecuteAction(context);
        }

        public override Task<object> ExecuteActionAsync(ActionInfoContext context)
        {
            // The strategy gets the inner provider, not this wrapper, so a strategy that calls
            // provider.ExecuteActionAsync reaches the wrapped provider directly instead of coming
            // back here.
            return _callStrategy.Value.ExecuteAsync(_provider, context);
        }
    }

    internal sealed class PostValuesWriter : DataWriter<PostValues>
    {
        public override PostValues CreateResult(ObjectModel model)
        {
            if (model == null)
            {
                throw new ArgumentNullException(nameof(model));
            }

            // The result is keyed by the class id from the model's ObjectId, and a null model was
            // already rejected above.
            var postValues = new PostValues(model.ObjectId.ClassId, PostValuesMode.ReceiveOwnValues);

            // Each field returned becomes one PostValueField, in enumeration order, with its name
            // and value copied unchanged.
            foreach (IObjectModelField field in model.GetAvailableFields(true))
            {
                // If any field has an unmapped type, the exception escapes and the whole
                // conversion fails with no partial result.
                PostValueFieldType fieldType = ConvertFieldTypeToPostValueFieldType(field.FieldType);
                var postValueField1 = new PostValueField(field.FieldName, fieldType, field.Value);
                postValues.Fields.Add(postValueField1);
            }

            return postValues;
        }

        /// <summary>
        /// The mapping is one to one by member name; for example ExchangeFieldValueType.Memo
        /// becomes PostValueFieldType.Memo.
        /// </summary>
        private PostValueFieldType ConvertFieldTypeToPostValueFieldType(ExchangeFieldValueType type)
        {
            switch (type)
            {
                case ExchangeFieldValueType.Complex:
                    return PostValueFieldType.Complex;
                case ExchangeFieldValueType.Boolean:
                    return PostValueFieldType.Boolean;
                case ExchangeFieldValueType.ByteArray:
                    return PostValueFieldType.ByteArray;
                case ExchangeFieldValueType.DateTime:
                    return PostValueFieldType.DateTime;
                case ExchangeFieldValueType.Object:
                    return PostValueFieldType.Object;
                case ExchangeFieldValueType.Sentences:
                    return PostValueFieldType.Sentences;
                case ExchangeFieldValueType.NonLocalSentences:
                    return PostValueFieldType.NonLocalSentences;
                case ExchangeFieldValueType.Number:
                    return PostValueFieldType.Number;
                case ExchangeFieldValueType.Values:
                    return PostValueFieldType.Values;
                case ExchangeFieldValueType.NonLocalValues:
                    return PostValueFieldType.NonLocalValues;
                case ExchangeFieldValueType.Empty:
                    return PostValueFieldType.Empty;
                case ExchangeFieldValueType.String:
                    return PostValueFieldType.String;
                case ExchangeFieldValueType.Volume:
                    return PostValueFieldType.Volume;
                case ExchangeFieldValueType.URI:
                    return PostValueFieldType.URI;
                case ExchangeFieldValueType.DateTimeMask:
                    return PostValueFieldType.DateTimeMask;
                case ExchangeFieldValueType.Flow:
                    return PostValueFieldType.Flow;
                case ExchangeFieldValueType.Time:
                    return PostValueFieldType.Time;
                case ExchangeFieldValueType.Duration:
                    return PostValueFieldType.Duration;
                case ExchangeFieldValueType.Memo:
                    return PostValueFieldType.Memo;
                // Any enum value not listed above throws, including values added to
                // ExchangeFieldValueType later.
                default:
                    throw new NotSupportedException($"Field type {type} is not supported");
            }
        }
    }
}
