namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
    using ZenreNor.PlatformServices.Consult.Contracts;
    using ZenreNor.PlatformServices.Shared.Protocol;
    using ZenreNor.PlatformServices.Shared.Utilities;
    using System;
    using System.Threading.Tasks;

    /// <summary>
    /// Represents the service proxy of the <see cref="IConsultReportConfigurationService"/>.
    /// </summary>
    public sealed class IConsultReportConfigurationServiceProxy : IConsultReportConfigurationService, IServiceProxy
    {
        
        /// <summary>
        /// The proxy holds no state beyond these two delegates, so concurrent calls on one instance
        /// share only what the supplied functions share.
        /// </summary>
        private readonly Func<ActionInfo, Object> _workFunc;

        private readonly Func<ActionInfo, Task<Object>> _workAsyncFunc;

        /// <summary>
        /// Returns a delegate for creating <see cref="IConsultReportConfigurationServiceProxy"/> instances.
        /// </summary>
        /// <returns>A <see cref="CreateServiceProxyDelegate"/> for creating <see cref="IConsultReportConfigurationServiceProxy"/> instances.</returns>
        public static CreateServiceProxyDelegate NewProxyDelegate()
        {
            // This method group conversion compiles only while NewProxy keeps a signature
            // compatible with CreateServiceProxyDelegate.
            return NewProxy;
        }

        /// <summary>
        /// Creates a new <see cref="IConsultReportConfigurationServiceProxy"/> instance.
        /// </summary>
        /// <param name="workFunc">The <see cref="Func{T,TResult}"/> to execute for normal work loads.</param>
        /// <param name="workAsyncFunc">The <see cref="Func{T,TResult}"/> to execute for asynchronous work loads.</param>
        /// <returns>A new <see cref="IConsultReportConfigurationServiceProxy"/> instance.</returns>
        public static IServiceProxy NewProxy(Func<ActionInfo, Object> workFunc, Func<ActionInfo, Task<Object>> workAsyncFunc)
        {
            // Every call builds a separate proxy around the given delegates. Nothing is cached or
            // shared between instances.
            return new IConsultReportConfigurationServiceProxy(workFunc, workAsyncFunc);
        }

        /// <summary>
        /// Creates a new <see cref="IConsultReportConfigurationServiceProxy"/> instance.
        /// </summary>
        /// <param name="workFunc">The <see cref="Func{T,TResult}"/> to execute for normal work loads.</param>
        /// <param name="workAsyncFunc">The <see cref="Func{T,TResult}"/> to execute for asynchronous work loads.</param>
        public IConsultReportConfigurationServiceProxy(Func<ActionInfo, Object> workFunc, Func<ActionInfo, Task<Object>> workAsyncFunc)
        {
            // Neither delegate is checked for null. A null workFunc goes unnoticed until the first
            // action runs, and invoking it then throws NullReferenceException.
            _workFunc = workFunc;
            _workAsyncFunc = workAsyncFunc;
        }

        /// <summary>
        /// Executes the IsConsultReportEnabled action.
        /// </summary>
        /// <returns>An object which contains the action response.</returns>
        public Boolean IsConsultReportEnabled()
        {
            // The action name and both URIs are string literals, so renaming this method changes
            // none of them; they must be edited separately. A parameterless action passes an empty
            // array rather than null.
            ActionInfo actionInfo = new ActionInfo("IsConsultReportEnabled", "http://schemas.example/platformservices/servicecontract/IConsultReportConfigurationService/IsConsultReportEnabled", "http://schemas.example/platformservices/servicecontract/IConsultReportConfigurationService/IsConsultReportEnabledResponse", new ActionParameterInfo[0], typeof(Boolean), false);
            // Blocks until the supplied function returns. Any exception it throws reaches the
            // caller unchanged.
            Object result = _workFunc(actionInfo);
            // This is an unboxing cast. A null result throws NullReferenceException, and anything
            // other than a boxed Boolean throws InvalidCastException, so neither reads as false.
            return ((Boolean)result);
        }

        /// <summary>
        /// Executes the IsConsultReportForPatientEnabled action.
        /// </summary>
        /// <returns>An object which contains the action response.</returns>
        public Boolean IsConsultReportForPatientEnabled()
        {
            // A new ActionInfo is built on every call; nothing is reused between invocations.
            ActionInfo actionInfo = new ActionInfo("IsConsultReportForPatientEnabled", "http://schemas.example/platformservices/servicecontract/IConsultReportConfigurationService/IsConsultReportForPatientEnabled", "http://schemas.example/platformservices/servicecontract/IConsultReportConfigurationService/IsConsultReportForPatientEnabledResponse", new ActionParameterInfo[0], typeof(Boolean), false);
            Object result = _workFunc(actionInfo);
            // The same unboxing rule as IsConsultReportEnabled applies: a null or non-Boolean
            // result throws.
            return ((Boolean)result);
        }

        /// <summary>
        /// Executes the GetConsultCategories action.
        /// </summary>
        /// <param name="options">The action options.</param>
        /// <returns>An object which contains the action response.</returns>
        public ExchangeCollection GetConsultCategories(ServiceQueryOptions options)
        {
            // The parameter name is a literal that mirrors the C# parameter. Renaming options in
            // the signature leaves the string "options" passed in ActionInfo unchanged.
            ActionInfo actionInfo = new ActionInfo("GetConsultCategories", "http://schemas.example/platformservices/servicecontract/IConsultReportConfigurationService/GetConsultCategories", "http://schemas.example/platformservices/servicecontract/IConsultReportConfigurationService/GetConsultCategoriesResponse", new ActionParameterInfo[] { new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
            Object result = _workFunc(actionInfo);
            // For a reference cast, a null result comes back as null without error, while a result
            // of another type throws InvalidCastException.
            return ((ExchangeCollection)result);
        }

        /// <summary>
        /// Executes the GetConsultCategory action.
        /// </summary>
        /// <param name="categoryId">The action categoryId.</param>
        /// <param name="options">The action options.</param>
        /// <returns>An object which contains the action response.</returns>
        public ExchangeObject GetConsultCategory([HiXClassId("CONSULT_CATEGORY")] HiXObjectReference categoryId, ServiceViewOptions options)
        {
            // Parameters are listed in signature order. Each declared type is given with typeof,
            // so the type is still known when categoryId or options is null.
            ActionInfo actionInfo = new ActionInfo("GetConsultCategory", "http://schemas.example/platformservices/servicecontract/IConsultReportConfigurationService/GetConsultCategory", "http://schemas.example/platformservices/servicecontract/IConsultReportConfigurationService/GetConsultCategoryResponse", new ActionParameterInfo[] { new ActionParameterInfo("categoryId", typeof(HiXObjectReference), categoryId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
            Object result = _workFunc(actionInfo);
            return ((ExchangeObject)result);
        }

        /// <summary>
        /// Executes the GetConsultTypes action.
        /// </summary>
        /// <param name="options">The action options.</param>
        /// <returns>An object which contains the action response.</returns>
        public ExchangeCollection GetConsultTypes(ServiceQueryOptions options)
        {
            ActionInfo actionInfo = new ActionInfo("GetConsultTypes", "http://schemas.example/platformservices/servicecontract/IConsultReportConfigurationService/GetConsultTypes", "http://schemas.example/platformservices/servicecontract/IConsultReportConfigurationService/GetConsultTypesResponse", new ActionParameterInfo[] { new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
            Object result = _workFunc(actionInfo);
            return ((ExchangeCollection)result);
        }

        /// <summary>
        /// Executes the GetConsultTypesForPrimaryCare action.
        /// </summary>
        /// <param name="options">The action options.</param>
        /// <returns>An object which contains the action response.</returns>
        public ExchangeCollection GetConsultTypesForPrimaryCare(ServiceQueryOptions options)
        {
            // The primary and secondary variants differ only in the action name and URIs. Options
            // are passed through exactly as given.
            ActionInfo actionInfo = new ActionInfo("GetConsultTypesForPrimaryCare", "http://schemas.example/platformservices/servicecontract/IConsultReportConfigurationService/GetConsultTypesForPrimaryCare", "http://schemas.example/platformservices/servicecontract/IConsultReportConfigurationService/GetConsultTypesForPrimaryCareResponse", new ActionParameterInfo[] { new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
            Object result = _workFunc(actionInfo);
            return ((ExchangeCollection)result);
        }

        /// <summary>
        /// Executes the GetConsultTypesForSecondaryCare action.
        /// </summary>
        /// <param name="options">The action options.</param>
        /// <returns>An object which contains the action response.</returns>
        public ExchangeCollection GetConsultTypesForSecondaryCare(ServiceQueryOptions options)
        {
            ActionInfo actionInfo = new ActionInfo("GetConsultTypesForSecondaryCare", "http://schemas.example/platformservices/servicecontract/IConsultReportConfigurationService/GetConsultTypesForSecondaryCare", "http://schemas.example/platformservices/servicecontract/IConsultReportConfigurationService/GetConsultTypesForSecondaryCareResponse", new ActionParameterInfo[] { new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
            Object result = _workFunc(actionInfo);
            return ((ExchangeCollection)result);
        }
    }
}
