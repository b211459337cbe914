namespace Brarovo.UI.Properties
{
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// Строки и картинки экранов администрирования (Brarovo.UI.Properties.Resources.resources)
    /// </summary>
    internal static class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get { return resourceMan ?? (resourceMan = new ResourceManager("Brarovo.UI.Properties.Resources", typeof(Resources).Assembly)); }
        }

        internal static CultureInfo Culture { get; set; }

        /// <summary>
        ///   Ищет локализованную строку, похожую на "Кэш сущностей будет очищен, и программа перезапустится. Продолжить?".
        /// </summary>
        internal static string SystemSettingsClearCacheWarning
        {
            get { return ResourceManager.GetString("SystemSettingsClearCacheWarning", Culture); }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на "Все сохранённые раскладки таблиц (папка {0}) будут удалены. Продолжить?".
        /// </summary>
        internal static string SystemSettingsClearLayoutsWarning
        {
            get { return ResourceManager.GetString("SystemSettingsClearLayoutsWarning", Culture); }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на "Раскладки таблиц удалены: таблицы откроются в виде по умолчанию.".
        /// </summary>
        internal static string SystemSettingsClearLayoutsSuccess
        {
            get { return ResourceManager.GetString("SystemSettingsClearLayoutsSuccess", Culture); }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на "Выберите хотя бы один день недели.".
        /// </summary>
        internal static string CostCorrectionSelectAtLeastOneDayOfWeekError
        {
            get { return ResourceManager.GetString("CostCorrectionSelectAtLeastOneDayOfWeekError", Culture); }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на "Добавьте хотя бы одно время запуска.".
        /// </summary>
        internal static string CostCorrectionSelectTimeMissedError
        {
            get { return ResourceManager.GetString("CostCorrectionSelectTimeMissedError", Culture); }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на "Введите выражение расписания (cron).".
        /// </summary>
        internal static string CostCorrectionCronExpressionMissedError
        {
            get { return ResourceManager.GetString("CostCorrectionCronExpressionMissedError", Culture); }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на "день,дня,дней".
        /// </summary>
        internal static string DayWordForms
        {
            get { return ResourceManager.GetString("DayWordForms", Culture); }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на "час,часа,часов".
        /// </summary>
        internal static string HourWordForms
        {
            get { return ResourceManager.GetString("HourWordForms", Culture); }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на "каждый,каждые,каждые".
        /// </summary>
        internal static string EveryWordForms
        {
            get { return ResourceManager.GetString("EveryWordForms", Culture); }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на "Группы связи франшизы недоступны: данные этого сервера реплицируются на сервер сети.".
        /// </summary>
        internal static string FranchiseSettingsManagerDisabledInReplicatingRms
        {
            get { return ResourceManager.GetString("FranchiseSettingsManagerDisabledInReplicatingRms", Culture); }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на "Группы связи франшизы недоступны: включите репликацию (свойство сервера enable-replication).".
        /// </summary>
        internal static string FranchiseSettingsManagerSetEnableReplicationInBrarovoProperties
        {
            get { return ResourceManager.GetString("FranchiseSettingsManagerSetEnableReplicationInBrarovoProperties", Culture); }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на "Выберите группу связи.".
        /// </summary>
        internal static string FranchiseSettingsManagerChooseConnectionGroup
        {
            get { return ResourceManager.GetString("FranchiseSettingsManagerChooseConnectionGroup", Culture); }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на "Сообщение проверки связи отправлено. Ответы - на вкладке «Сообщения проверки связи».".
        /// </summary>
        internal static string FranchiseSettingsManagerMessageSent
        {
            get { return ResourceManager.GetString("FranchiseSettingsManagerMessageSent", Culture); }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на "Введите название группы связи.".
        /// </summary>
        internal static string FranchiseConnectionGroupDialogNameMustBeDefined
        {
            get { return ResourceManager.GetString("FranchiseConnectionGroupDialogNameMustBeDefined", Culture); }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на "Отметьте хотя бы одно подразделение.".
        /// </summary>
        internal static string FranchiseConnectionGroupDialogAtLeastOneDepartmentMustBeChecked
        {
            get { return ResourceManager.GetString("FranchiseConnectionGroupDialogAtLeastOneDepartmentMustBeChecked", Culture); }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на "Загрузка системных событий.{0}Подождите...".
        /// </summary>
        internal static string SystemEventsPageWaitForLoading
        {
            get { return ResourceManager.GetString("SystemEventsPageWaitForLoading", Culture); }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на "Не удалось загрузить системные события.{0}".
        /// </summary>
        internal static string SystemEventsPageLoadingFailed
        {
            get { return ResourceManager.GetString("SystemEventsPageLoadingFailed", Culture); }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на "Загрузка системных событий прервана пользователем.".
        /// </summary>
        internal static string SystemEventsPageLoadingInterruptedByUser
        {
            get { return ResourceManager.GetString("SystemEventsPageLoadingInterruptedByUser", Culture); }
        }

        /// <summary>
        ///   Картинка "стрелка вправо" (кнопка загрузки данных).
        /// </summary>
        internal static System.Drawing.Bitmap Right
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Right", Culture); }
        }
    }
}
