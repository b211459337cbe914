using System.Collections.Generic;

namespace Brarovo.UI.PrintTemplates.Models.Common
{
    /// <summary>
    /// Модель печати: тип, версия и бизнес-объекты, из которых шаблон берёт данные (по имени)
    /// </summary>
    public interface IModelTemplate
    {
        /// <summary>Тип модели</summary>
        TemplateModelType Type { get; }

        /// <summary>Версия модели (меняется, когда меняются её бизнес-объекты)</summary>
        int Version { get; }

        /// <summary>Бизнес-объекты модели по именам</summary>
        IDictionary<string, ModelBusinessObject> BusinessObjects { get; }
    }
}
