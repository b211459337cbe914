using log4net.Appender;
using log4net.Core;

namespace Brarovo.Front
{
    /// <summary>
    /// Показывает в окне фронта записи журнала (предупреждения и ошибки устройств, которые они только пишут в журнал)
    /// </summary>
    public class WindowLogAppender : AppenderSkeleton
    {
        private readonly MainForm window;

        public WindowLogAppender(MainForm window)
        {
            this.window = window;
        }

        protected override void Append(LoggingEvent loggingEvent)
        {
            var logger = loggingEvent.LoggerName;
            window.Report(logger.Substring(logger.LastIndexOf('.') + 1), "журнал: " + loggingEvent.Level.Name, loggingEvent.RenderedMessage,
                loggingEvent.ExceptionObject == null ? null : loggingEvent.ExceptionObject.Message);
        }
    }
}
