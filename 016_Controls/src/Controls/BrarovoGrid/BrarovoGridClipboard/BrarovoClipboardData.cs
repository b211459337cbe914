using System.Collections.Generic;

namespace Brarovo.Windows.Forms.Controls.BrarovoGrid.BrarovoGridClipboard
{
    /// <summary>
    ///     Структура с данными для буфера обмена
    /// </summary>
    public class BrarovoClipboardData
    {
        private List<Dictionary<string, object>> dataSource = new List<Dictionary<string, object>>();

        /// <summary>
        ///     Данные для вставки. ВСе данные в строках серилизованы
        /// </summary>
        public List<Dictionary<string, object>> DataSource
        {
            get { return dataSource; }
            set { dataSource = value; }
        }

        private List<int> clipboardDataIndexes = new List<int>();

        /// <summary>
        ///     Индексы данных в выделенных строках грида, которые копируются в буфер обмена.
        /// </summary>
        public List<int> ClipboardDataIndexes
        {
            get { return clipboardDataIndexes; }
            set { clipboardDataIndexes = value; }
        }
    }
}
