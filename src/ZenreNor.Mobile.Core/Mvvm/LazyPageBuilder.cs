/*
 * Holds the shell action container passed to its constructor, together with a settable loaded flag
 * and an identifier, none of which this class changes itself.
 */
using System;

namespace ZenreNor.Mobile.Core.Mvvm
{
    public class LazyPageBuilder
    {
        private XF.Application.Shell.ShellActionContainer _actions;

        public XF.Application.Shell.ShellActionContainer ShellActionContainer
        {
            get { return _actions; }
        }

        public LazyPageBuilder(XF.Application.Shell.ShellActionContainer shellActionContainer)
        {
            _actions = shellActionContainer;
        }

        public bool IsLoaded { get; set; }

        public Guid Id { get; set; }
    }
}
