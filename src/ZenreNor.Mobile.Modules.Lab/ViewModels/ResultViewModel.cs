/*
 * Wraps an IResult in the ObjectViewModel base without adding any members of its own.
 */
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Lab.Publics.Models;

namespace ZenreNor.Mobile.Modules.Lab.ViewModels
{
    internal class ResultViewModel : ObjectViewModel<IResult>
    {
        public ResultViewModel(IResult result)
            : base(result)
        {
        }
    }
}
