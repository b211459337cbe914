/*
 * Builds one sales report form per properties/items pair. Each item is printed as a row in the
 * order given, with no grouping or sorting. The total row sums only the additive money columns.
 */
using System.Collections.Generic;
using System.Linq;

namespace Brarovo.UI.PrintTemplates.Reports.Vintage
{
    /// <summary>
    /// Отчёты о продажах по реквизитам и строкам
    /// </summary>
    public class SalesMultiReportFactory : MultiReportFactory<VintageTemplateProperties, VintageTemplateItem>
    {
        public SalesMultiReportFactory(SortedDictionary<VintageTemplateProperties, IEnumerable<VintageTemplateItem>> containers)
            : base(containers)
        {
        }

        protected override PrintForm CreateForm(VintageTemplateProperties properties, IList<VintageTemplateItem> items)
        {
            // Per-document properties carry a Date, which is printed as "Дата". Summary properties
            // carry only Period text, which is printed under "Период".
            var form = new PrintForm(string.Empty, "Отчёт о продажах", properties.Header)
                .AddField(properties.Date != null ? "Дата" : "Период", properties.Date != null ? PrintForm.Date(properties.Date.Value) : properties.Period);
            form.AddColumn("Артикул", false).AddColumn("Наименование", false).AddColumn("Ед.", false).AddColumn("Количество", true)
                .AddColumn("Цена", true).AddColumn("Без НДС", true).AddColumn("НДС", true).AddColumn("С НДС", true)
                .AddColumn("Себест. ед.", true).AddColumn("Себестоимость", true).AddColumn("Прибыль", true).AddColumn("Наценка, %", true)
                .AddColumn("Прибыль с НДС", true).AddColumn("Наценка с НДС, %", true);
            foreach (var item in items)
            {
                // Profitage and ProfitageWithVat are stored as fractions, so they are multiplied
                // by 100 to print a percentage. For example, 0.25 prints as "25.00".
                form.AddRow(item.ProductNum, item.ProductName, item.Unit, PrintForm.Amount(item.Amount), PrintForm.Money(item.Price),
                    PrintForm.Money(item.Total), PrintForm.Money(item.TotalVat), PrintForm.Money(item.TotalWithVat), PrintForm.Money(item.CostItem),
                    PrintForm.Money(item.CostTotal), PrintForm.Money(item.Profit), PrintForm.Money(item.Profitage * 100), PrintForm.Money(item.ProfitWithVat),
                    PrintForm.Money(item.ProfitageWithVat * 100));
            }
            // Quantity, price, unit cost and both markups are left blank. Summing per-unit values
            // or ratios across products gives no meaningful total. "Итого" sits in the second
            // cell, under the product name.
            form.AddTotal("", "Итого", "", "", "", PrintForm.Money(items.Sum(i => i.Total)), PrintForm.Money(items.Sum(i => i.TotalVat)),
                PrintForm.Money(items.Sum(i => i.TotalWithVat)), "", PrintForm.Money(items.Sum(i => i.CostTotal)), PrintForm.Money(items.Sum(i => i.Profit)),
                "", PrintForm.Money(items.Sum(i => i.ProfitWithVat)), "");
            return form;
        }
    }
}
