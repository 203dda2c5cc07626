using ZenreNor.Mobile.Core.Data;
using ZenreNor.PlatformServices.Shared.Protocol;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Core.Services.Interface
{
    /// <summary>
    /// Both methods select persisted mutations by class ID, so a class ID with no mutations applies
    /// nothing. In that case the collection method returns true and the object method returns the
    /// target as given. The converter is a required parameter even though it is only needed for
    /// creations and insertions. Any failure leaves the target untouched, because changes are
    /// applied only when every mutation succeeds. Callers therefore never see a partial update. For
    /// the object method, the changes are made on a clone, so callers must use the returned model
    /// rather than the one they passed in.
    /// </summary>
    public interface IApplyMutationService
    {
        /// <summary>
        /// Attempts to apply any persisted mutations for the provided class ID to the target
        /// collection of object models.
        /// </summary>
        /// <param name="classId">
        /// The class identifier of the mutated collection. Only mutations with this particular class ID will
        /// be applied to the target collection.
        /// </param>
        /// <param name="target">
        /// The target collection of object models. When mutations have been applied this target collection will
        /// be changed accordingly.
        /// </param>
        /// <param name="converter">
        /// Required in order to apply any mutations involving object creations or element insertions. This delegate
        /// converts an exchange object into an object model which is then used to construct an object that can be
        /// added to the target collection.
        /// </param>
        /// <returns>
        /// A boolean determining success of applying the mutations. If there are no mutations for the provided
        /// class ID then the operation will be aborted and return true immediately. Otherwise all mutations are
        /// attempted to be applied. Should any exception occur while applying the mutations then a value of false
        /// will be returned.
        /// </returns>
        /// <remarks>
        /// Note: The target collection will only be mutated if all mutations are successfully applied.
        ///       This operation is atomic.
        /// </remarks>
        Task<bool> TryApplyMutationsToCollectionAsync<TModel>(string classId, ICollection<TModel> target, Func<ExchangeObject, TModel> converter) where TModel : IObjectModel;

        /// <summary>
        /// Attempts to apply any persisted mutations for the provided class ID to the target
        /// object model.
        /// </summary>
        /// <param name="classId">
        /// The class identifier of the mutated object. Only mutations with this particular class ID will
        /// be applied to the target object model.
        /// </param>
        /// <param name="target">
        /// The target object model. When mutations have been applied this target model will
        /// be changed accordingly.
        /// </param>
        /// <param name="converter">
        /// Required in order to apply any creations or insertions. This delegate
        /// converts an exchange object into an object model.
        /// </param>
        /// <returns>
        /// The target object model without any mutations. If there are no mutations for the provided
        /// class ID then the mutated object model provided as target is returned immediately. 
        /// Otherwise all mutations are applied on a clone of the target object model. 
        /// Should any exception occur while applying the mutations then the original target model without any mutations is returned.
        /// </returns>
        /// <remarks>
        /// Note: The target object model will only be mutated if all mutations are successfully applied.
        ///       This operation is atomic.
        /// </remarks>
        Task<TModel> ApplyMutationsToObjectAsync<TModel>(string classId, TModel target, Func<ExchangeObject, TModel> converter) where TModel : IObjectModel;
    }
}
