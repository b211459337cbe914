/*
 * Contract for a tab page that creates its WinForms UserControl, names and identifies it, and
 * receives load, focus, focus-loss and close callbacks on that control.
 */
using System.Windows.Forms;

namespace Brarovo.BackApi.Core
{
    public interface ITabPage
    {
        UserControl CreateControl();

        string GetTabPageName();

        string GetTabPageId();

        string GetTabPageHelpId();

        bool LoadData(UserControl control);

        void Focused(UserControl control, bool closing);

        void LostFocus(UserControl control);

        bool Closed(UserControl control);

        string TabBaseName { get; }

        int? TabHelpIndex { get; }
    }
}
