using System;

namespace Brarovo.Framework.UI.Common
{
    /// <summary>
    /// Вкладки главного окна бэк-офиса для экранов, открытых во вкладках: окно, которое ведёт вкладки, задаёт,
    /// как закрыть текущую (<see cref="CurrentTabCloser"/>), экран просит об этом через <see cref="DeleteCurrentTab"/>
    /// </summary>
    public class TabManager
    {
        public static readonly TabManager INSTANCE = new TabManager();

        private TabManager()
        {
        }

        /// <summary>Закрывает текущую вкладку главного окна (с её проверкой закрытия)</summary>
        public Action CurrentTabCloser { get; set; }

        /// <summary>
        /// Закрыть текущую вкладку
        /// </summary>
        public void DeleteCurrentTab()
        {
            var closer = CurrentTabCloser;
            if (closer != null)
            {
                closer();
            }
        }
    }
}
