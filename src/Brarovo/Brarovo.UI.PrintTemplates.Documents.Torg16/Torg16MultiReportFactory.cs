/*
 * Builds ТОРГ-16 write-off acts from WriteOffTemplateProperties and WriteOffTemplateItem pairs
 * supplied through the base factory. A dated act shows its number, date, stores, account, reason
 * and comment, while a summary act shows only the period. Seven columns follow, then one row per
 * item, a total of CostWhole and a closing note with the amount in words.
 */
using System.Collections.Generic;
using System.Linq;
using Brarovo.UI.PrintTemplates.Data.WriteOff;

namespace Brarovo.UI.PrintTemplates.Documents.Torg16
{
    /// <summary>
    /// Акты о списании товаров ТОРГ-16 по реквизитам и строкам
    /// </summary>
    public class Torg16MultiReportFactory : MultiReportFactory<WriteOffTemplateProperties, WriteOffTemplateItem>
    {
        public Torg16MultiReportFactory(SortedDictionary<WriteOffTemplateProperties, IEnumerable<WriteOffTemplateItem>> containers)
            : base(containers)
        {
        }

        protected override PrintForm CreateForm(WriteOffTemplateProperties properties, IList<WriteOffTemplateItem> items)
        {
            var form = new PrintForm("ТОРГ-16", "Акт о списании товаров", properties.Header);
            if (properties.Date != null)
            {
                // For dated acts Stores must not be null, because string.Join throws
                // ArgumentNullException on null. The account shows the code before the name when a
                // code exists. Example: AccountCode "41" and Account "Товары" give "41 Товары",
                // while an empty code gives just "Товары".
                form.AddField("Номер документа", properties.Number).AddField("Дата", PrintForm.Date(properties.Date.Value))
                    .AddField("Склады", string.Join(", ", properties.Stores))
                    .AddField("Счёт", string.IsNullOrEmpty(properties.AccountCode) ? properties.Account : properties.AccountCode + " " + properties.Account)
                    .AddField("Основание", properties.Reason)
                    .AddField("Комментарий", properties.Comment);
            }
            else
            {
                form.AddField("Период", properties.Period);
            }
            form.AddColumn("№", true).AddColumn("Код", false).AddColumn("Наименование", false).AddColumn("Ед. изм.", false)
                .AddColumn("Количество", true).AddColumn("Себестоимость ед.", true).AddColumn("Сумма", true);
            foreach (var item in items)
            {
                form.AddRow(item.Num.ToString(), item.Code, item.Name, item.Unit, PrintForm.Amount(item.Amount), PrintForm.Money(item.UnitCost),
                    PrintForm.Money(item.CostWhole));
            }
            form.AddTotal("", "", "Итого", "", "", "", PrintForm.Money(items.Sum(i => i.CostWhole)));
            // The note is added in both branches, so SumText is read for summary acts as well.
            form.AddNote("Сумма прописью: " + properties.SumText);
            return form;
        }
    }
}
