namespace Brarovo.UI.PrintTemplates.Core.Interfaces
{
    /// <summary>
    /// Команда
    /// </summary>
    public interface ITemplateCommand
    {
        /// <summary>
        /// Текст команды
        /// </summary>
        string Text { get; }

        /// <summary>
        /// Выполнить команду
        /// </summary>
        void Execute();
    }
}
