/*
 * Replays the pending offline mutations of one class onto models that are already loaded, either a
 * whole collection or a single object. The mutation service is looked up on every use, and when it
 * is absent both public methods leave their input untouched. A Create mutation builds a new model
 * through the caller's converter and attaches the mutation to it. Update and Delete do not change
 * any fields here. They only attach the mutation to the matching existing model, through IMutable.
 * Any other mutation type throws NotSupportedException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Cache;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Core.Services
{
    internal sealed class ApplyMutationService : IApplyMutationService
    {
        /// <summary>
        /// Resolved on every access. It is null when no IOfflineMutationService is registered, or
        /// when the registered one does not implement IInternalOfflineMutationService.
        /// </summary>
        private IInternalOfflineMutationService MutationService
        {
            get { return ServiceLocator.Default.GetOptionalService<IOfflineMutationService>() as IInternalOfflineMutationService; }
        }

        /// <summary>
        /// Returns false only when no mutation service is available, and true otherwise, even when
        /// there were no mutations. Mutations are applied one at a time in the order returned, each
        /// awaited. A Create followed by an Update for the same subject therefore finds the model
        /// that was just added.
        /// </summary>
        public async Task<bool> TryApplyMutationsToCollectionAsync<TModel>(string classId, ICollection<TModel> target, Func<ExchangeObject, TModel> converter)
            where TModel : IObjectModel
        {
            if (MutationService == null)
                return false;

            var mutations = await MutationService.GetMutationsAsync(classId);

            // A null mutation list is treated as empty.
            foreach (var mutation in mutations ?? Enumerable.Empty<Mutation>())
            {
                await ApplyMutationToCollectionAsync(mutation, target, converter);
            }

            return true;
        }

        /// <summary>
        /// Returns the target unchanged when no mutation service is registered.
        /// </summary>
        public async Task<TModel> ApplyMutationsToObjectAsync<TModel>(string classId, TModel target, Func<ExchangeObject, TModel> converter)
            where TModel : IObjectModel
        {
            if (MutationService == null)
                return target;

            var mutations = await MutationService.GetMutationsAsync(classId);

            foreach(var mutation in mutations ?? Enumerable.Empty<Mutation>())
            {
                // A successful Create replaces target with a freshly built model, and later
                // mutations in the loop act on that new model.
                target = await ApplyMutationAsync(mutation, target, converter);
            }

            return target;
        }

        private async Task ApplyMutationToCollectionAsync<TModel>(Mutation mutation, ICollection<TModel> target, Func<ExchangeObject, TModel> converter)
            where TModel : IObjectModel
        {
            switch (mutation.Type)
            {
                case MutationType.Create:
                    {
                        var modelToAdd = await CreateObjectFromMutationAsync(mutation, converter);

                        if (modelToAdd != null)
                            target.Add(modelToAdd);
                    }
                    break;
                case MutationType.Update:
                case MutationType.Delete:
                    {
                        // A match needs SubjectIds to equal the model's ObjectIds element by
                        // element, in order. Models with no ObjectId or ids are skipped. When
                        // nothing matches, modelToMutate is default and the mutation is recorded
                        // nowhere.
                        var modelToMutate = target.FirstOrDefault(m => m.ObjectId?.ObjectIds != null && mutation.SubjectIds.SequenceEqual(m.ObjectId.ObjectIds));

                        // Update and Delete share this path: the mutation is only attached to the
                        // model through IMutable. Models that do not implement IMutable are left
                        // unchanged.
                        await ApplyDeleteMutationAsync<TModel>(mutation, modelToMutate);
                    }
                    break;
                default:
                    throw new NotSupportedException($"{nameof(MutationType)} {mutation.Type} is not supported");
            }
        }

        private async Task<TModel> ApplyMutationAsync<TModel>(Mutation mutation, TModel target, Func<ExchangeObject, TModel> converter)
            where TModel : IObjectModel
        {
            switch(mutation.Type)
            {
                case MutationType.Create:
                    {
                        var modelToAdd = await CreateObjectFromMutationAsync(mutation, converter);

                        // When creation failed and returned default, break falls through and the
                        // original target is returned.
                        if (modelToAdd != null)
                            return modelToAdd;
                    }
                    break;
                case MutationType.Update:
                case MutationType.Delete:
                    await ApplyDeleteMutationAsync<TModel>(mutation, target);
                    break;
                default:
                    throw new NotSupportedException($"{nameof(MutationType)} {mutation.Type} is not supported");
            }

            return target;
        }

        /// <summary>
        /// The new model's only data is a root object holding the subject's class and id key. The
        /// rest reaches the model through AddMutationAsync when it implements IMutable. Any
        /// exception while building, converting or attaching is logged as a warning when a log
        /// service exists, and then default(TModel) is returned. Callers treat that as nothing to
        /// add.
        /// </summary>
        private async Task<TModel> CreateObjectFromMutationAsync<TModel>(Mutation mutation, Func<ExchangeObject, TModel> converter)
            where TModel : IObjectModel
        {
            try
            {
                var creator = new ExchangeObjectCreator();
                var objKeyDiary = creator.CreateObjectKey(new HiXObjectReference(mutation.SubjectClassId, mutation.SubjectId));
                var rootDiary = creator.CreateRootObject(objKeyDiary);

                var modelToAdd = converter(rootDiary);

                if (modelToAdd is IMutable mutable)
                    await mutable.AddMutationAsync(mutation);

                return modelToAdd;
            }
            catch (Exception e)
            {
                var logger = ServiceLocator.Default.GetOptionalService<ILogService>();
                logger?.LogWarning($"Failed to add mutation: {e}");
            }

            return default(TModel);
        }

        private async Task ApplyDeleteMutationAsync<TModel>(Mutation mutation, TModel target) where TModel : IObjectModel
        {
            if (target is IMutable mutable)
                await mutable.AddMutationAsync(mutation);
        }
    }
}
