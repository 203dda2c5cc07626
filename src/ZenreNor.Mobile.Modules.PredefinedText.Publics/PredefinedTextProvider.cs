/*
 * Binds the predefined text repository to one class id and field name, handing out service callers
 * that list available predefined texts and execute a chosen one with a dictionary link as plain
 * text. Both read ClassId and FieldName when used, so setting them later changes subsequent calls.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.PredefinedText.Interfaces;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.PredefinedText.Publics.Repositories;
using ZenreNor.PlatformServices.Shared.Protocol;
using System;
using System.Collections.Generic;

namespace ZenreNor.Mobile.Modules.PredefinedText.Publics
{
    public class PredefinedTextProvider : IPredefinedTextProvider
    {

        public string ClassId { get; set; }
        public string FieldName { get; set; }

        /// <summary>
        /// Resolved from the service locator when the instance is created, before the constructor
        /// body runs.
        /// </summary>
        private readonly IPredefinedTextRepository _predefinedTextRepository = ServiceLocator.Default.GetService<IRepositoryService>().GetRepository<IPredefinedTextRepository>();

        public PredefinedTextProvider(string classId, string fieldName)
        {
            ClassId = classId;
            FieldName = fieldName;
        }


        public Func<IObjectModel, IObjectModel, IServiceCaller<string>> PredefinedTextExecutorFunc => CreateExecuteMemoPredefinedTextServiceCaller;


        private IServiceCaller<string> CreateExecuteMemoPredefinedTextServiceCaller(IObjectModel predefinedText, IObjectModel dictionaryLink)
        {
            return _predefinedTextRepository.GetExecutePlainTextPredefinedTextForClassIdAndFieldNameServiceCaller(
                predefinedText.ObjectId, dictionaryLink.ObjectId, ClassId, FieldName);
        }

        /// <summary>
        /// Expression-bodied, so each read asks the repository for a new caller.
        /// </summary>
        public IServiceCaller<IEnumerable<IObjectModel>> GetPredefinedTextExecutorsServiceCaller => _predefinedTextRepository.GetMyPredefinedTextExecutorsByClassIdAndFieldNameServiceCaller(ClassId, FieldName);

    }
}
