using System.Collections.Generic;
using System.Windows.Forms;

namespace Brarovo.Common.ChildWindow
{
    /// <summary>
    /// Открытые дочерние окна программы: новое окно попадает в список, закрытое - уходит из него;
    /// уже открытое окно выводится на передний план
    /// </summary>
    public class ChildWindowsManagerBase
    {
        private static readonly List<ChildWindowBase> OpenWindows = new List<ChildWindowBase>();

        /// <summary>Открытые дочерние окна</summary>
        public IEnumerable<ChildWindowBase> Windows
        {
            get { return OpenWindows.ToArray(); }
        }

        /// <summary>Вывести уже открытое окно на передний план</summary>
        protected void ShowPresentWindow(ChildWindowBase window, IWin32Window owner, bool modal)
        {
            window.SetToFront();
        }

        /// <summary>Показать новое окно (модально - до его закрытия) и держать его в списке, пока оно открыто</summary>
        protected void ShowNewWindow(ChildWindowBase window, IWin32Window owner, bool modal)
        {
            OpenWindows.Add(window);
            window.FormClosed += (sender, args) => OpenWindows.Remove(window);
            if (modal)
            {
                window.ShowDialog(owner);
            }
            else
            {
                window.Show(owner);
            }
        }
    }
}
