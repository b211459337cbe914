namespace Brarovo.Common.Models.Records
{
    /// <summary>
    /// Строка товарного отчёта по документу в целом
    /// </summary>
    public class Torg29Record : Torg29RecordBase
    {
        /// <summary>Наименование документа</summary>
        public string Name { get; set; }

        /// <summary>Наименование в отчёте</summary>
        public string ReportName { get; set; }

        /// <summary>Сумма товаров</summary>
        public decimal GoodsSumm { get; set; }

        /// <summary>Сумма тары</summary>
        public decimal ContainerSumm { get; set; }

        /// <summary>Сумма документа</summary>
        public decimal DocumentSum { get; set; }
    }
}
