using System.Collections.Generic;

namespace Brarovo.UI.PrintTemplates.Core.Interfaces
{
    /// <summary>
    /// Хранилище шаблонов печати
    /// </summary>
    public interface ITemplateRepository
    {
        /// <summary>
        /// Сохранение шаблона
        /// </summary>
        /// <param name="package">шаблон печати для сохранения</param>
        /// <returns>true - сохранение прошло успешно</returns>
        bool Save(TemplatePackage package);

        /// <summary>
        /// Удаление шаблона
        /// </summary>
        /// <param name="package">шаблон печати для удаления</param>
        /// <returns>true - удаление прошло успешно</returns>
        bool Delete(TemplatePackage package);

        /// <summary>
        /// Восстановление удаленного шаблона
        /// </summary>
        /// <param name="package">шаблон печати для восстановления</param>
        /// <returns>true - восстановление прошло успешно</returns>
        bool Restore(TemplatePackage package);

        /// <summary>
        /// Переименование шаблона
        /// </summary>
        /// <param name="package">шаблон печати для переименования</param>
        /// <param name="newName">новое имя шаблона печати</param>
        /// <returns>true - переименование прошло успешно</returns>
        bool Rename(TemplatePackage package, string newName);

        /// <summary>
        /// Получение всех шаблонов печати
        /// </summary>
        /// <returns>список всех шаблонов печати</returns>
        List<TemplatePackage> LoadAll();

        /// <summary>
        /// Наличие шаблонов печати в хранилище с указанным именем
        /// </summary>
        /// <param name="packageName">имя шаблона</param>
        /// <returns>true - шаблон печати присутствует в хранилище</returns>
        bool IsPresent(string packageName);
    }
}
