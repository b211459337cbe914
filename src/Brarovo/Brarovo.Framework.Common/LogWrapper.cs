using System;
using log4net;

namespace Brarovo.Framework.Common
{
    /// <summary>
    /// Логгер класса, создаваемый при первом обращении (после настройки log4net)
    /// </summary>
    public class LogWrapper
    {
        private readonly Type type;
        private ILog log;

        public LogWrapper(Type type)
        {
            this.type = type;
        }

        public ILog Log
        {
            get { return log ?? (log = LogFactory.Instance.GetLogger(type)); }
        }
    }
}
