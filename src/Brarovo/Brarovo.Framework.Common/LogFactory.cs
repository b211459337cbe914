using System;
using System.IO;
using log4net;
using log4net.Config;

namespace Brarovo.Framework.Common
{
    /// <summary>
    /// Логгеры log4net продукта. Конфигурация читается из файла log4net; папка логов доступна в нём
    /// как свойство <c>%property{LogFolder}</c>.
    /// </summary>
    public class LogFactory : ILoggingFactory
    {
        public static readonly LogFactory Instance = new LogFactory();

        private LogFactory()
        {
        }

        /// <summary>
        /// Настроить log4net из файла конфигурации; логи пишутся в папку logFolder (создаётся при необходимости)
        /// </summary>
        public void ConfigureFromConfig(string configPath, string logFolder)
        {
            Directory.CreateDirectory(logFolder);
            GlobalContext.Properties["LogFolder"] = logFolder;
            XmlConfigurator.Configure(new FileInfo(configPath));
        }

        public ILog GetLogger(Type type)
        {
            return LogManager.GetLogger(type);
        }

        public ILog GetLogger<T>()
        {
            return GetLogger(typeof(T));
        }
    }
}
