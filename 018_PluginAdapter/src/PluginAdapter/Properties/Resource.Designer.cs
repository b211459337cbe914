using System.Drawing;
using System.Globalization;
using System.IO;
using System.Resources;

namespace Brarovo.PluginAdapter.AlcoholDeclaration.Properties
{
    /// <summary>
    /// Ресурсы адаптера алкогольной декларации (Brarovo.PluginAdapter.AlcoholDeclaration.Properties.Resource.resources)
    /// </summary>
    internal static class Resource
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get { return resourceMan ?? (resourceMan = new ResourceManager("Brarovo.PluginAdapter.AlcoholDeclaration.Properties.Resource", typeof(Resource).Assembly)); }
        }

        internal static CultureInfo Culture { get; set; }

        /// <summary>
        ///   Ищет локализованную строку, похожую на "Отчёты": группа отчётов навигационной панели.
        /// </summary>
        internal static string MenuGroupReports
        {
            get { return ResourceManager.GetString("MenuGroupReports", Culture); }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на "Алкогольная декларация".
        /// </summary>
        internal static string MenuItemAlcoholDeclaration
        {
            get { return ResourceManager.GetString("MenuItemAlcoholDeclaration", Culture); }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на "Журнал алкогольных деклараций".
        /// </summary>
        internal static string MenuItemAlcoholDeclarationJournal
        {
            get { return ResourceManager.GetString("MenuItemAlcoholDeclarationJournal", Culture); }
        }

        /// <summary>
        ///   Значок группы отчётов (PNG 16x16).
        /// </summary>
        internal static Image IconGroupReports
        {
            get { return Image.FromStream(new MemoryStream((byte[])ResourceManager.GetObject("IconGroupReports", Culture))); }
        }
    }
}
