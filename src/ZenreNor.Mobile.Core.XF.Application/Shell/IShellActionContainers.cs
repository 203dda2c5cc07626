/*
 * A read-only map from string key to action container whose Add...Option methods each return
 * IShellActionContainers, so calls can be chained, for example AddHelpOption().AddAboutOption().
 */
using System.Collections.Generic;

namespace ZenreNor.Mobile.Core.XF.Application.Shell
{
    public interface IShellActionContainers : IReadOnlyDictionary<string, IShellActionContainer>
    {
        IShellActionContainers AddBiometricsOption();

        IShellActionContainers AddContextFilterOption();
        
        IShellActionContainers AddPersonalizeOption();

        IShellActionContainers AddBarcodeOption();

        IShellActionContainers AddHelpOption();
        IShellActionContainers AddAboutOption();

        IShellActionContainers AddPerformanceOption();

        IShellActionContainers AddLogOffOption();
    }
}
