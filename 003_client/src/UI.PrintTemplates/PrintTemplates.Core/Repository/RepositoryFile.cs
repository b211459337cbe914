/*
 * Keeps print template packages as XML files in a folder beside the running assembly, one file per
 * package named from its name and Guid. Save serializes a package to its file; Delete and Restore
 * only set the Deleted flag and save again, so deleted packages stay on disk. Rename goes through
 * Delete and Save, and LoadAll and IsPresent read every XML file in the folder back.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using Brarovo.Framework.Common;
using Brarovo.UI.PrintTemplates.Core.Interfaces;
using System;
using System.Linq;
using System.Xml;
using System.Reflection;

namespace Brarovo.UI.PrintTemplates.Core.Repository
{
    /// <summary>
    /// Операции с отчетами, сохраняемыми в файлах.
    /// </summary>
    public class RepositoryFile : ITemplateRepository
    {
        /// <summary>
        /// Папка сохранения файлов с моделями печати
        /// </summary>
        public string SaveDir { get; set; }

        private const string SaveDirName = "CustomTemplates";

        public RepositoryFile()
        {
            // Defaults to a CustomTemplates folder next to the executing assembly; SaveDir can be
            // set afterwards to point elsewhere.
            SaveDir = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), SaveDirName);
        }

        private string GetFileName(TemplatePackage package)
        {
            // Name and Guid together form the file name, so a package named "Invoice" maps to
            // "Invoice ({guid}).xml" inside SaveDir, and changing the name yields a different
            // file.
            var name = string.Format("{0} ({1})", package.Name, package.Guid);
            return Path.Combine(SaveDir, name) + ".xml";
        }


        #region ITemplateRepository Members

        /// <summary>
        /// insert or update report package 
        /// </summary>
        public bool Save(TemplatePackage package)
        {
            if (!Directory.Exists(SaveDir))
            {
                Directory.CreateDirectory(SaveDir);
            }

            var fileName = GetFileName(package);

            var serializer = new XmlSerializer(package.GetType());

            // StreamWriter replaces an existing file of the same name, which is how an already
            // saved package gets updated.
            using (var writer = new StreamWriter(fileName))
            {
                serializer.Serialize(writer, package);
            }


            return true;
        }


        /// <summary>
        /// Востановить пакет отчета.
        /// </summary>
        /// <param name="package">Пакет отчета.</param>
        public bool Restore(TemplatePackage package)
        {
            if (package == null)
            {
                return false;
            }

            package.Deleted = false;
            return this.Save(package);
        }

        /// <summary>
        /// Переименовать пакет отчета.
        /// </summary>
        public bool Rename(TemplatePackage package, string newName)
        {
            if (package == null)
            {
                return false;
            }

            // This check runs before the empty check, so passing the current name succeeds without
            // touching disk even when that name is empty.
            if (newName == package.Name)
            {
                return true;
            }

            if (newName.IsNullOrEmpty())
            {
                return false;
            }

            // Delete marks and saves the file under the old name; the name is then changed and the
            // original Deleted flag put back before saving under the new name, so the old file
            // stays on disk flagged deleted.
            var deleted = package.Deleted;
            this.Delete(package);
            package.Name = newName;
            package.Deleted = deleted;
            this.Save(package);

            return true;
        }

        /// <summary>
        /// load all report packages
        /// </summary>
        public List<TemplatePackage> LoadAll()
        {
            var list = new List<TemplatePackage>();

            if (Directory.Exists(SaveDir))
            {

                var files = Directory.GetFiles(SaveDir, "*.xml");

                foreach (var file in files)
                {
                    var xmlSerializer = new XmlSerializer(typeof (TemplatePackage));
                    using (var reader = new XmlTextReader(file))
                    {
                        // Prohibiting DTDs and clearing the resolver keeps the reader from
                        // processing document type definitions or fetching external resources for
                        // each file.
                        reader.DtdProcessing = DtdProcessing.Prohibit;
                        reader.XmlResolver = null;
                        // Nothing catches here, so a file that cannot be read as a TemplatePackage
                        // ends the whole load with an exception.
                        var package = (TemplatePackage)xmlSerializer.Deserialize(reader);
                        list.Add(package);
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// set report package to deleted =  true
        /// </summary>
        public bool Delete(TemplatePackage package)
        {
            if (package == null)
            {
                return false;
            }

            package.Deleted = true;
            return this.Save(package);
        }

        public bool IsPresent(string packageName)
        {
            var listPackages = LoadAll();

            // Compares against every loaded package, including those flagged deleted.
            var result = listPackages.Any(x => x.Name == packageName);

            return result;
        }

        #endregion
    }
}
