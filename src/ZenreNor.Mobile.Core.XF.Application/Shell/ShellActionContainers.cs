/*
 * A dictionary of shell "more" options keyed by option name, filled through chained Add methods.
 * The read-only base wraps the same dictionary object that the Add methods write to, so entries
 * added later show up through the read-only view.
 */
using ZenreNor.Mobile.Core.XF.Application.Shell.Options;

using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace ZenreNor.Mobile.Core.XF.Application.Shell
{
    internal sealed class ShellActionContainers : ReadOnlyDictionary<string, IShellActionContainer>, IShellActionContainers
    {
        /// <summary>
        /// This must stay the instance that was passed to the base. Replacing it would cut the Add
        /// methods off from what readers see.
        /// </summary>
        private IDictionary<string, IShellActionContainer> _dictionary;

        public ShellActionContainers(IShellSection shellSection, Dictionary<string, IShellActionContainer> dictionary) : base(dictionary)
        {
            ShellSection = shellSection;
            _dictionary = dictionary;
        }

        public IShellSection ShellSection { get; }

        public IShellActionContainers AddAboutOption()
        {
            // Dictionary.Add throws ArgumentException on a duplicate key, so each Add method can
            // be called only once per container.
            _dictionary.Add("AboutOption", new ShellActionContainer(new AboutOption()));
            // Returns this so calls can be chained, for example AddHelpOption().AddLogOffOption().
            return this;
        }

        public IShellActionContainers AddBarcodeOption()
        {
            _dictionary.Add("BarcodeOption", new ShellActionContainer(new BarcodeOption()));
            return this;
        }

        public IShellActionContainers AddBiometricsOption()
        {
            _dictionary.Add("BiometricsOption", new ShellActionContainer(new BiometricsOption()));
            return this;
        }

        public IShellActionContainers AddContextFilterOption()
        {
            _dictionary.Add("ContextFilterOption", new ShellActionContainer(new ContextFilterOption()));
            return this;
        }

        public IShellActionContainers AddHelpOption()
        {
            _dictionary.Add("HelpOption", new ShellActionContainer(new HelpOption()));
            return this;
        }

        public IShellActionContainers AddLogOffOption()
        {
            _dictionary.Add("LogOffOption", new ShellActionContainer(new LogOffOption()));
            return this;
        }

        public IShellActionContainers AddPerformanceOption()
        {
            _dictionary.Add("PerformanceOption", new ShellActionContainer(new PerformanceOption()));
            return this;
        }

        public IShellActionContainers AddPersonalizeOption()
        {
            // The section must implement IPersonalizable, or the cast throws. If the section is
            // not yet initialized, the option is left out without any error and the chain
            // continues.
            if (((IPersonalizable)ShellSection).Initialized)
            {
                _dictionary.Add("PersonalizeOption", new ShellActionContainer(new PersonalizeOption(ShellSection)));
            }
            return this;
        }
    }
}
