using Brarovo.Data;

namespace Brarovo.Common.Models
{
    /// <summary>
    /// Строка отчёта о движении товаров: остатки и обороты продукта за период
    /// </summary>
    public class GoodsMoveRecord
    {
        /// <summary>Продукт</summary>
        public Product Product { get; set; }

        /// <summary>Цена продажи</summary>
        public decimal SalePrice { get; set; }

        /// <summary>Остаток на начало</summary>
        public DataContainer RemainsStart { get; set; }

        /// <summary>Приход по накладным</summary>
        public DataContainer Invoice { get; set; }

        /// <summary>Перемещения</summary>
        public DataContainer Transfer { get; set; }

        /// <summary>Реализация</summary>
        public DataContainer Sale { get; set; }

        /// <summary>Списание</summary>
        public DataContainer Writeoff { get; set; }

        /// <summary>Излишки по инвентаризации</summary>
        public DataContainer InventoryExcess { get; set; }

        /// <summary>Недостачи по инвентаризации</summary>
        public DataContainer InventoryShortage { get; set; }

        /// <summary>Остаток на конец</summary>
        public DataContainer RemainsEnd { get; set; }

        /// <summary>
        /// Количество, НДС и сумма одного вида движения (null - не известно)
        /// </summary>
        public class DataContainer
        {
            /// <summary>Количество</summary>
            public decimal? Amount { get; set; }

            /// <summary>НДС</summary>
            public decimal? Nds { get; set; }

            /// <summary>Сумма</summary>
            public decimal? Sum { get; set; }
        }
    }
}
