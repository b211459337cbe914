/*
 * Adds the owning document's number, date and department to each time sheet row so that columns
 * can read them as row properties.
 */
using System;
using Brarovo.Data;

namespace Brarovo.Export
{
    /// <summary>
    /// Строка для просмотра и выгрузки: часы сотрудника по табелю
    /// </summary>
    public class ExternalEmploeeTimeSheetPreviewItem : ExternalEmployeeTimeSheetItem
    {
        public string DocumentNumber
        {
            get { return Document.Number; }
        }

        public DateTime? DocumentDate
        {
            get { return Document.Date; }
        }

        /// <summary>
        /// Requires Document to be an ExternalEmployeeTimeSheetDocument; any other type throws
        /// InvalidCastException.
        /// </summary>
        public string DepartmentName
        {
            get { return ((ExternalEmployeeTimeSheetDocument)Document).DepartmentName; }
        }
    }
}
