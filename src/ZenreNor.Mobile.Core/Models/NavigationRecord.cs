/*
 * Record of one navigation step whose fields are read only by ToString, which gives a one-line
 * text description of it.
 */
using ZenreNor.Mobile.Core.Enums;
using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Core.Models
{
    public class NavigationRecord
    {
        private IViewViewModelPair _target;
        private NavigationType _navigationType;
        private bool _isAnimated;
        private string _rootType;

        public NavigationRecord(NavigationType navigationType, IViewViewModelPair target, bool isAnimated, string rootType = null)
        {
            _target = target;
            _navigationType = navigationType;
            _isAnimated = isAnimated;
            _rootType = rootType;
        }

        public override string ToString()
        {
            // Reading the target's View and ViewModel can create them on a lazily built pair, and
            // a null target throws NullReferenceException.
            return string.Format("NavigationType: {0}, ViewModel: {1}, View: {2}, isAnimated: {3}, rootType: {4}",
                _navigationType, _target.ViewModel, _target.View, _isAnimated, _rootType);
        }
    }
}
