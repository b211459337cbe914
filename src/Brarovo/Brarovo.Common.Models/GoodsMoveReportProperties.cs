using System;
using Brarovo.Data;

namespace Brarovo.Common.Models
{
    /// <summary>
    /// Параметры отчёта о движении товаров для печати
    /// </summary>
    public class GoodsMoveReportProperties
    {
        /// <summary>Начало периода</summary>
        public DateTime DateFrom { get; set; }

        /// <summary>Конец периода</summary>
        public DateTime DateTo { get; set; }

        /// <summary>Категория продуктов отчёта (null - все)</summary>
        public ProductCategory Category { get; set; }

        /// <summary>Склады отчёта</summary>
        public System.Collections.Generic.IEnumerable<Store> Stores { get; set; }
    }
}
