using System.Globalization;
using System.Resources;

namespace Brarovo.UI.Common.Properties
{
    /// <summary>
    /// Строковые ресурсы общих экранов бэк-офиса (Brarovo.UI.Common.Properties.Resources.resources)
    /// </summary>
    internal static class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get { return resourceMan ?? (resourceMan = new ResourceManager("Brarovo.UI.Common.Properties.Resources", typeof(Resources).Assembly)); }
        }

        internal static CultureInfo Culture { get; set; }

        /// <summary>
        ///   Ищет локализованную строку, похожую на "Удалить выбранные записи ({0})?".
        /// </summary>
        internal static string ConfirmDeletionForAllSelectedRecords
        {
            get { return ResourceManager.GetString("ConfirmDeletionForAllSelectedRecords", Culture); }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на "Удалить".
        /// </summary>
        internal static string Delete
        {
            get { return ResourceManager.GetString("Delete", Culture); }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на "Удаление".
        /// </summary>
        internal static string DeleteActionCaption
        {
            get { return ResourceManager.GetString("DeleteActionCaption", Culture); }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на "Да".
        /// </summary>
        internal static string YesButtonCaption
        {
            get { return ResourceManager.GetString("YesButtonCaption", Culture); }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на "Восстановить".
        /// </summary>
        internal static string Restore
        {
            get { return ResourceManager.GetString("Restore", Culture); }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на "Скидка «{0}»".
        /// </summary>
        internal static string DiscountEditFormCaptionTemplate
        {
            get { return ResourceManager.GetString("DiscountEditFormCaptionTemplate", Culture); }
        }

        /// <summary>
        ///   Картинка "стрелка вниз" (кнопка, открывающая меню).
        /// </summary>
        internal static System.Drawing.Bitmap Down
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Down", Culture); }
        }
    }
}
