/*
 * Factory that creates file-based layout helpers for one directory. Its overloads all funnel into
 * the four-argument one, with restore set to true. That one builds the helper and, when restore is
 * true, loads the layout right away.
 */
using System.Windows.Forms;

namespace Brarovo.Windows.Forms.Helper
{
    /// <summary>
    /// Создаёт <see cref="RMSLayoutSaveHelper"/> с раскладками в папке saveDir; задаётся запуском программы в
    /// <see cref="LayoutSaveHelperBuilder.Factory"/>
    /// </summary>
    public class RMSLayoutSaveHelperFactory : LayoutSaveHelperFactory
    {
        public RMSLayoutSaveHelperFactory(string saveDir)
        {
            SaveDir = saveDir;
        }

        public string SaveDir { get; private set; }

        public override BaseLayoutSaveHelper CreateInstance(Control control)
        {
            // The control's Name serves as the layout name, so controls with the same Name share
            // one layout file.
            return CreateInstance(control, null, true, control.Name);
        }

        public override BaseLayoutSaveHelper CreateInstance(Control control, DefaultLayoutCallback layoutCallback, string uniqueLayoutName)
        {
            return CreateInstance(control, layoutCallback, true, uniqueLayoutName);
        }

        /// <param name="restore">сразу восстановить сохранённую раскладку</param>
        public override BaseLayoutSaveHelper CreateInstance(Control control, DefaultLayoutCallback layoutCallback, bool restore, string uniqueLayoutName)
        {
            var helper = new RMSLayoutSaveHelper(SaveDir, control, layoutCallback, uniqueLayoutName);
            if (restore)
            {
                // LoadLayout either restores the saved file or, if there is none, calls
                // layoutCallback for the default layout.
                helper.LoadLayout();
            }
            return helper;
        }
    }
}
