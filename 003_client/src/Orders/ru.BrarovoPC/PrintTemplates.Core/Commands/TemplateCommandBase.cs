/*
 * Wraps one presenter data entry as a template command, so it can be displayed by its package name
 * and printed through a presenter built over a one-item list.
 */
using System.Collections.Generic;
using Brarovo.UI.PrintTemplates.Core.Interfaces;

namespace Brarovo.UI.PrintTemplates.Core.Commands
{
    public class TemplateCommandBase : ITemplateCommand
    {
        public TemplateCommandBase(TemplatePresenterData presenterData)
        {
            PresenterData = presenterData;
        }
        public string Text
        {
            get { return PresenterData.Package.Name; }
        }

        public TemplatePresenterData PresenterData { get; private set; }

        /// <summary>
        /// Each call builds a new presenter around a list holding only this command's data and asks
        /// it for the report with true.
        /// </summary>
        public void Execute()
        {
            var presenter = new TemplatePresenter(new List<TemplatePresenterData> { PresenterData });
            presenter.GetReport(true);  
        }

        /// <summary>
        /// Returns the package name, so a list control that shows items through ToString displays
        /// the same label as Text.
        /// </summary>
        public override string ToString()
        {
            return Text;
        }
    }
}
