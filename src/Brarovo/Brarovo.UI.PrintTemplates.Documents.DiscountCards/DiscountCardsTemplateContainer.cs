/*
 * Builds the "Дисконтные карты" print form from the properties and the card list. The form has
 * company and date fields, one numbered row per card in list order, and then a total row with the
 * card count.
 */
using System.Collections.Generic;
using System.Globalization;

namespace Brarovo.UI.PrintTemplates.Documents.DiscountCards
{
    /// <summary>
    /// Печатная форма "Дисконтные карты": карты в порядке списка, с номерами строк и итогом
    /// </summary>
    public class DiscountCardsTemplateContainer : TemplateContainer
    {
        private readonly DiscountCardsTemplateProperties properties;

        private readonly List<DiscountCardsTemplateItem> items;

        /// <summary>
        /// The list is kept by reference, so changes made to it before CreateForm appear in the
        /// form.
        /// </summary>
        public DiscountCardsTemplateContainer(DiscountCardsTemplateProperties properties, List<DiscountCardsTemplateItem> items)
        {
            this.properties = properties;
            this.items = items;
        }

        public override PrintForm CreateForm()
        {
            var form = new PrintForm(string.Empty, "Дисконтные карты", null)
                .AddField("Организация", properties.Company)
                .AddField("Дата", properties.Date)
                .AddColumn("№", true)
                .AddColumn("Номер карты", false)
                .AddColumn("Владелец", false)
                .AddColumn("Тип карты", false);
            // Row numbers start at 1 and use the invariant culture, so the third card gets "3".
            for (var i = 0; i < items.Count; i++)
            {
                form.AddRow((i + 1).ToString(CultureInfo.InvariantCulture), items[i].Number, items[i].Owner, items[i].Type);
            }
            // An empty list still gives a form, ending with "Всего карт: 0".
            form.AddTotal(string.Empty, "Всего карт: " + items.Count.ToString(CultureInfo.InvariantCulture));
            return form;
        }
    }
}
