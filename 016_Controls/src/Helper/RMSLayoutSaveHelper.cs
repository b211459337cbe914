/*
 * Keeps layouts in files: each layout is an .xml file in saveDir, named after UniqueLayoutName.
 * The base class calls SavedLayoutExists, OpenRead and OpenWrite, and all three go through
 * FilePath. The directory is only created when a layout is written. The static helpers find the
 * directory of the configured factory and delete a whole directory.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Brarovo.Framework.Common;

namespace Brarovo.Windows.Forms.Helper
{
    /// <summary>
    /// Раскладки в файлах: одна раскладка - файл "имя раскладки.xml" в папке раскладок (у каждого пользователя своя),
    /// которую задаёт <see cref="RMSLayoutSaveHelperFactory"/> в <see cref="LayoutSaveHelperBuilder.Factory"/>
    /// </summary>
    public class RMSLayoutSaveHelper : BaseLayoutSaveHelper
    {
        private readonly string saveDir;

        public RMSLayoutSaveHelper(string saveDir, Control control, DefaultLayoutCallback layoutCallback, string uniqueLayoutName)
            : base(control, layoutCallback, uniqueLayoutName)
        {
            this.saveDir = saveDir;
        }

        /// <summary>
        /// Файл раскладки
        /// </summary>
        public string FilePath
        {
            get
            {
                var invalid = Path.GetInvalidFileNameChars();
                // Characters not allowed in file names become '_'; for example "Orders/List" gives
                // "Orders_List.xml", and a null name gives just ".xml".
                var name = new string((UniqueLayoutName ?? string.Empty).Select(c => invalid.Contains(c) ? '_' : c).ToArray());
                return Path.Combine(saveDir, name + ".xml");
            }
        }

        /// <summary>
        /// Папка раскладок текущего пользователя
        /// </summary>
        public static string GetSaveDir()
        {
            var factory = LayoutSaveHelperBuilder.Factory as RMSLayoutSaveHelperFactory;
            if (factory == null)
            {
                // Also thrown when Factory is null, because the "as" cast then yields null.
                throw new BrarovoException("Layouts are not saved to files: LayoutSaveHelperBuilder.Factory is not a RMSLayoutSaveHelperFactory");
            }
            return factory.SaveDir;
        }

        /// <summary>
        /// Удалить папку раскладок со всеми раскладками
        /// </summary>
        public static void DeleteSaveDir(string saveDir)
        {
            if (Directory.Exists(saveDir))
            {
                // Recursive delete, so every saved layout in the directory is removed.
                Directory.Delete(saveDir, true);
            }
        }

        public override bool SavedLayoutExists()
        {
            return File.Exists(FilePath);
        }

        protected override Stream OpenRead()
        {
            return File.OpenRead(FilePath);
        }

        protected override Stream OpenWrite()
        {
            // CreateDirectory does nothing if the directory already exists; File.Create truncates
            // an existing layout file, replacing it.
            Directory.CreateDirectory(saveDir);
            return File.Create(FilePath);
        }
    }
}
