using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Табель учёта рабочего времени подразделения с начала года по дату документа;
    /// строки - часы сотрудников (<see cref="ExternalEmployeeTimeSheetItem"/>)
    /// </summary>
    [DataClass("ExternalEmployeeTimeSheetDocument")]
    public class ExternalEmployeeTimeSheetDocument : ExternalDocument
    {
        public ExternalEmployeeTimeSheetDocument()
        {
            Type = ExternalDocumentType.EMPLOYEE_TIME_ACCOUNTING;
        }

        /// <summary>Id подразделения</summary>
        public string DepartmentId { get; set; }

        /// <summary>Подразделение</summary>
        public string DepartmentName { get; set; }
    }
}
