/*
 * Holds one table column: its caption and whether it is numeric. The caption's length sets the
 * column's minimum width, and the numeric flag right-aligns data and total cells but not the
 * caption row.
 */
namespace Brarovo.UI.PrintTemplates
{
    /// <summary>
    /// Графа таблицы печатной формы
    /// </summary>
    public class PrintFormColumn
    {
        private readonly string caption;

        private readonly bool isNumber;

        public PrintFormColumn(string caption, bool isNumber)
        {
            this.caption = caption;
            this.isNumber = isNumber;
        }

        public string Caption
        {
            get { return caption; }
        }

        /// <summary>Числовая графа (выравнивается вправо)</summary>
        public bool IsNumber
        {
            get { return isNumber; }
        }
    }
}
