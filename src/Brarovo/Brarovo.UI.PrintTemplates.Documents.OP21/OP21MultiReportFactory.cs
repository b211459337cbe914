/*
 * Builds one ОП-21 print form for each properties/items pair held by the base factory, which keeps
 * the pairs in a SortedDictionary ordered by the properties' sort keys. CreateForm sets the title
 * first, then the header fields, then eight columns, then one row per item, then a totals row and
 * an optional note. The column order fixes the argument order of every AddRow and AddTotal call.
 */
using System.Collections.Generic;
using System.Linq;

namespace Brarovo.UI.PrintTemplates.Documents.OP21
{
    /// <summary>
    /// Формы ОП-21 (акт о реализации готовых изделий кухни) по реквизитам и строкам
    /// </summary>
    public class OP21MultiReportFactory : MultiReportFactory<OP21TemplateProperties, OP21TemplateItem>
    {
        public OP21MultiReportFactory(SortedDictionary<OP21TemplateProperties, IEnumerable<OP21TemplateItem>> containers)
            : base(containers)
        {
        }

        protected override PrintForm CreateForm(OP21TemplateProperties properties, IList<OP21TemplateItem> items)
        {
            // Cash-sale acts get " за наличный расчёт" added to the title. The period constructor
            // leaves IsCashSale false, so summary forms keep the plain title.
            var form = new PrintForm("ОП-21", "Акт о реализации готовых изделий кухни" + (properties.IsCashSale ? " за наличный расчёт" : string.Empty),
                properties.Header);
            if (properties.Date != null)
            {
                form.AddField("Номер документа", properties.Number).AddField("Дата", PrintForm.Date(properties.Date.Value));
            }
            else
            {
                form.AddField("Период", properties.Period);
            }
            form.AddColumn("Наименование", false).AddColumn("Код", false).AddColumn("Количество", true).AddColumn("Упаковок", true)
                .AddColumn("Себестоимость ед.", true).AddColumn("Себестоимость", true).AddColumn("Цена продажи", true).AddColumn("Сумма продажи", true);
            foreach (var item in items)
            {
                form.AddRow(item.Product, item.ProductCode, PrintForm.Amount(item.AmountInMeasureUnit), PrintForm.Amount(item.PackageAmount),
                    PrintForm.Money(item.Cost), PrintForm.Money(item.CostWhole), PrintForm.Money(item.CostPrice), PrintForm.Money(item.CostPriceSummary));
            }
            // Only the two whole-sum columns are totalled, and the per-unit columns stay blank. An
            // empty list totals 0 under LINQ Sum. Example: rows with CostWhole 100 and 50 give
            // 150.
            form.AddTotal("Итого", "", "", "", "", PrintForm.Money(items.Sum(i => i.CostWhole)), "", PrintForm.Money(items.Sum(i => i.CostPriceSummary)));
            if (!string.IsNullOrEmpty(properties.Note))
            {
                form.AddNote(properties.Note);
            }
            return form;
        }
    }
}
