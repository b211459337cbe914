using System;
using log4net;

namespace Brarovo.Framework.Common
{
    /// <summary>
    /// Фабрика логгеров
    /// </summary>
    public interface ILoggingFactory
    {
        ILog GetLogger(Type type);
    }
}
