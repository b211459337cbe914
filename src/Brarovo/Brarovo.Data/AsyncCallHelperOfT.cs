using System.Windows.Forms;

namespace Brarovo.Data
{
    /// <summary>
    /// Вызов сервера с ожиданием и результатом типа T (<see cref="Value"/>)
    /// </summary>
    public class AsyncCallHelper<T> : AsyncCallHelper
    {
        public AsyncCallHelper()
        {
        }

        public AsyncCallHelper(Control owner)
            : base(owner)
        {
        }

        public T Value
        {
            get { return (T)Result; }
        }
    }
}
