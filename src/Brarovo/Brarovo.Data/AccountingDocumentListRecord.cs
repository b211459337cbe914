using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Строка списка документов склада с суммами
    /// </summary>
    [DataClass("AccountingDocumentListRecord")]
    public class AccountingDocumentListRecord : AbstractDocumentListRecord
    {
        /// <summary>Сумма без НДС</summary>
        public decimal? SumWithoutNds { get; set; }

        /// <summary>Сумма НДС</summary>
        public decimal? NDSSum { get; set; }

        /// <summary>Сумма с НДС</summary>
        public decimal? Sum { get; set; }

        /// <summary>Контрагент (поставщик, покупатель)</summary>
        public User Counteragent { get; set; }

        /// <summary>Склад-отправитель</summary>
        public Store StoreFrom { get; set; }

        /// <summary>Склад-получатель</summary>
        public Store StoreTo { get; set; }
    }
}
