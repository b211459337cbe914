using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Движение денежных средств (внесение, изъятие, оплата из кассы); строк не имеет
    /// </summary>
    [DataClass("ExternalCashFlow")]
    public class ExternalCashFlow : ExternalDocument
    {
        public ExternalCashFlow()
        {
            Type = ExternalDocumentType.CASH_FLOW;
        }

        /// <summary>Статья движения денежных средств</summary>
        public string CashFlowCategory { get; set; }

        /// <summary>Комментарий</summary>
        public string Comment { get; set; }

        /// <summary>Сумма</summary>
        public decimal? Sum { get; set; }

        /// <summary>Id подразделения</summary>
        public string DepartmentId { get; set; }

        /// <summary>Подразделение</summary>
        public string DepartmentName { get; set; }
    }
}
