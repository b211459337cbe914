using System.ComponentModel;

namespace Brarovo.Common
{
    /// <summary>
    /// Сведения о среде, в которой создаются элементы управления
    /// </summary>
    public static class VsHelper
    {
        /// <summary>Элемент создаёт дизайнер форм (а не запущенная программа)</summary>
        public static bool IsDesigntime
        {
            get { return LicenseManager.UsageMode == LicenseUsageMode.Designtime; }
        }
    }
}
