/*
 * Builds print commands from the template packages kept in the director's repository. Both
 * GetCommandsByType overloads load all packages, drop deleted ones and wrap each package that
 * holds at least one model of the requested type in a TemplateCommandBase. They differ only in how
 * the data provider is supplied. GetCompoundCommand merges several presenter data entries into one
 * command.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using Brarovo.UI.PrintTemplates.Core.Commands;
using Brarovo.UI.PrintTemplates.Core.Interfaces;
using Brarovo.UI.PrintTemplates.Core.Providers;
using Brarovo.UI.PrintTemplates.Models.Common;

namespace Brarovo.UI.PrintTemplates.Core
{
    public class TemplateCommandManager
    {
        public TemplateCommandManager(ITemplateDirector director)
        {
            Director = director;
        }

        /// <summary>
        /// Supplies both the package repository and the Creator passed into every command; it is
        /// assigned only in the constructor.
        /// </summary>
        private ITemplateDirector Director { get; set; }

        /// <summary>
        /// The lambda ignores its argument, so every returned command shares the same provider
        /// instance. Example: with three non-deleted packages of which two contain a model of this
        /// type, two commands come back, both using provider.
        /// </summary>
        public List<ITemplateCommand> GetCommandsByType(TemplateModelType type, ITemplateDataProvider provider)
        {
            var commands = new List<ITemplateCommand>();
            var packages = Director.Repository.LoadAll().Where(x => !x.Deleted);
            foreach (var package in packages)
            {
                var infos = package.Models;
                if (infos.Any(x => x.Type == type))
                {
                    commands.Add(new TemplateCommandBase(new TemplatePresenterData(package, Director.Creator, _ => provider)));
                }
            }
            return commands;
        }

        /// <summary>
        /// Same selection as the overload above, but the provider function is passed through as
        /// given, so it can pick a provider from the TemplatePresenterData it receives.
        /// </summary>
        public List<ITemplateCommand> GetCommandsByType(TemplateModelType type, Func<TemplatePresenterData, ITemplateDataProvider> providerGetter)
        {
            var commands = new List<ITemplateCommand>();
            var packages = Director.Repository.LoadAll().Where(x => !x.Deleted);
            foreach (var package in packages)
            {
                var infos = package.Models;
                if (infos.Any(x => x.Type == type))
                {
                    commands.Add(new TemplateCommandBase(new TemplatePresenterData(package, Director.Creator, providerGetter)));
                }
            }
            return commands;
        }

        /// <summary>
        /// Returns null for an empty collection, so callers must check the result; presenterData
        /// itself must not be null because Any is called on it.
        /// </summary>
        [CanBeNull]
        public ITemplateCommand GetCompoundCommand(ICollection<TemplatePresenterData> presenterData)
        {
            return !presenterData.Any() ? null : new TemplateCommandCompound(presenterData);
        }
    }
}
