namespace Brarovo.PluginAdapter.DiscountSystem.Properties
{
    /// <summary>
    ///    Класс ресурсов со строгой типизацией для поиска локализованных строк и т.п.
    /// </summary>
    // Этот класс создан автоматически классом StronglyTypedResourceBuilder
    // с помощью такого средства, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл .ResX и снова запустите ResGen
    // с параметром /str или перестройте свой проект VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources
    {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources()
        {
        }
        
        /// <summary>
        ///    Возвращает кэшированный экземпляр ResourceManager, использованный этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Brarovo.PluginAdapter.DiscountSystem.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///    Перезаписывает свойство CurrentUICulture текущего потока для всех
        ///    обращений к ресурсу с помощью этого класса ресурсов со строгой типизацией.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///    Ищет локализованную строку, похожую на Ошибка добавления скидки.
        /// </summary>
        internal static string AddDiscountCancelMessage
        {
            get
            {
                return ResourceManager.GetString("AddDiscountCancelMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Ищет локализованную строку, похожую на Ошибка добавления скидки.
        /// </summary>
        internal static string AddDiscountErrorMessage
        {
            get
            {
                return ResourceManager.GetString("AddDiscountErrorMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Ищет локализованную строку, похожую на Добавление скидки.
        /// </summary>
        internal static string AddDiscountMessage
        {
            get
            {
                return ResourceManager.GetString("AddDiscountMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Ищет локализованную строку, похожую на Ошибка добавления периода действия скидки.
        /// </summary>
        internal static string AddDiscountPeriodCancelMessage
        {
            get
            {
                return ResourceManager.GetString("AddDiscountPeriodCancelMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Ищет локализованную строку, похожую на Ошибка добавления периода действия скидки.
        /// </summary>
        internal static string AddDiscountPeriodErrorMessage
        {
            get
            {
                return ResourceManager.GetString("AddDiscountPeriodErrorMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Ищет локализованную строку, похожую на Добавление периода действия скидки.
        /// </summary>
        internal static string AddDiscountPeriodMessage
        {
            get
            {
                return ResourceManager.GetString("AddDiscountPeriodMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Ищет локализованную строку, похожую на Во всем ресторане.
        /// </summary>
        internal static string AllDiscountPlaces
        {
            get
            {
                return ResourceManager.GetString("AllDiscountPlaces", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Ищет локализованную строку, похожую на Ошибка удаления скидки.
        /// </summary>
        internal static string DeleteDiscountCancelMessage
        {
            get
            {
                return ResourceManager.GetString("DeleteDiscountCancelMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Ищет локализованную строку, похожую на Ошибка удаления скидки.
        /// </summary>
        internal static string DeleteDiscountErrorMessage
        {
            get
            {
                return ResourceManager.GetString("DeleteDiscountErrorMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Ищет локализованную строку, похожую на Удаление скидки.
        /// </summary>
        internal static string DeleteDiscountMessage
        {
            get
            {
                return ResourceManager.GetString("DeleteDiscountMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Ищет локализованную строку, похожую на Ошибка удаление периода действия скидки.
        /// </summary>
        internal static string DeleteDiscountPeriodCancelMessage
        {
            get
            {
                return ResourceManager.GetString("DeleteDiscountPeriodCancelMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Ищет локализованную строку, похожую на Ошибка удаление периода действия скидки.
        /// </summary>
        internal static string DeleteDiscountPeriodErrorMessage
        {
            get
            {
                return ResourceManager.GetString("DeleteDiscountPeriodErrorMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Ищет локализованную строку, похожую на Удаление периода действия скидки.
        /// </summary>
        internal static string DeleteDiscountPeriodMessage
        {
            get
            {
                return ResourceManager.GetString("DeleteDiscountPeriodMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Ищет локализованную строку, похожую на Ошибка восстановления скидки.
        /// </summary>
        internal static string RestoreDiscountCancelMessage
        {
            get
            {
                return ResourceManager.GetString("RestoreDiscountCancelMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Ищет локализованную строку, похожую на Ошибка восстановления скидки.
        /// </summary>
        internal static string RestoreDiscountErrorMessage
        {
            get
            {
                return ResourceManager.GetString("RestoreDiscountErrorMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Ищет локализованную строку, похожую на Восстановление скидки.
        /// </summary>
        internal static string RestoreDiscountMessage
        {
            get
            {
                return ResourceManager.GetString("RestoreDiscountMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Ищет локализованную строку, похожую на Ошибка восстановления периода действия скидки.
        /// </summary>
        internal static string RestoreDiscountPeriodCancelMessage
        {
            get
            {
                return ResourceManager.GetString("RestoreDiscountPeriodCancelMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Ищет локализованную строку, похожую на Ошибка восстановления периода действия скидки.
        /// </summary>
        internal static string RestoreDiscountPeriodErrorMessage
        {
            get
            {
                return ResourceManager.GetString("RestoreDiscountPeriodErrorMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Ищет локализованную строку, похожую на Восстановление периода действия скидки.
        /// </summary>
        internal static string RestoreDiscountPeriodMessage
        {
            get
            {
                return ResourceManager.GetString("RestoreDiscountPeriodMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Ищет локализованную строку, похожую на Скидки и надбавки.
        /// </summary>
        internal static string RMSDiscountSystemAdapterMenuGroupDiscountSystem
        {
            get
            {
                return ResourceManager.GetString("RMSDiscountSystemAdapterMenuGroupDiscountSystem", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Ищет локализованную строку, похожую на Периоды действия скидок.
        /// </summary>
        internal static string RMSDiscountSystemAdapterMenuItemDiscountPeriods
        {
            get
            {
                return ResourceManager.GetString("RMSDiscountSystemAdapterMenuItemDiscountPeriods", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Ищет локализованную строку, похожую на Скидки и надбавки.
        /// </summary>
        internal static string RMSDiscountSystemAdapterMenuItemDiscounts
        {
            get
            {
                return ResourceManager.GetString("RMSDiscountSystemAdapterMenuItemDiscounts", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Ищет локализованную строку, похожую на Ошибка изменения скидки.
        /// </summary>
        internal static string UpdateDiscountCancelMessage
        {
            get
            {
                return ResourceManager.GetString("UpdateDiscountCancelMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Ищет локализованную строку, похожую на Ошибка изменения скидки.
        /// </summary>
        internal static string UpdateDiscountErrorMessage
        {
            get
            {
                return ResourceManager.GetString("UpdateDiscountErrorMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Ищет локализованную строку, похожую на Изменение скидки.
        /// </summary>
        internal static string UpdateDiscountMessage
        {
            get
            {
                return ResourceManager.GetString("UpdateDiscountMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Ищет локализованную строку, похожую на Ошибка изменения периода действия скидки.
        /// </summary>
        internal static string UpdateDiscountPeriodCancelMessage
        {
            get
            {
                return ResourceManager.GetString("UpdateDiscountPeriodCancelMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Ищет локализованную строку, похожую на Ошибка изменения периода действия скидки.
        /// </summary>
        internal static string UpdateDiscountPeriodErrorMessage
        {
            get
            {
                return ResourceManager.GetString("UpdateDiscountPeriodErrorMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Ищет локализованную строку, похожую на Изменение периода действия скидки.
        /// </summary>
        internal static string UpdateDiscountPeriodMessage
        {
            get
            {
                return ResourceManager.GetString("UpdateDiscountPeriodMessage", resourceCulture);
            }
        }
    }
}
