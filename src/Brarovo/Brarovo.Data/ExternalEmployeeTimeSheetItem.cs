using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Строка табеля: отработанные часы сотрудника
    /// </summary>
    [DataClass("ExternalEmployeeTimeSheetItem")]
    public class ExternalEmployeeTimeSheetItem : ExternalDocumentItem
    {
        /// <summary>Сотрудник</summary>
        public string EmployeeName { get; set; }

        /// <summary>Отработано часов</summary>
        public decimal? Hours { get; set; }
    }
}
