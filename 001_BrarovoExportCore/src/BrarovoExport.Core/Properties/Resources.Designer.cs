namespace BrarovoExport.Core.Properties {
    /// <summary>
    ///   Класс ресурса со строгим типом для поиска локализованных строк и пр.
    /// </summary>
    // Этот класс создан автоматически классом StronglyTypedResourceBuilder
    // с помощью такого средства, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл .ResX и снова запустите ResGen
    // с параметром /str или перестройте свой проект VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Возвращает кэшированный экземпляр ResourceManager, использованный этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("BrarovoExport.Core.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Перезаписывает свойство CurrentUICulture текущего потока для всех
        ///   обращений к ресурсу с помощью этого класса ресурса со строгим типом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на (передается документ)
        ///Вид затрат={0}
        ///Комментарий={1}.
        /// </summary>
        internal static string CashFlowExportDocumentRecord_CashFlowExportDocumentRecordTransfer {
            get {
                return ResourceManager.GetString("CashFlowExportDocumentRecord_CashFlowExportDocumentRecordTransfer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Tабель сотрудников оргазации с начала года .
        /// </summary>
        internal static string EmploeeTimeSheetDocumentRecordCommentBase {
            get {
                return ResourceManager.GetString("EmploeeTimeSheetDocumentRecordCommentBase", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на за смену {0}-{1}..
        /// </summary>
        internal static string EmploeeTimeSheetDocumentRecordCommentDateMask {
            get {
                return ResourceManager.GetString("EmploeeTimeSheetDocumentRecordCommentDateMask", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на для структурного подразделения .
        /// </summary>
        internal static string EmploeeTimeSheetDocumentRecordCommentDepartment {
            get {
                return ResourceManager.GetString("EmploeeTimeSheetDocumentRecordCommentDepartment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Сессия: {0} Касса: {1} Фиск. сессия: {2} Фискальный сер. номер: {3}.
        /// </summary>
        internal static string ExportDataCommentMask {
            get {
                return ResourceManager.GetString("ExportDataCommentMask", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Дата: {0} Провайдер: {1}.
        /// </summary>
        internal static string ExportDataDataTime {
            get {
                return ResourceManager.GetString("ExportDataDataTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Похожа на (ТОВАР).
        /// </summary>
        internal static string ExportItem {
            get {
                return ResourceManager.GetString("ExportItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Сессия: {0} Касса: {1}.
        /// </summary>
        internal static string ProfitTackingExportDocumentRecordCommentMask {
            get {
                return ResourceManager.GetString("ProfitTackingExportDocumentRecordCommentMask", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Сессия: {0} Касса: {1} Фиск. сессия: {2} Фискальный сер. номер: {3}.
        /// </summary>
        internal static string SessionOrdersDocumentRecordCommentMask {
            get {
                return ResourceManager.GetString("SessionOrdersDocumentRecordCommentMask", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Нет.
        /// </summary>
        internal static string TextNo {
            get {
                return ResourceManager.GetString("TextNo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Да.
        /// </summary>
        internal static string TextYes {
            get {
                return ResourceManager.GetString("TextYes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ошибки отправления.
        /// </summary>
        internal static string UnloadedFilesInfo {
            get {
                return ResourceManager.GetString("UnloadedFilesInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Отменить выгрузку?.
        /// </summary>
        internal static string UnloadingInfo {
            get {
                return ResourceManager.GetString("UnloadingInfo", resourceCulture);
            }
        }
    }
}
