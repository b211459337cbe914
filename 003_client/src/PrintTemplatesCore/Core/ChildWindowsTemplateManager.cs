/*
 * Opens a template editor per package, bringing forward an open window whose Id equals the package
 * Guid rather than creating a second one.
 */
using System.Linq;
using System.Windows.Forms;
using Brarovo.Common.ChildWindow;
using Brarovo.Editors;

namespace Brarovo.UI.PrintTemplates.Core
{
    public class ChildWindowsTemplateManager : ChildWindowsManagerBase
    {
        public void ShowDesigner(TemplatePackage package)
        {
            var window = (ChildWindowBase) Windows.FirstOrDefault(win => win.Id == package.Guid);

            // Null means no editor for this package is open yet.
            if (window != null)
            {
                ShowPresentWindow(window, null, false);
                return;
            }

            var editor = new TemplateEditorWindow(package);
            ShowNewWindow(editor, null, false);
        }
    }
}
