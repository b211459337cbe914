/*
 * Pairs a template creator with a server repository bound to the given control, and turns a list
 * of models plus a name into a saved TemplatePackage. Invoke returns null when no models are
 * given, when the creator yields no report, or when saving fails.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Brarovo.Common;
using Brarovo.Data;
using Brarovo.Framework.Common;
using Brarovo.Framework.Data;
using Brarovo.UI.PrintTemplates.Core.Interfaces;
using Brarovo.UI.PrintTemplates.Core.Repository;
using Brarovo.UI.PrintTemplates.Models.Common;
using Brarovo.UI.PrintTemplates.Core.Properties;
using Stimulsoft.Report;

namespace Brarovo.UI.PrintTemplates.Core
{
    /// <summary>
    /// Управляет процессами создания и хранения шаблонов печати
    /// </summary>
    public class TemplateDirector : ITemplateDirector
    {
        private const int DefaultVersion = 1;

        public TemplateDirector(Control parentControl)
        {
            Creator = new TemplateCreator();
            Repository = new RepositoryServer(parentControl);
        }

        public ITemplateCreator Creator { get; private set; }
        public ITemplateRepository Repository { get; private set; }

        public TemplatePackage Invoke(List<IModelTemplate> models, string packageName)
        {
            if (models == null || !models.Any())
            {
                return null;
            }

            // The report is disposed when the block ends; only its packed string survives in the
            // package.
            using (var report = Creator.Create(packageName, models))
            {
                if (report == null)
                {
                    return null;
                }

                var modelInfos = models.Select(x => new BaseModelInfo(x.Type, x.Version)).ToList();
                var data = report.SavePackedReportToString();
                // New packages always get version 1. The next step takes the Guid of the first
                // non-deleted stored package with the same name, or Guid.Empty when there is none,
                // so a confirmed duplicate name is saved with the existing identifier.
                var package = new TemplatePackage(packageName, DefaultVersion, modelInfos, data);
                package.Guid = Repository.LoadAll().Where(x => !x.Deleted && x.Name == packageName).Select(x => x.Guid).FirstOrDefault();

                if (Repository.Save(package))
                {
                    return package;
                }
            }

            return null;
        }
    }
}
