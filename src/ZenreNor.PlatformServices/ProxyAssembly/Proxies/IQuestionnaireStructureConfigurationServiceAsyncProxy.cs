/*
 * Implements the asynchronous questionnaire-structure configuration interface as a thin proxy. Its
 * single operation wraps its arguments in an ActionInfo and passes it to the injected async
 * delegate, then casts the awaited result to QuestionnaireStructure. Construction follows the same
 * two-delegate factory pattern exposed through NewProxyDelegate.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.PlatformServices.DDR.Contracts;
using ZenreNor.PlatformServices.DDR.Contracts.Wizard;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;
namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
    public sealed class IQuestionnaireStructureConfigurationServiceAsyncProxy : IQuestionnaireStructureConfigurationServiceAsync, IServiceProxy
    {
        #region Non-Interface specific
        private readonly Func<ActionInfo, object> _workFunc;
        private readonly Func<ActionInfo, Task<object>> _workAsyncFunc;
        #endregion
        
        public static CreateServiceProxyDelegate NewProxyDelegate()
        {
            return NewProxy;
        }

        public static IServiceProxy NewProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            return new IQuestionnaireStructureConfigurationServiceAsyncProxy(workFunc, workAsyncFunc);
        }
        
        public IQuestionnaireStructureConfigurationServiceAsyncProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            _workFunc = workFunc;
            _workAsyncFunc = workAsyncFunc;
        }

        public async Task<QuestionnaireStructure> GetQuestionnaireStructureAsync([HiXClassId(ClassId = "VRLIJST_OBJ_ASSO")]HiXObjectReference questionnaireObjectLink, ServiceQueryOptions options)
        {
            // The options object travels as an ordinary named argument beside the object link. Any
            // query settings it holds are left to whatever handles the ActionInfo.
            var actionInfo = new ActionInfo("GetQuestionnaireStructureAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireStructureConfigurationService/GetQuestionnaireStructure", "http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireStructureConfigurationService/GetQuestionnaireStructureResponse", new ActionParameterInfo[] {
				new ActionParameterInfo("questionnaireObjectLink", typeof(HiXObjectReference), questionnaireObjectLink),new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)}, typeof(QuestionnaireStructure), null);
            // A result that is not a QuestionnaireStructure throws InvalidCastException here, and
            // a null result comes back as null.
            return (QuestionnaireStructure)await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }
		
    }
}
