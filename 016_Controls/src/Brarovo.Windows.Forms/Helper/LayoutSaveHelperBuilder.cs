/*
 * Lets callers create layout-save helpers without knowing the concrete type. Each
 * CreateLayoutSaveHelper overload checks that a factory is installed in the static Factory
 * property, then passes its arguments unchanged to the matching CreateInstance.
 */
using Brarovo.Framework;
using Brarovo.Framework.Common;
using System.Windows.Forms;

namespace Brarovo.Windows.Forms.Helper
{
    public static class LayoutSaveHelperBuilder
    {
        /// <summary>
        /// Shared by every caller; it stays null until assigned, and replacing it changes what each
        /// later call creates.
        /// </summary>
        public static LayoutSaveHelperFactory Factory { get; set; }

        /// <summary>
        /// Throws BrarovoException when no factory is set, so a missing setup fails with this
        /// message instead of a NullReferenceException.
        /// </summary>
        private static void CheckFactory()
        {
            if (Factory == null)
            {
                throw new BrarovoException("LayoutSaveHelperFactory is null");
            }
        }

        public static BaseLayoutSaveHelper CreateLayoutSaveHelper(Control control)
        {
            CheckFactory();
            return Factory.CreateInstance(control);
        }

        public static BaseLayoutSaveHelper CreateLayoutSaveHelper(Control control, DefaultLayoutCallback layoutCallback, string uniqueLayoutName)
        {
            CheckFactory();
            return Factory.CreateInstance(control, layoutCallback, uniqueLayoutName);
        }

        public static BaseLayoutSaveHelper CreateLayoutSaveHelper(Control control, DefaultLayoutCallback layoutCallback, bool restore, string uniqueLayoutName)
        {
            CheckFactory();
            return Factory.CreateInstance(control, layoutCallback, restore, uniqueLayoutName);
        }
    }

    /// <summary>
    /// Subclasses decide which helper type is built, with one CreateInstance for each builder
    /// overload.
    /// </summary>
    public abstract class LayoutSaveHelperFactory
    {
        public abstract BaseLayoutSaveHelper CreateInstance(Control control);
        public abstract BaseLayoutSaveHelper CreateInstance(Control control, DefaultLayoutCallback layoutCallback, string uniqueLayoutName);
        public abstract BaseLayoutSaveHelper CreateInstance(Control control, DefaultLayoutCallback layoutCallback, bool restore, string uniqueLayoutName);
    }
}
