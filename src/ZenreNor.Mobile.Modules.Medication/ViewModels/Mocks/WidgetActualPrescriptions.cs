/*
 * Provides a WidgetActualPrescriptionsViewModel for mock use. The view model is backed by a
 * service caller over a fake operation, and that operation yields a list replacement built from
 * mock prescription instances.
 */
using System.Collections.Generic;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Mocks;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.Mvvm.Mocks;
using ZenreNor.Mobile.Core.Mvvm.Tests;
using ZenreNor.Mobile.Modules.Medication.Models;
using ZenreNor.Mobile.Modules.Medication.Models.Mocks;
using ZenreNor.Mobile.Modules.Medication.Publics.Models;

namespace ZenreNor.Mobile.Modules.Medication.ViewModels.Mocks
{
    /// <summary>
    /// Service mock for the <see cref="WidgetActualPrescriptionsViewModel"/>.
    /// </summary>
    public class WidgetActualPrescriptions : ViewModelMockProvider<WidgetActualPrescriptionsViewModel>
    {
        /// <inheritdoc />
        protected override WidgetActualPrescriptionsViewModel GetViewModel()
        {
            // The fake operation's value is created lazily through ReplacementValue, and each list
            // item comes from a new PrescriptionModel_Mock instance.
            var retriever = new ServiceCaller<IEnumerable<PrescriptionModel>>(new FakeOperation<IEnumerable<PrescriptionModel>>(ReplacementValue(() => ListReplacement<PrescriptionModel>.CreateInstance(x => new PrescriptionModel_Mock().Instance))));
            // The view model receives the fake caller exactly as it would receive a real one.
            return new WidgetActualPrescriptionsViewModel(retriever);
        }

        
    }
}
