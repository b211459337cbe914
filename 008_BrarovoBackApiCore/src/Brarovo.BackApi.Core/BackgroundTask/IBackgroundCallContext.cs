using System;
using System.Threading;

namespace Brarovo.BackApi.Core.BackgroundTask
{
    /// <summary>
    /// Провайдер информации о контексте фоновой задачи
    /// </summary>
    public interface IBackgroundCallContext
    {
        /// <summary>Идентификатор созвавшей фоновую задачу вкладки</summary>
        string TabPageId { get; }

        /// <summary>
        /// Показать диалог об успешной отмене фоновой задачи
        /// </summary>
        void ShowCancellationMessage();

        /// <summary>
        /// Показать диалог об ошибке выполнения фоновой задачи
        /// </summary>
        /// <param name="exc">исключение, вызвавшее ошибку</param>
        void ShowErrorMessage(Exception exc);

        /// <summary>
        /// Получить токен отмены
        /// </summary>
        /// <returns>Токен отмены</returns>
        CancellationToken GetCancelToken();
    }

    public interface IBackgroundTaskContext : IBackgroundCallContext
    {
        /// <summary>
        /// Была ли запрошена отмена фоновой задачи
        /// </summary>
        bool IsCancellationRequested { get; }

        bool CloseTabAfterCancellation { get; set; }

        /// <summary>
        /// Запретить отмену из пользовательского интерфейса
        /// </summary>
        void DisableUiCancellation();
    }
}
