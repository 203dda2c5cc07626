/*
 * Collects field changes for one object and later turns each one into an Update mutation.
 * MutateField records a path, exchange type and raw value. CreateMutationsAsync then encrypts each
 * value through the offline mutation service and stamps every row with the builder's shared
 * timestamp. The create builder calls this to produce its field rows.
 */
namespace ZenreNor.Mobile.Core.Data.Cache
{
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using PlatformServices.Shared.Protocol;
    using Services.Interface;

    internal class UpdateMutationBuilder : MutationBuilder, IUpdateMutationBuilder
    {
        private readonly Dictionary<string, TypedFieldValue> _mutatedFields = new Dictionary<string, TypedFieldValue>();

        public UpdateMutationBuilder(string classId, string[] ids)
            : base(classId, ids)
        {
        }

        public void MutateField(string fieldPath, ExchangeFieldValueType fieldType, object value)
        {
            lock (_mutatedFields)
            {
                // Dictionary.Add throws ArgumentException when the same field path is mutated
                // twice on one builder, rather than overwriting it.
                _mutatedFields.Add(fieldPath, new TypedFieldValue(fieldType, value));
            }
        }

        protected override async Task<List<Mutation>> CreateMutationsAsync()
        {
            // The public service is cast to the internal interface to reach encryption. An
            // implementation lacking it would throw InvalidCastException here.
            var mutationService = (IInternalOfflineMutationService)ServiceLocator.Default.GetService<IOfflineMutationService>();

            var mutations = new List<Mutation>();
            foreach (var field in _mutatedFields)
            {
                // Each value is encrypted and awaited one field at a time. FieldValueType stays
                // null for a null value, otherwise it holds the assembly-qualified name later used
                // to deserialize.
                mutations.Add(new Mutation
                    {
                        Type = MutationType.Update,
                        SubjectClassId = ClassId,
                        SubjectIds = Ids,
                        FieldPath = field.Key,
                        FieldType = field.Value.FieldType,
                        FieldValueType = field.Value.FieldValue?.GetType().AssemblyQualifiedName,
                        EncryptedFieldValue = await mutationService.EncryptFieldValueAsync(field.Value.FieldValue),
                        Timestamp = Timestamp
                    });
            }

            return mutations;
        }

        private class TypedFieldValue
        {
            public TypedFieldValue(ExchangeFieldValueType fieldType, object fieldValue)
            {
                FieldType = fieldType;
                FieldValue = fieldValue;
            }

            public ExchangeFieldValueType FieldType { get; private set; }

            public object FieldValue { get; private set; }
        }
    }
}
