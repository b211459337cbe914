using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace Brarovo.UI.Common.Helpers
{
    /// <summary>
    /// Оформление ячеек грида
    /// </summary>
    public static class AppearanceExtensions
    {
        /// <summary>
        /// Зачеркнуть текст, если strikeOut (например, у удалённой записи)
        /// </summary>
        public static void StrikeOutIf(this AppearanceObject appearance, bool strikeOut)
        {
            if (!strikeOut)
            {
                return;
            }
            var font = appearance.Font ?? Control.DefaultFont;
            appearance.Font = new Font(font, font.Style | FontStyle.Strikeout);
        }
    }
}
