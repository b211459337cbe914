/*
 * Groups several presenter data entries into one command, so they can be printed together and
 * labelled with all their package names.
 */
using System.Collections.Generic;
using System.Linq;
using Brarovo.UI.PrintTemplates.Core.Interfaces;

namespace Brarovo.UI.PrintTemplates.Core.Commands
{
    public class TemplateCommandCompound : ITemplateCommand
    {
        private readonly IEnumerable<TemplatePresenterData> presenterData;

        public TemplateCommandCompound(IEnumerable<TemplatePresenterData> presenterData)
        {
            this.presenterData = presenterData;
        }

        public string Text
        {
            // Joins every package name with a comma and a space, so packages "A" and "B" give "A,
            // B"; an empty sequence gives an empty string.
            get { return string.Join(", ", presenterData.Select(data => data.Package.Name)); }
        }

        public void Execute()
        {
            // The whole sequence goes to one presenter, so all entries are printed in a single
            // GetReport call instead of one report per entry.
            var presenter = new TemplatePresenter(presenterData);
            presenter.GetReport(true);
        }
    }
}
