namespace ZenreNor.Mobile.Core.Data
{
    using ZenreNor.Mobile.Core.Data.Has;
    using ZenreNor.PlatformServices.Shared.Protocol;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Provides a generic interface and default implementagions to generate a typed <see cref="IServiceCaller"/>.
    /// </summary>
    public interface IHasServiceCallerFactory
    {
        /// <summary>
        /// Creates a collection service caller instance.
        /// </summary>
        /// <remarks>
        /// <paramref name="serviceCallDefinition"/> defines the parameters of the generated query.
        /// Executing the service caller transmits the server request.
        /// 
        /// By default, each invokation of <see cref="ServiceCaller.ExecuteAsync"/> (or its overloads) on a previously acquired service caller
        /// trigger a server request. You can prevent this behaviour by setting <see cref="ServiceCaller.UseLocalCache"/> to <c>true</c>.
        /// In that case, the first invokation of <see cref="ServiceCaller.ExecuteAsync"/> acquires a result from the server, all following
        /// calls return the cached result of the first invokation.</remarks>
        /// <typeparam name="TInterface">The interface type.</typeparam>
        /// <typeparam name="TModel">The class type.</typeparam>
        /// <param name="serviceCallDefinition">The query definition.</param>
        /// <returns>A service caller instance.</returns>
        IServiceCaller<IEnumerable<TInterface>> CreateCollectionServiceCaller<TInterface, TModel>(IHasServiceCallDefinition<ExchangeCollection> serviceCallDefinition)
             where TInterface : class, IObjectModel
             where TModel : ObjectModel, TInterface;

        /// <summary>
        /// Creates a collection service caller instance, using a transformation function for every item in the collection.
        /// </summary>
        /// <remarks>
        /// <paramref name="serviceCallDefinition"/> defines the parameters of the generated query.
        /// Executing the service caller transmits the server request.
        /// 
        /// In this version, you specify an additional function that turns items in an <see cref="ExchangeCollection"/> into
        /// a managed type.
        /// 
        /// By default, each invokation of <see cref="ServiceCaller.ExecuteAsync"/> (or its overloads) on a previously acquired service caller
        /// trigger a server request. You can prevent this behaviour by setting <see cref="ServiceCaller.UseLocalCache"/> to <c>true</c>.
        /// In that case, the first invokation of <see cref="ServiceCaller.ExecuteAsync"/> acquires a result from the server, all following
        /// calls return the cached result of the first invokation.</remarks>
        /// <typeparam name="TModel">The class type.</typeparam>
        /// <param name="serviceCallDefinition">The query definition.</param>
        /// <param name="converter">The conversion function of every (item in the) <see cref="ExchangeCollection" />.</param>
        /// <returns>A service caller instance.</returns>
        IServiceCaller<IEnumerable<TModel>> CreateCollectionServiceCaller<TModel>(IHasServiceCallDefinition<ExchangeCollection> serviceCallDefinition, Func<ExchangeObject, TModel> converter)
            where TModel : class, IObjectModel;

        /// <summary>
        /// Creates a collection service caller instance for a result that is already an <see cref="ObjectModel"/>, so no conversion or explicit casting is required.
        /// </summary>
        /// <remarks>
        /// <paramref name="serviceCallDefinition"/> defines the parameters of the generated query.
        /// Executing the service caller transmits the server request.
        /// 
        /// In this version, you provide a definition for a <see cref="ExchangeCollection"/>, and expect a <c>TModel[]</c>
        /// object in return.
        /// 
        /// By default, each invokation of <see cref="ServiceCaller.ExecuteAsync"/> (or its overloads) on a previously acquired service caller
        /// trigger a server request. You can prevent this behaviour by setting <see cref="ServiceCaller.UseLocalCache"/> to <c>true</c>.
        /// In that case, the first invokation of <see cref="ServiceCaller.ExecuteAsync"/> acquires a result from the server, all following
        /// calls return the cached result of the first invokation.</remarks>
        /// <typeparam name="TModel">The class type.</typeparam>
        /// <param name="serviceCallDefinition">The query definition.</param>
        /// <returns>A service caller instance.</returns>
        IServiceCaller<IEnumerable<TModel>> CreateCollectionServiceCaller<TModel>(IHasServiceCallDefinition<ExchangeCollection> serviceCallDefinition)
            where TModel : ObjectModel;

        /// <summary>
        /// Creates an object service caller instance.
        /// </summary>
        /// <remarks>
        /// <paramref name="serviceCallDefinition"/> defines the parameters of the generated query.
        /// Executing the service caller transmits the server request.
        /// 
        /// By default, each invokation of <see cref="ServiceCaller.ExecuteAsync"/> (or its overloads) on a previously acquired service caller
        /// trigger a server request. You can prevent this behaviour by setting <see cref="ServiceCaller.UseLocalCache"/> to <c>true</c>.
        /// In that case, the first invokation of <see cref="ServiceCaller.ExecuteAsync"/> acquires a result from the server, all following
        /// calls return the cached result of the first invokation.</remarks>
        /// <typeparam name="TInterface">The interface type.</typeparam>
        /// <typeparam name="TModel">The class type.</typeparam>
        /// <param name="serviceCallDefinition">The query definition.</param>
        /// <returns>A service caller instance.</returns>
        IServiceCaller<TInterface> CreateObjectServiceCaller<TInterface, TModel>(IHasServiceCallDefinition<ExchangeObject> serviceCallDefinition)
             where TInterface : class, IObjectModel
             where TModel : ObjectModel, TInterface;

        /// <summary>
        /// Creates an object service caller instance, using a transformation function for the result.
        /// </summary>
        /// <remarks>
        /// <paramref name="serviceCallDefinition"/> defines the parameters of the generated query.
        /// Executing the service caller transmits the server request.
        /// 
        /// In this version, you specify an additional function that turns an <see cref="ExchangeObject"/> into
        /// a managed type.
        /// 
        /// By default, each invokation of <see cref="ServiceCaller.ExecuteAsync"/> (or its overloads) on a previously acquired service caller
        /// trigger a server request. You can prevent this behaviour by setting <see cref="ServiceCaller.UseLocalCache"/> to <c>true</c>.
        /// In that case, the first invokation of <see cref="ServiceCaller.ExecuteAsync"/> acquires a result from the server, all following
        /// calls return the cached result of the first invokation.</remarks>
        /// <typeparam name="TModel">The class type.</typeparam>
        /// <param name="serviceCallDefinition">The query definition.</param>
        /// <param name="converter">The conversion function of the resulting (<see cref="ExchangeObject" />.</param>
        /// <returns>A service caller instance.</returns>
        IServiceCaller<TModel> CreateObjectServiceCaller<TModel>(IHasServiceCallDefinition<ExchangeObject> serviceCallDefinition, Func<ExchangeObject, TModel> converter)
            where TModel : class, IObjectModel;

        /// <summary>
        /// Creates an object service caller instance for a result that is already an <see cref="ObjectModel"/>, so no conversion or explicit casting is required.
        /// </summary>
        /// <remarks>
        /// This version of the function has <c>TModel[]</c> (<see cref="ObjectModel[]"/>) as the type of the requested collection as implicit target type.
        /// 
        /// By default, each invokation of <see cref="ServiceCaller.ExecuteAsync"/> (or its overloads) on a previously acquired service caller
        /// trigger a server request. You can prevent this behaviour by setting <see cref="ServiceCaller.UseLocalCache"/> to <c>true</c>.
        /// In that case, the first invokation of <see cref="ServiceCaller.ExecuteAsync"/> acquires a result from the server, all following
        /// calls return the cached result of the first invokation.</remarks>
        /// <typeparam name="TModel">The class type.</typeparam>
        /// <param name="serviceCallDefinition">The query definition.</param>
        /// <returns>A service caller instance.</returns>
        IServiceCaller<TModel> CreateObjectServiceCaller<TModel>(IHasServiceCallDefinition<ExchangeObject> serviceCallDefinition)
            where TModel : ObjectModel;
    }
}
