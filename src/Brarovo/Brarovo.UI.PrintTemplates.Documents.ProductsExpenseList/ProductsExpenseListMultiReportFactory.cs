/*
 * Turns each properties/items pair from the base factory into a "Ведомость расхода продуктов" form
 * with an empty form code. A dated list shows its number and date, while a summary list shows only
 * the period. Seven columns follow, then one row per item and a totals row.
 */
using System.Collections.Generic;
using System.Linq;

namespace Brarovo.UI.PrintTemplates.Documents.ProductsExpenseList
{
    /// <summary>
    /// Ведомости расхода продуктов по реквизитам и строкам
    /// </summary>
    public class ProductsExpenseListMultiReportFactory : MultiReportFactory<ProductsExpenseListTemplateProperties, ProductsExpenseListTemplateItem>
    {
        public ProductsExpenseListMultiReportFactory(
            SortedDictionary<ProductsExpenseListTemplateProperties, IEnumerable<ProductsExpenseListTemplateItem>> containers)
            : base(containers)
        {
        }

        protected override PrintForm CreateForm(ProductsExpenseListTemplateProperties properties, IList<ProductsExpenseListTemplateItem> items)
        {
            var form = new PrintForm(string.Empty, "Ведомость расхода продуктов", properties.Header);
            if (properties.Date != null)
            {
                form.AddField("Номер документа", properties.Number).AddField("Дата", PrintForm.Date(properties.Date.Value));
            }
            else
            {
                form.AddField("Период", properties.Period);
            }
            form.AddColumn("№", true).AddColumn("Код", false).AddColumn("Наименование", false).AddColumn("Ед. изм.", false)
                .AddColumn("Количество", true).AddColumn("Цена", true).AddColumn("Сумма", true);
            foreach (var item in items)
            {
                // Num is printed as given, so the row numbering comes from whoever built the
                // items, not from their position in this loop.
                form.AddRow(item.Num.ToString(), item.Code, item.Name, item.Unit, PrintForm.Amount(item.Amount), PrintForm.Money(item.Price),
                    PrintForm.Money(item.Sum));
            }
            // "Итого" sits in the name column and only Sum is totalled. Amount and Price are not
            // added up, and an empty list totals 0.
            form.AddTotal("", "", "Итого", "", "", "", PrintForm.Money(items.Sum(i => i.Sum)));
            return form;
        }
    }
}
