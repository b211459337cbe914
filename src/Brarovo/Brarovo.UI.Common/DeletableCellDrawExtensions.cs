/*
 * When the row's record is marked deleted, replaces the grid cell's font with a struck-out copy,
 * reusing one struck-out font for each base font.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Base;

namespace Brarovo.UI.Common
{
    /// <summary>
    /// Оформление ячеек удалённых записей
    /// </summary>
    public static class DeletableCellDrawExtensions
    {
        /// <summary>
        /// Shared by all grids and keyed by the base font, so repainting cells does not create a
        /// new Font each time.
        /// </summary>
        private static readonly Dictionary<Font, Font> StrikeOutFonts = new Dictionary<Font, Font>();

        /// <summary>
        /// Ячейку удалённой записи рисовать зачёркнутым шрифтом
        /// </summary>
        public static void StrikeOutDeletable(this RowCellCustomDrawEventArgs e, IDeletable record)
        {
            // Null records and records not marked deleted keep their normal appearance.
            if (record == null || !record.Deleted)
            {
                return;
            }
            // If the appearance has no font, the control default font is used as the base.
            var font = e.Appearance.Font ?? Control.DefaultFont;
            Font strikeOut;
            if (!StrikeOutFonts.TryGetValue(font, out strikeOut))
            {
                strikeOut = new Font(font, font.Style | FontStyle.Strikeout);
                StrikeOutFonts.Add(font, strikeOut);
            }
            e.Appearance.Font = strikeOut;
        }
    }
}
