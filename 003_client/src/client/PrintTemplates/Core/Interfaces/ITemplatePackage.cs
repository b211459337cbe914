namespace Brarovo.UI.PrintTemplates.Core.Interfaces
{
    /// <summary>
    /// Пакет шаблонов печати
    /// </summary>
    public interface ITemplatePackage
    {
        /// <summary>
        /// Наименование
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Данные в плоском формате
        /// </summary>
        string Data { get; }
    }
}
