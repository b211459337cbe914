using Brarovo.BackApi.Core.Departments;

namespace Brarovo.UI
{
    /// <summary>
    /// Конфигурация бэк-офиса: отдельное предприятие (RMS) или сеть (Chain). Те же сведения, что у
    /// <see cref="MultiDepartmentsProvider"/>, который задаёт запуск программы.
    /// </summary>
    public class VisualConfiguration
    {
        public static readonly VisualConfiguration INSTANCE = new VisualConfiguration();

        private VisualConfiguration()
        {
        }

        /// <summary>Бэк-офис сети</summary>
        public bool IsChain
        {
            get { return MultiDepartmentsProvider.Instance.IsChain; }
        }

        /// <summary>Бэк-офис отдельного предприятия</summary>
        public bool IsRMS
        {
            get { return MultiDepartmentsProvider.Instance.IsRms; }
        }
    }
}
