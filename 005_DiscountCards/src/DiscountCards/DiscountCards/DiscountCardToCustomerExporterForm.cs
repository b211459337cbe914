/*
 * Builds a dialog that lists discount cards which can become new customers. A card qualifies if it
 * is not deleted, has a non-blank number and owner, is not a number pattern, and has a number that
 * no live customer already carries. All rows start checked; after the dialog closes, NewCustomers
 * turns the checked rows into new Customer objects, splitting each owner at the first space into
 * name and surname. The form only builds these objects and does not save them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Brarovo.Common.DiscountCards;
using Brarovo.Data;
using Brarovo.Framework.Data;
using Brarovo.UI.Common.Repository;

namespace Brarovo.UI.DiscountCards
{
    /// <summary>
    /// Экспорт дисконтных карт в гостей: для отмеченных карт с владельцем, номер которых не привязан ни к одному
    /// гостю, создаются гости с номером карты. Владелец "Имя Фамилия" делится по первому пробелу (обратно тому, как
    /// их соединяет NameSurnameFormatHelper). Шаблоны номеров не экспортируются.
    /// </summary>
    public class DiscountCardToCustomerExporterForm : Form
    {
        private readonly CheckedListBox listCards;

        private readonly List<DiscountCard> cards;

        public DiscountCardToCustomerExporterForm()
        {
            // The repository is refreshed before its data is read, so the bound-number set
            // reflects current customers.
            BrdCustomersRepository.Instance.Update(false);
            // Numbers are compared as exact strings, so a card "0123" and a customer number "
            // 0123" do not count as bound.
            var boundNumbers = new HashSet<string>(BrdCustomersRepository.Instance.Data.Values
                .Where(customer => !customer.Deleted && !string.IsNullOrWhiteSpace(customer.CardNumber))
                .Select(customer => customer.CardNumber));
            cards = EntityManager.INSTANCE.GetAllNotDeleted<DiscountCard>()
                .Where(card => !string.IsNullOrWhiteSpace(card.Track) && !string.IsNullOrWhiteSpace(card.NameLocal)
                    && !DiscountCardSearcher.IsCardGroup(card.Track) && !boundNumbers.Contains(card.Track))
                .OrderBy(card => card.NameLocal)
                .ToList();

            Text = "Экспорт дисконтных карт в гостей";
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(460, 320);
            Controls.Add(new Label
            {
                Text = cards.Count == 0 ? "Все карты с владельцами уже привязаны к гостям." : "Карты, для владельцев которых будут созданы гости:",
                Location = new Point(12, 12), Size = new Size(436, 20), Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right
            });
            listCards = new CheckedListBox
            {
                Location = new Point(12, 36), Size = new Size(436, 236), CheckOnClick = true,
                Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right
            };
            foreach (var card in cards)
            {
                // Items are added in the order of cards, so a list index is also an index into
                // cards; NewCustomers relies on this.
                listCards.Items.Add(card.Track + " - " + card.NameLocal, true);
            }
            Controls.Add(listCards);
            // With nothing to export, this button is disabled and only Cancel remains.
            var buttonOk = new Button
            {
                Text = "Экспортировать", DialogResult = DialogResult.OK, Enabled = cards.Count > 0,
                Location = new Point(262, 284), Size = new Size(105, 25), Anchor = AnchorStyles.Bottom | AnchorStyles.Right
            };
            var buttonCancel = new Button
            {
                Text = "Отмена", DialogResult = DialogResult.Cancel,
                Location = new Point(373, 284), Size = new Size(75, 25), Anchor = AnchorStyles.Bottom | AnchorStyles.Right
            };
            Controls.Add(buttonOk);
            Controls.Add(buttonCancel);
            AcceptButton = buttonOk;
            CancelButton = buttonCancel;
        }

        /// <summary>
        /// Новые гости для отмеченных карт
        /// </summary>
        public IEnumerable<Customer> NewCustomers
        {
            get
            {
                return listCards.CheckedIndices.Cast<int>().Select(i =>
                {
                    // The filter guarantees NameLocal is non-blank, so name[0] exists. With count
                    // 2 the rest stays whole: " Ivan  Petrov Jr " trims and splits into "Ivan" and
                    // " Petrov Jr", which the next line trims. A single word gives a null surname.
                    var name = cards[i].NameLocal.Trim().Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
                    return new Customer(Guid.NewGuid(), name[0], name.Length > 1 ? name[1].Trim() : null, null) { CardNumber = cards[i].Track };
                }).ToList();
            }
        }
    }
}
