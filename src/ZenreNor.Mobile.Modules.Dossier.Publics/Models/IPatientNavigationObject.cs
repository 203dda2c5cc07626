/*
 * Pairs a name with a factory that builds a view and view model pair for a given patient.
 */
using System;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Dossier.Publics.Models
{
    public interface IPatientNavigationObject
    {
        string Name { get; }
        Func<IPatientInfo, IViewViewModelPair> DetailsViewViewModelPair { get; }
    }
}
