namespace Brarovo.UI.PrintTemplates.Core.Properties {
    /// <summary>
    ///   Класс ресурса со строгой типизацией для поиска локализованных строк и пр.
    /// </summary>
    // Этот класс создан автоматически классом StronglyTypedResourceBuilder
    // с помощью такого средства, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл .ResX и снова запустите ResGen
    // с параметром /str или перестройте свой проект VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Возвращает кэшированный экземпляр ResourceManager, используемый этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Brarovo.UI.PrintTemplates.Core.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Перезаписывает свойство CurrentUICulture текущего потока для всех
        ///   обращений к ресурсу с помощью этого класса ресурса со строгой типизацией.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Введите название шаблона печати.
        /// </summary>
        public static string EnterTemplateName {
            get {
                return ResourceManager.GetString("EnterTemplateName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Шаблон печати уже присутствует. Перезаписать шаблон &quot;{0}&quot;?.
        /// </summary>
        public static string ErrorTemplateAlreadyPresent {
            get {
                return ResourceManager.GetString("ErrorTemplateAlreadyPresent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ошибка создания шаблона печати.
        /// </summary>
        public static string ErrorTemplateCreate {
            get {
                return ResourceManager.GetString("ErrorTemplateCreate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Подготовка отчета {0}%.
        /// </summary>
        public static string PrintExecutDataReportError {
            get {
                return ResourceManager.GetString("PrintExecutDataReportError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Данные отчета отсутствуют.
        /// </summary>
        public static string PrintExecuteDataNotPresent {
            get {
                return ResourceManager.GetString("PrintExecuteDataNotPresent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Заполнение отчета данными {0}%.
        /// </summary>
        public static string PrintExecuteFillData {
            get {
                return ResourceManager.GetString("PrintExecuteFillData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Получение данных с сервера {0}%.
        /// </summary>
        public static string PrintExecuteGetFromServer {
            get {
                return ResourceManager.GetString("PrintExecuteGetFromServer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Вывод результата печати {0}%.
        /// </summary>
        public static string PrintExecuteRender {
            get {
                return ResourceManager.GetString("PrintExecuteRender", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Печать отчета.
        /// </summary>
        public static string PrintExecuteTitle {
            get {
                return ResourceManager.GetString("PrintExecuteTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Шаблон печати успешно сохранен..
        /// </summary>
        public static string PrintTemplateManagerSaveTemplateSucceed {
            get {
                return ResourceManager.GetString("PrintTemplateManagerSaveTemplateSucceed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Шаблон &quot;{0}&quot; содержит ошибки. Все равно продолжить?.
        /// </summary>
        public static string PrintTemplateReportContainsErrors {
            get {
                return ResourceManager.GetString("PrintTemplateReportContainsErrors", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Сохранить внесенные изменения в шаблон &quot;{0}&quot;?.
        /// </summary>
        public static string PrintTemplateSaveQuestion {
            get {
                return ResourceManager.GetString("PrintTemplateSaveQuestion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выберите типы печати.
        /// </summary>
        public static string SelectTemplateModel {
            get {
                return ResourceManager.GetString("SelectTemplateModel", resourceCulture);
            }
        }
    }
}
