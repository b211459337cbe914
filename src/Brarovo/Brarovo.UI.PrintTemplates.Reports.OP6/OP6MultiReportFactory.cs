/*
 * Turns each shift's ОП-6 properties and items into one PrintForm. Each distinct product becomes a
 * table row, and each distinct combination of payment-type sort key, payment type and hour becomes
 * a numeric column. A cell sums the amounts of the product's items that fall into that column, and
 * the total row sums every item of the column. Subclasses differ only in the title passed to the
 * form.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Brarovo.UI.PrintTemplates.Reports.OP6
{
    /// <summary>
    /// Формы ОП-6 за смену: строки - продукты, графы - типы оплаты (и часы), в клетках - количества, внизу - итоги граф
    /// </summary>
    public abstract class OP6MultiReportFactory : MultiReportFactory<OP6TemplateProperties, OP6TemplateItem>
    {
        protected OP6MultiReportFactory(SortedDictionary<OP6TemplateProperties, IEnumerable<OP6TemplateItem>> containers)
            : base(containers)
        {
        }

        /// <summary>Название формы</summary>
        protected abstract string Title { get; }

        /// <summary>
        /// The Conception field is added only when it is non-empty, so forms without a concept
        /// carry no such line rather than a dash.
        /// </summary>
        protected override PrintForm CreateForm(OP6TemplateProperties properties, IList<OP6TemplateItem> items)
        {
            var form = new PrintForm("ОП-6", Title, properties.Header).AddField("Дата смены", PrintForm.Date(properties.Date))
                .AddField("Отправитель", properties.Sender).AddField("Получатель", properties.Receiver);
            if (!string.IsNullOrEmpty(properties.Conception))
            {
                form.AddField("Концепция", properties.Conception);
            }
            // Columns are distinct (sort key, caption, hour) triples. They are ordered
            // culture-aware by sort key and then by hour. A null sort key is treated as empty, so
            // such columns come first. Equal keys keep their order of first appearance, because
            // Distinct and OrderBy preserve it.
            var columns = items.Select(i => Tuple.Create(i.SortPaymentType ?? string.Empty, i.PaymentType, i.NumericHour)).Distinct()
                .OrderBy(c => c.Item1, StringComparer.CurrentCulture).ThenBy(c => c.Item3).ToList();
            form.AddColumn("Наименование", false).AddColumn("Код", false).AddColumn("Ед. изм.", false);
            foreach (var column in columns)
            {
                // Hour 0 means the column is not hourly, so only the payment type is shown. For
                // example, "Card" with hour 9 gives "Card 09:00", while "Card" with hour 0 stays
                // "Card".
                form.AddColumn(column.Item3 == 0 ? column.Item2 : string.Format("{0} {1:00}:00", column.Item2, column.Item3), true);
            }
            // Items with the same name, code and unit merge into one row, ordered by name. A
            // product with no item in a column gets "0", since an empty Sum is zero and Amount(0)
            // prints "0".
            foreach (var product in items.GroupBy(i => Tuple.Create(i.ProductName, i.ProductCode, i.ProductUnit)).OrderBy(p => p.Key.Item1, StringComparer.CurrentCulture))
            {
                form.AddRow(new[] { product.Key.Item1, product.Key.Item2, product.Key.Item3 }
                    .Concat(columns.Select(column => PrintForm.Amount(product.Where(i => InColumn(i, column)).Sum(i => i.Amount)))).ToArray());
            }
            // The total row needs two blank cells so that its sums line up under the numeric
            // columns after "Наименование", "Код" and "Ед. изм.".
            form.AddTotal(new[] { "Итого", "", "" }.Concat(columns.Select(column => PrintForm.Amount(items.Where(i => InColumn(i, column)).Sum(i => i.Amount))))
                .ToArray());
            return form;
        }

        /// <summary>
        /// The null-to-empty mapping must match the one used when the columns are built. Otherwise
        /// items with a null sort key would fit no column and drop out of every cell and total.
        /// </summary>
        private static bool InColumn(OP6TemplateItem item, Tuple<string, string, int> column)
        {
            return (item.SortPaymentType ?? string.Empty) == column.Item1 && item.PaymentType == column.Item2 && item.NumericHour == column.Item3;
        }
    }
}
