namespace Brarovo.UI.PrintTemplates.Models.Common
{
    /// <summary>
    /// Тип и версия модели печати, под которую сделан шаблон
    /// </summary>
    public class BaseModelInfo
    {
        public BaseModelInfo()
        {
        }

        public BaseModelInfo(TemplateModelType type, int version)
        {
            Type = type;
            Version = version;
        }

        /// <summary>Тип модели</summary>
        public TemplateModelType Type { get; set; }

        /// <summary>Версия модели</summary>
        public int Version { get; set; }
    }
}
