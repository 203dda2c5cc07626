/*
 * Internal store of offline mutations. It adds mutations from a mutation source or one at a time,
 * reads them by class id, deletes them by upload id or clears them all, and encrypts or decrypts
 * single field values.
 */
using ZenreNor.Mobile.Core.Data.Cache;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Core.Services.Interface
{
    internal interface IInternalOfflineMutationService
    {
        Task AddMutationsAsync(ISupportsMutation source, int? id);

        Task AddMutationAsync(Mutation mutation);

        Task ClearMutationsAsync();

        Task<IEnumerable<Mutation>> GetMutationsAsync(string classId);

        Task DeleteMutationsAsync(int? uploadId);

        Task<string> EncryptFieldValueAsync(object fieldValue);

        Task<object> DecryptFieldValueAsync(string encryptedValue, Type targetType);
    }
}
