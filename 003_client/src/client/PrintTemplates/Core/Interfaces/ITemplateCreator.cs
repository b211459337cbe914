using System.Collections.Generic;
using Brarovo.UI.PrintTemplates.Models.Common;
using Stimulsoft.Report;

namespace Brarovo.UI.PrintTemplates.Core.Interfaces
{
    /// <summary>
    /// Предоставляет функционал для создания и наполнения шаблонов печати
    /// </summary>
    public interface ITemplateCreator
    {
        StiReport Create(string name, List<IModelTemplate> model);
        List<StiReport> FillReports(ITemplatePackage package, List<IModelTemplate> models);
    }
}
