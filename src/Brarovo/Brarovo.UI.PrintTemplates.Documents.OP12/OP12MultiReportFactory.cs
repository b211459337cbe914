/*
 * Turns one properties entry and its items into an OP-12 report form; the constructor only passes
 * the sorted map to the base factory. The header fields depend on whether the properties carry a
 * document date. These are followed by ten columns, one row per item, a totals row and a note.
 */
using System.Collections.Generic;
using System.Linq;

namespace Brarovo.UI.PrintTemplates.Documents.OP12
{
    /// <summary>
    /// Формы ОП-12 (расчётно-отчётная ведомость) по реквизитам и строкам
    /// </summary>
    public class OP12MultiReportFactory : MultiReportFactory<OP12TemplateProperties, OP12TemplateItem>
    {
        public OP12MultiReportFactory(SortedDictionary<OP12TemplateProperties, IEnumerable<OP12TemplateItem>> containers)
            : base(containers)
        {
        }

        protected override PrintForm CreateForm(OP12TemplateProperties properties, IList<OP12TemplateItem> items)
        {
            var form = new PrintForm("ОП-12", "Расчётно-отчётная ведомость", properties.Header);
            // A document form shows the number, date and account; with no date the form is a
            // period summary and shows only the period.
            if (properties.Date != null)
            {
                form.AddField("Номер документа", properties.Number).AddField("Дата", PrintForm.Date(properties.Date.Value))
                    .AddField("Счёт", properties.Account);
            }
            else
            {
                form.AddField("Период", properties.Period);
            }
            form.AddColumn("№", true).AddColumn("Наименование", false).AddColumn("Код", false).AddColumn("№ калькуляционной карточки", false)
                .AddColumn("Количество", true).AddColumn("Цена продажи", true).AddColumn("Сумма продажи", true)
                .AddColumn("Учётная цена", true).AddColumn("Учётная сумма", true).AddColumn("Примечание", false);
            foreach (var item in items)
            {
                // Cells follow column order; Num is formatted with the current culture.
                form.AddRow(item.Num.ToString(), item.Name, item.Code, item.CalculationCardNumber, PrintForm.Amount(item.Amount), PrintForm.Money(item.Price),
                    PrintForm.Money(item.Sum), PrintForm.Money(item.FactCost), PrintForm.Money(item.FactSum), item.Note);
            }
            // The ten cells line up with the ten columns: the "Итого" caption is second, and the
            // sums of Sum and FactSum fall under "Сумма продажи" and "Учётная сумма", the seventh
            // and ninth columns.
            form.AddTotal("", "Итого", "", "", "", "", PrintForm.Money(items.Sum(i => i.Sum)), "", PrintForm.Money(items.Sum(i => i.FactSum)), "");
            // This total comes from properties.TotalSum and TotalSumText and is not recomputed
            // from the items.
            form.AddNote(string.Format("Итого по учётным ценам: {0} ({1})", PrintForm.Money(properties.TotalSum), properties.TotalSumText));
            return form;
        }
    }
}
