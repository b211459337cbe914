using System.Globalization;
using System.Resources;

namespace Brarovo.Framework.Properties
{
    /// <summary>
    /// Строковые ресурсы общих компонентов (Brarovo.Framework.Properties.Resources.resources)
    /// </summary>
    internal static class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get { return resourceMan ?? (resourceMan = new ResourceManager("Brarovo.Framework.Properties.Resources", typeof(Resources).Assembly)); }
        }

        internal static CultureInfo Culture { get; set; }

        /// <summary>
        ///   Ищет локализованную строку, похожую на "Добавить".
        /// </summary>
        internal static string Add
        {
            get { return ResourceManager.GetString("Add", Culture); }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на "Не удалось скопировать значение ячейки: {0}".
        /// </summary>
        internal static string BrarovoGridClipboardDataCellFormerError
        {
            get { return ResourceManager.GetString("BrarovoGridClipboardDataCellFormerError", Culture); }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на "Нет данных".
        /// </summary>
        internal static string BrarovoGridEmpty
        {
            get { return ResourceManager.GetString("BrarovoGridEmpty", Culture); }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на "Недопустимый префикс: префикс не может заканчиваться символом *".
        /// </summary>
        internal static string CardProcessorInvalidPrefix
        {
            get { return ResourceManager.GetString("CardProcessorInvalidPrefix", Culture); }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на "Недопустимый суффикс: суффикс не может начинаться символом *".
        /// </summary>
        internal static string CardProcessorInvalidSuffix
        {
            get { return ResourceManager.GetString("CardProcessorInvalidSuffix", Culture); }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на "Закрыть".
        /// </summary>
        internal static string CloseAction
        {
            get { return ResourceManager.GetString("CloseAction", Culture); }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на "Копировать".
        /// </summary>
        internal static string Copy
        {
            get { return ResourceManager.GetString("Copy", Culture); }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на "Копировать в буфер обмена".
        /// </summary>
        internal static string CopyToClipboard
        {
            get { return ResourceManager.GetString("CopyToClipboard", Culture); }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на "Вырезать".
        /// </summary>
        internal static string Cut
        {
            get { return ResourceManager.GetString("Cut", Culture); }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на "Подтверждение".
        /// </summary>
        internal static string DefaultConfirmationDialogCaption
        {
            get { return ResourceManager.GetString("DefaultConfirmationDialogCaption", Culture); }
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
        ///   Ищет локализованную строку, похожую на "Удалить выбранный элемент?".
        /// </summary>
        internal static string DeleteSelectedItemQuestion
        {
            get { return ResourceManager.GetString("DeleteSelectedItemQuestion", Culture); }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на "Удалить выбранные элементы?".
        /// </summary>
        internal static string DeleteSelectedItemsQuestion
        {
            get { return ResourceManager.GetString("DeleteSelectedItemsQuestion", Culture); }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на "Редактировать".
        /// </summary>
        internal static string Edit
        {
            get { return ResourceManager.GetString("Edit", Culture); }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на "Ошибка".
        /// </summary>
        internal static string ErrorMessageCaption
        {
            get { return ResourceManager.GetString("ErrorMessageCaption", Culture); }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на "По умолчанию".
        /// </summary>
        internal static string FieldChooserDefault
        {
            get { return ResourceManager.GetString("FieldChooserDefault", Culture); }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на "Введите новое название столбца".
        /// </summary>
        internal static string FieldChooserEnterNewColumnName
        {
            get { return ResourceManager.GetString("FieldChooserEnterNewColumnName", Culture); }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на "Оптимальная ширина".
        /// </summary>
        internal static string FieldChooserOptimalWidth
        {
            get { return ResourceManager.GetString("FieldChooserOptimalWidth", Culture); }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на "Переименовать".
        /// </summary>
        internal static string FieldChooserRename
        {
            get { return ResourceManager.GetString("FieldChooserRename", Culture); }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на "Есть несохранённые изменения. Продолжить без сохранения?".
        /// </summary>
        internal static string GuiUtilContinueWithUnsavedDataMessage
        {
            get { return ResourceManager.GetString("GuiUtilContinueWithUnsavedDataMessage", Culture); }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на "Информация".
        /// </summary>
        internal static string GuiUtilInfoMessageCaption
        {
            get { return ResourceManager.GetString("GuiUtilInfoMessageCaption", Culture); }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на "Сохранить изменения?".
        /// </summary>
        internal static string GuiUtilSaveDataQuestionMessage
        {
            get { return ResourceManager.GetString("GuiUtilSaveDataQuestionMessage", Culture); }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на "Предупреждение".
        /// </summary>
        internal static string GuiUtilWarningMessageCaption
        {
            get { return ResourceManager.GetString("GuiUtilWarningMessageCaption", Culture); }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на "Недопустимый префикс: префикс не может заканчиваться символом *".
        /// </summary>
        internal static string KodosRDProcessor_SerialPortDataReceivedPrefix
        {
            get { return ResourceManager.GetString("KodosRDProcessor_SerialPortDataReceivedPrefix", Culture); }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на "Недопустимый суффикс: суффикс не может начинаться символом *".
        /// </summary>
        internal static string KodosRDProcessor_SerialPortDataReceivedSuffix
        {
            get { return ResourceManager.GetString("KodosRDProcessor_SerialPortDataReceivedSuffix", Culture); }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на "Нет".
        /// </summary>
        internal static string No
        {
            get { return ResourceManager.GetString("No", Culture); }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на "Вставить".
        /// </summary>
        internal static string Paste
        {
            get { return ResourceManager.GetString("Paste", Culture); }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на "Да".
        /// </summary>
        internal static string Yes
        {
            get { return ResourceManager.GetString("Yes", Culture); }
        }
        /// <summary>
        ///   Ищет локализованную строку, похожую на "Запрос к серверу".
        /// </summary>
        internal static string AsyncCallHelperCaption
        {
            get { return ResourceManager.GetString("AsyncCallHelperCaption", Culture); }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на "Выполняется запрос к серверу...".
        /// </summary>
        internal static string AsyncCallHelperMessage
        {
            get { return ResourceManager.GetString("AsyncCallHelperMessage", Culture); }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на "Ошибка при обращении к серверу".
        /// </summary>
        internal static string AsyncCallHelperErrorMessage
        {
            get { return ResourceManager.GetString("AsyncCallHelperErrorMessage", Culture); }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на "Ожидание ответа сервера отменено".
        /// </summary>
        internal static string AsyncCallHelperCancelMessage
        {
            get { return ResourceManager.GetString("AsyncCallHelperCancelMessage", Culture); }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на "Отмена".
        /// </summary>
        internal static string Cancel
        {
            get { return ResourceManager.GetString("Cancel", Culture); }
        }
    }
}
