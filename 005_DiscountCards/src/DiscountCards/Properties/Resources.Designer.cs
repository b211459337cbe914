using System.Globalization;
using System.Resources;

namespace Brarovo.UI.DiscountCards.Properties
{
    /// <summary>
    /// Строковые ресурсы экранов дисконтных карт (Brarovo.UI.DiscountCards.Properties.Resources.resources)
    /// </summary>
    internal static class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get { return resourceMan ?? (resourceMan = new ResourceManager("Brarovo.UI.DiscountCards.Properties.Resources", typeof(Resources).Assembly)); }
        }

        internal static CultureInfo Culture { get; set; }

        /// <summary>
        ///   Ищет локализованную строку, похожую на "Карта с этим номером привязана к гостю {0}. Отвязать карту от гостя?".
        /// </summary>
        internal static string CanUnlinkCustomerConfirmation
        {
            get { return ResourceManager.GetString("CanUnlinkCustomerConfirmation", Culture); }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на "Карта с таким номером уже есть".
        /// </summary>
        internal static string CardNumberExistError
        {
            get { return ResourceManager.GetString("CardNumberExistError", Culture); }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на "Введите номер карты".
        /// </summary>
        internal static string CardNumberIsEmptyError
        {
            get { return ResourceManager.GetString("CardNumberIsEmptyError", Culture); }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на "Выберите тип карты".
        /// </summary>
        internal static string CardTypeIsEmptyError
        {
            get { return ResourceManager.GetString("CardTypeIsEmptyError", Culture); }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на "{0} {1}, тел. {2}, карта {3}".
        /// </summary>
        internal static string CustomerInfo
        {
            get { return ResourceManager.GetString("CustomerInfo", Culture); }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на "У гостя {1} уже есть карта {0}. Удалить её, чтобы привязать к гостю карту {2}?".
        /// </summary>
        internal static string DeleteDuplicateDiscountCardConfirmation
        {
            get { return ResourceManager.GetString("DeleteDuplicateDiscountCardConfirmation", Culture); }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на "Удалить дисконтную карту {0} (владелец: {1}, тип: {2})?".
        /// </summary>
        internal static string DiscountCardListDeleteCardConfirmation
        {
            get { return ResourceManager.GetString("DiscountCardListDeleteCardConfirmation", Culture); }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на "Удаление карты".
        /// </summary>
        internal static string DiscountCardListDeleteCardConfirmButtonCaption
        {
            get { return ResourceManager.GetString("DiscountCardListDeleteCardConfirmButtonCaption", Culture); }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на "Группировать".
        /// </summary>
        internal static string Group
        {
            get { return ResourceManager.GetString("Group", Culture); }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на "Выберите гостя, к которому привязать карту".
        /// </summary>
        internal static string OwnerNameIsEmptyInfo
        {
            get { return ResourceManager.GetString("OwnerNameIsEmptyInfo", Culture); }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на "У гостя {0} номер карты {1}. Заменить его на {2}?".
        /// </summary>
        internal static string ReplaceCustomerCardNumberConfirmation
        {
            get { return ResourceManager.GetString("ReplaceCustomerCardNumberConfirmation", Culture); }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на "Разгруппировать".
        /// </summary>
        internal static string UnGroup
        {
            get { return ResourceManager.GetString("UnGroup", Culture); }
        }
    }
}
