/*
 * Implements IAnswerPredefinedTextService without doing any of the work itself. Each interface
 * method describes its call as an ActionInfo: the operation name, action and reply-action
 * identifiers, every argument with its declared name and type, the return type and a default
 * return value. It passes that ActionInfo to the synchronous work delegate supplied at
 * construction and casts whatever comes back to the interface's return type. Instances come from
 * the constructor, from NewProxy, or from the CreateServiceProxyDelegate that NewProxyDelegate
 * returns.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;
using ZenreNor.PlatformServices.DDR.Contracts;

namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
    /// <summary>
    /// Its only state is the two readonly delegates, set once in the constructor and never
    /// replaced.
    /// </summary>
    public sealed class IAnswerPredefinedTextServiceProxy : IAnswerPredefinedTextService, IServiceProxy
    {
        private readonly Func<ActionInfo, object> _workFunc;
        /// <summary>
        /// Kept beside the synchronous delegate; both methods of this class invoke only _workFunc.
        /// </summary>
        private readonly Func<ActionInfo, Task<object>> _workAsyncFunc;
        
        public static CreateServiceProxyDelegate NewProxyDelegate()
        {
            // The method group NewProxy is converted to CreateServiceProxyDelegate, so that
            // delegate type must stay compatible with NewProxy's two delegate parameters and its
            // IServiceProxy result.
            return NewProxy;
        }

        public static IServiceProxy NewProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            return new IAnswerPredefinedTextServiceProxy(workFunc, workAsyncFunc);
        }

        public IAnswerPredefinedTextServiceProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            // Neither delegate is checked for null here; a null workFunc shows up only as a
            // NullReferenceException once an interface method invokes it.
            _workFunc = workFunc;
            _workAsyncFunc = workAsyncFunc;
        }
        
        #region IAnswerPredefinedTextService members
        
        public ExchangeCollection GetMyPredefinedTextsForQuestion([HiXClassId(ClassId="VRLIJST_OBJ_ASSO")] HiXObjectReference questionnaireObjectLink, [HiXClassId(ClassId="VRLIJST_VRAGEN")] HiXObjectReference question, bool plainText, bool simpleInputField, bool simpleOptionList, bool collectionInputFieldWithUI, bool nestedPredefinedText, ServiceQueryOptions options)
        {
            // The entries repeat the method's parameters in declaration order and carry the
            // declared type rather than the runtime type, so a null reference still travels as
            // typeof(HiXObjectReference); the HiXClassId attributes on the parameters are not
            // placed in the ActionInfo.
            var actionInfo = new ActionInfo
            (
                name: "GetMyPredefinedTextsForQuestion",
                action: @"http://schemas.platformservices.example/platformservices/servicecontract/IAnswerPredefinedTextService/GetMyPredefinedTextsForQuestion",
                replyAction: @"http://schemas.platformservices.example/platformservices/servicecontract/IAnswerPredefinedTextService/GetMyPredefinedTextsForQuestionResponse",
                parameters: new[]
                {
                    new ActionParameterInfo("questionnaireObjectLink", typeof(HiXObjectReference), questionnaireObjectLink),
                    new ActionParameterInfo("question", typeof(HiXObjectReference), question),
                    new ActionParameterInfo("plainText", typeof(bool), plainText),
                    new ActionParameterInfo("simpleInputField", typeof(bool), simpleInputField),
                    new ActionParameterInfo("simpleOptionList", typeof(bool), simpleOptionList),
                    new ActionParameterInfo("collectionInputFieldWithUI", typeof(bool), collectionInputFieldWithUI),
                    new ActionParameterInfo("nestedPredefinedText", typeof(bool), nestedPredefinedText),
                    new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
                },
                returnType: typeof(ExchangeCollection),
                defaultReturnValue: null
            );
            // A null result passes through this reference-type cast as null, while a non-null
            // result of any other type throws InvalidCastException.
            return (ExchangeCollection)_workFunc(actionInfo);
        }

        public string ExecutePredefinedTextForQuestion([HiXClassId(ClassId="VRLIJST_OBJ_ASSO")] HiXObjectReference questionnaireObjectLink, [HiXClassId(ClassId="VRLIJST_VRAGEN")] HiXObjectReference question, [HiXClassId("PDTEXT_PREDEFTEX")] HiXObjectReference predefinedText, [HiXClassId("PDTEXT_DICLINK")] HiXObjectReference dictionaryLink)
        {
            // Built the same way as in GetMyPredefinedTextsForQuestion, but with four object
            // references, no options argument and a string return type.
            var actionInfo = new ActionInfo
            (
                name: "ExecutePredefinedTextForQuestion",
                action: @"http://schemas.platformservices.example/platformservices/servicecontract/IAnswerPredefinedTextService/ExecutePredefinedTextForQuestion",
                replyAction: @"http://schemas.platformservices.example/platformservices/servicecontract/IAnswerPredefinedTextService/ExecutePredefinedTextForQuestionResponse",
                parameters: new[]
                {
                    new ActionParameterInfo("questionnaireObjectLink", typeof(HiXObjectReference), questionnaireObjectLink),
                    new ActionParameterInfo("question", typeof(HiXObjectReference), question),
                    new ActionParameterInfo("predefinedText", typeof(HiXObjectReference), predefinedText),
                    new ActionParameterInfo("dictionaryLink", typeof(HiXObjectReference), dictionaryLink)
                },
                returnType: typeof(string),
                defaultReturnValue: null
            );
            // The string cast lets a null result through unchanged.
            return (string)_workFunc(actionInfo);
        }
        #endregion
    }
}
