using System.Globalization;
using System.Resources;

namespace Brarovo.Common.Properties
{
    /// <summary>
    /// Строковые ресурсы общих данных (Brarovo.Common.Properties.Resources.resources)
    /// </summary>
    public static class Resources
    {
        private static ResourceManager resourceMan;

        public static ResourceManager ResourceManager
        {
            get { return resourceMan ?? (resourceMan = new ResourceManager("Brarovo.Common.Properties.Resources", typeof(Resources).Assembly)); }
        }

        public static CultureInfo Culture { get; set; }

        /// <summary>
        ///   Ищет локализованную строку, похожую на "(без номера)": номер заказа на доставку ещё не присвоен.
        /// </summary>
        public static string DeliveryNumberUnsetWrapper
        {
            get { return ResourceManager.GetString("DeliveryNumberUnsetWrapper", Culture); }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на "{0} (разделён по кассам)": номер заказа, разделённого по кассам.
        /// </summary>
        public static string DeliverySplitByCashRegistersNumberFormat
        {
            get { return ResourceManager.GetString("DeliverySplitByCashRegistersNumberFormat", Culture); }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на "с {0} по {1}": период с первой по вторую дату.
        /// </summary>
        public static string PeriodFromTo
        {
            get { return ResourceManager.GetString("PeriodFromTo", Culture); }
        }
    }
}
