/*
 * Carries out the same template repository operations against server-side TemplateReportItem
 * entities instead of files. Each lookup fetches all items through EntityManager and searches them
 * by Id, and each change is sent as a TemplateReportService call run through AsyncCallHelper bound
 * to ParentControl. After a successful change the local TemplatePackage is brought in line,
 * including its Guid on creation and its Modify stamp and user taken from the server item. LoadAll
 * converts server items back into TemplatePackage objects, mapping stored model types to their
 * runtime Types.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Brarovo.Framework.Data;
using Brarovo.UI.PrintTemplates.Core.Interfaces;
using Brarovo.Data;
using Brarovo.UI.Common;
using Brarovo.UI.PrintTemplates.Models.Common;
using System.Linq;

namespace Brarovo.UI.PrintTemplates.Core.Repository
{
    /// <summary>
    /// Operations with reports saved on server.
    /// </summary>
    public class RepositoryServer : ITemplateRepository
    {
        /// <summary>
        /// Parent control for the helper of server calls.
        /// See methods: CreateTemplateReportItem, UpdateTemplateReportItem, SetDeletedTemplateReportItem.
        /// </summary>
        public Control ParentControl { get; private set; }

        public RepositoryServer(Control parentControl)
        {
            ParentControl = parentControl;
        }

        #region ITemplateRepository Members

        /// <summary>
        /// insert or update report package into server repository
        /// </summary>
        public bool Save(TemplatePackage package)
        {
            // The server item is found by the package Guid; if none matches, the package is
            // handled as new.
            var serverPackage = this.GetServerPackage(package.Guid);

            var result = false;

            if (serverPackage != null)
            {
                serverPackage.Name = new Brarovo.Data.LocalizableValue(package.Name);
                serverPackage.Version = package.Version;
                // Each model's Type is mapped through TemplateModelTypes.Types to the model type
                // kept on the server; ServerPackageToTemplatePackage does the reverse mapping on
                // load.
                serverPackage.ModelTypes = package.Models.Select(x => TemplateModelTypes.Types[x.Type]).ToList();
                serverPackage.Data = package.Data;

                result = this.Update(serverPackage);
            }
            else
            {
                // A new item gets a fresh Guid rather than the package's own, so after Save the
                // package's Guid is replaced by this server Id.
                serverPackage = new TemplateReportItem(Guid.NewGuid(), new Brarovo.Data.LocalizableValue(package.Name), package.Data, package.Version);
                serverPackage.ModelTypes = package.Models.Select(x => TemplateModelTypes.Types[x.Type]).ToList();

                result = this.Create(serverPackage);

                if (result)
                {
                    // Reading the item back by its new Id confirms it exists on the server and
                    // supplies the object whose modification data is copied below; if it is not
                    // found, Save returns false even though Create succeeded.
                    serverPackage = this.GetServerPackage(serverPackage.Id);
                    result = serverPackage != null;
                }
            }

            if (result)
            {
                package.Guid = serverPackage.Id;
                UpdateModifyInfo(package, serverPackage);
            }

            return result;
        }


        /// <summary>
        /// set package to deleted
        /// </summary>
        public bool Delete(TemplatePackage package)
        {
            var serverPackage = this.GetServerPackage(package.Guid);

            if (serverPackage == null)
            {
                return false;
            }

            // The flag changes on the server first; the local package is marked deleted only when
            // the call succeeds, so a failed call leaves it as it was.
            var result = this.SetDelete(serverPackage, true);

            if (result)
            {
                package.Deleted = true;
                UpdateModifyInfo(package, serverPackage);
            }

            return result;
        }


        /// <summary>
        /// set Deleted to false.
        /// </summary>
        public bool Restore(TemplatePackage package)
        {
            var serverPackage = this.GetServerPackage(package.Guid);

            if (serverPackage == null)
            {
                return false;
            }

            var result = this.SetDelete(serverPackage, false);

            if (result)
            {
                package.Deleted = false;
                UpdateModifyInfo(package, serverPackage);
            }

            return result;
        }

        public bool Rename(TemplatePackage package, string newName)
        {
            var serverPackage = this.GetServerPackage(package.Guid);

            if (serverPackage == null)
            {
                return false;
            }

            // Only the name changes on the fetched item; Version, model types and Data keep their
            // server values.
            serverPackage.Name = new Brarovo.Data.LocalizableValue(newName);

            var result = this.Update(serverPackage);

            if (result)
            {
                package.Name = newName;
                UpdateModifyInfo(package, serverPackage);
            }

            return result;
        }

        public List<TemplatePackage> LoadAll()
        {
            var serverPackages = this.GetServerPackages();
            // Deleted items are included and carry their Deleted flag into the returned packages.
            var packages = serverPackages.Select(this.ServerPackageToTemplatePackage).ToList();

            return packages;
        }

        public bool IsPresent(string packageName)
        {
            // Unlike LoadAll, items flagged deleted are skipped, and the name is matched against
            // the localized NameLocal value.
            var item = this.GetServerPackages().FirstOrDefault(x => !x.Deleted && x.NameLocal == packageName);
            return item != null;
        }

        #endregion

        /// <summary>
        /// With no modifying user on the server item, the user Guid becomes Guid.Empty and the user
        /// name an empty string.
        /// </summary>
        private void UpdateModifyInfo(TemplatePackage package, TemplateReportItem serverPackage)
        {
            package.Modify.Stamp = serverPackage.Modified;
            package.Modify.UserGuid = serverPackage.UserModify != null ? serverPackage.UserModify.Id : Guid.Empty;
            package.Modify.UserName = serverPackage.UserModify != null ? serverPackage.UserModify.NameLocal : "";
        }
        
        private TemplatePackage ServerPackageToTemplatePackage(TemplateReportItem serverPackage)
        {
            // The nested Modify initializer assigns into the Modify object that TemplatePackage
            // already holds rather than replacing it; the user fields start empty and are filled
            // below only when the server item has a modifying user.
            var package = new TemplatePackage
            {
                Guid = serverPackage.Id,
                Name = serverPackage.NameLocal,
                Data = serverPackage.Data,
                Version = serverPackage.Version,
                Deleted = serverPackage.Deleted,
                Modify = {
                    Stamp = serverPackage.Modified,
                    UserGuid = Guid.Empty,
                    UserName = ""
                }
            };

            if (serverPackage.UserModify != null)
            {
                package.Modify.UserGuid = serverPackage.UserModify.Id;
                package.Modify.UserName = serverPackage.UserModify.NameLocal;
            }

            var baseModelInfos = new List<BaseModelInfo>();

            foreach (var modelType in serverPackage.ModelTypes)
            {
                // Each stored model type is turned back into its runtime Type and paired with the
                // stored version.
                var type = TemplateModelTypes.GetTypeByModelType(modelType);
                var baseModelInfo = new BaseModelInfo(type, modelType.Version);

                baseModelInfos.Add(baseModelInfo);
            }

            package.Models = baseModelInfos;

            return package;
        }


        #region Private methods

        /// <summary>
        /// Builds the service call and runs it through AsyncCallHelper with the parent control,
        /// returning whatever helper.Call reports; Update and SetDelete follow the same pattern.
        /// </summary>
        private bool Create(TemplateReportItem item)
        {
            var methodCall = ServiceClientFactory.TemplateReportService.CreateTemplateReportItem(new ByValue<TemplateReportItem>(item));

            var helper = new AsyncCallHelper<object>(this.ParentControl);

            if (helper.Call(methodCall))
            {
                return true;
            }

            return false;
        }

        private bool Update(TemplateReportItem item)
        {
            var methodCall = ServiceClientFactory.TemplateReportService.UpdateTemplateReportItem(new ByValue<TemplateReportItem>(item));

            var helper = new AsyncCallHelper<object>(this.ParentControl);

            if (helper.Call(methodCall))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Общий метод для удаления и для восстановления элемента.
        /// </summary>
        /// <param name="item">Удаляемый элемент.</param>
        /// <returns>Успешность операции.</returns>
        private bool SetDelete(TemplateReportItem item, bool value)
        {
            // The item is passed directly here, not wrapped in ByValue as in Create and Update.
            var methodCall = ServiceClientFactory.TemplateReportService.SetDeletedTemplateReportItem(item, value);

            var helper = new AsyncCallHelper<object>(this.ParentControl);

            if (helper.Call(methodCall))
            {
                return true;
            }

            return false;
        }

        private IEnumerable<TemplateReportItem> GetServerPackages()
        {
            // Each call fetches the full item set again; GetServerPackage and IsPresent then
            // search it in memory.
            return EntityManager.INSTANCE.GetAll<TemplateReportItem>();
        }

        private TemplateReportItem GetServerPackage(Guid guid)
        {
            // Returns null when no item has this Id; if several share it, the first one found is
            // returned.
            return GetServerPackages().FirstOrDefault(x => x.Id == guid);
        }

        #endregion
    }
}
