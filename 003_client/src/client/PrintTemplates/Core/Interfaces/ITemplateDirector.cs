using System.Collections.Generic;
using Brarovo.UI.PrintTemplates.Models.Common;

namespace Brarovo.UI.PrintTemplates.Core.Interfaces
{
    /// <summary>
    /// Управляет процессами создания и хранения шаблонов печати
    /// </summary>
    public interface ITemplateDirector
    {
        ITemplateRepository Repository { get; }

        /// <summary>
        /// Создает и пакет шаблонов печати
        /// </summary>
        ITemplateCreator Creator { get; }

        /// <summary>
        /// Создает и пакет шаблонов печати
        /// </summary>
        /// <param name="model"> Модель печати, на основе которой будет создан шаблон</param>
        /// <param name="name"> Наименование пакета шаблонов печати</param>
        /// <returns> Пакет шаблонов печати</returns>
        TemplatePackage Invoke(List<IModelTemplate> model, string name);
    }
}
