using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Строка документа склада: продукт на складе подразделения
    /// </summary>
    [DataClass("ExternalStoreDocumentItem")]
    public class ExternalStoreDocumentItem : ExternalDocumentItem
    {
        /// <summary>Код склада</summary>
        public string StoreCode { get; set; }

        /// <summary>Склад</summary>
        public string StoreName { get; set; }

        /// <summary>Id подразделения склада</summary>
        public string DepartmentId { get; set; }

        /// <summary>Подразделение склада</summary>
        public string DepartmentName { get; set; }

        /// <summary>Продукт</summary>
        public string ProductName { get; set; }

        /// <summary>Количество</summary>
        public decimal? Amount { get; set; }

        /// <summary>Сумма с НДС</summary>
        public decimal? Sum { get; set; }

        /// <summary>Ставка НДС, %</summary>
        public decimal? NdsPercent { get; set; }

        /// <summary>Сумма НДС</summary>
        public decimal? NdsSum { get; set; }
    }
}
