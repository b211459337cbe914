using System;
using Brarovo.Data;

namespace Brarovo.Common.Models
{
    /// <summary>
    /// Строка отчёта по меню: продукт, расписание и цены
    /// </summary>
    public interface IMenuReportRecord
    {
        /// <summary>Продукт и размер</summary>
        ProductSizeKey ProductSizeKey { get; }

        /// <summary>Название расписания цен</summary>
        string ScheduleName { get; }

        /// <summary>Периоды расписания</summary>
        string SchedulePeriods { get; }

        /// <summary>Текущая цена</summary>
        decimal Price { get; }

        /// <summary>Следующая цена</summary>
        decimal NextPrice { get; }

        /// <summary>Дата, с которой действует следующая цена (null - следующей цены нет)</summary>
        DateTime? NextPriceDate { get; }

        /// <summary>Номер приказа об изменении цен</summary>
        string DocumentNumber { get; }
    }
}
